using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Opens and closes the table scene's popups. A popup opens over MainOverlay; a popup that closes itself posts
	/// CLOSE_OVERLAY (the settings, store and about popups post "HideMainOverlay", as in the lobby), which takes the
	/// overlay away too. The menu's store and settings entries and the settings' about and support entries ask for their
	/// popups by notification. The chat phrases are asked for once the table opens; the chat popup lists the saved ones.
	/// </summary>
	public class PopupHandler : MonoBehaviour
	{
		public const string CLOSE_OVERLAY = "PopupHandler.CloseOverlay";

		public GameObject MainOverlay;
		public ChatPopup ChatPopup;
		public InfoPopup InfoPopup;
		public SettingsPopup SettingPopup;
		public AboutUsPopup AboutUsPopup, SupportPopup;
		public VipPopUpScript BuyPopup;
		public MenuPopup MenuPopup;

		void OnEnable ()
		{
			this.AddObserver (HideMainOverlay, CLOSE_OVERLAY);
			this.AddObserver (HideMainOverlay, "HideMainOverlay");
			this.AddObserver (ShowStorePopup, "ShowStorePopup");
			this.AddObserver (ShowSettingPopup, "ShowSettingPopup");
			this.AddObserver (ShowAboutUsPopup, "ShowAboutUsPopup");
			this.AddObserver (ShowSupportUsPopup, "ShowSupportUsPopup");
		}

		void OnDisable ()
		{
			this.RemoveObserver (HideMainOverlay, CLOSE_OVERLAY);
			this.RemoveObserver (HideMainOverlay, "HideMainOverlay");
			this.RemoveObserver (ShowStorePopup, "ShowStorePopup");
			this.RemoveObserver (ShowSettingPopup, "ShowSettingPopup");
			this.RemoveObserver (ShowAboutUsPopup, "ShowAboutUsPopup");
			this.RemoveObserver (ShowSupportUsPopup, "ShowSupportUsPopup");
		}

		void Start ()
		{
			GameController.Instance.GetChatMessage ();
		}

		void Open (Component popup)
		{
			MainOverlay.SetActive (true);
			popup.gameObject.SetActive (true);
		}

		void Close (Component popup)
		{
			popup.gameObject.SetActive (false);
			MainOverlay.SetActive (false);
		}

		void HideMainOverlay (object sender, object args)
		{
			MainOverlay.SetActive (false);
		}

		/// <summary>
		/// The store asks for the plans as the buy button does.
		/// </summary>
		void ShowStorePopup (object sender, object args)
		{
			ShowBuyPopup ();
			GameController.Instance.GetBuyPlane (Application.platform == RuntimePlatform.Android ? "Android"
				: Application.platform == RuntimePlatform.IPhonePlayer ? "iOs" : string.Empty, Application.version);
		}

		void ShowSettingPopup (object sender, object args)
		{
			ShowSettingPopup ();
		}

		void ShowAboutUsPopup (object sender, object args)
		{
			Open (AboutUsPopup);
		}

		void ShowSupportUsPopup (object sender, object args)
		{
			Open (SupportPopup);
		}

		public void ShowChatPopup ()
		{
			Open (ChatPopup);
		}

		public void ShowInformationPopup (GameType type)
		{
			InfoPopup.SetValues (type);
			Open (InfoPopup);
		}

		public void ShowSettingPopup ()
		{
			Open (SettingPopup);
		}

		public void ShowBuyPopup ()
		{
			Open (BuyPopup);
		}

		public void hideBuyPopup ()
		{
			Close (BuyPopup);
		}

		/// <summary>
		/// A private table has no other table to switch to.
		/// </summary>
		public void ShowMenuPopup (bool isPrivateTable)
		{
			if (isPrivateTable) {
				MenuPopup.DisableSwitchTable ();
			}
			Open (MenuPopup);
		}
	}
}

/*
 * Wires the table scene's toolbar buttons to popups on a PopupHandler and reacts to three named
 * notifications. A user-data update copies points and hammer into the saved player data. The exit
 * notification leaves the Photon room, clears the player config and returns to the login scene.
 * The before-purchase notification forwards a coin amount to GameController.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using AssemblyCSharp;
using JsonData;

public class TeenPattiSceneScript : MonoBehaviour {
		
	
		/// <summary>
		/// Notification name this script subscribes to for fresh score and hammer values.
		/// </summary>
		public const string UpdateUserData = "UpdateUserData";

		public PopupHandler PopHandlerInstance;

		public Button MenuButton;
		public Button ChatButton;
		public Button InformationButton;
		public Button SettingButton;
		public Button BuyButton;

		
		void OnEnable()
		{
				// Each name added here is removed in OnDisable with the same handler, so a
				// disabled object receives no further notifications.
				this.AddObserver(UpdateUserprofileData,UpdateUserData);
				this.AddObserver (ShowMessagePopupIap, "ExitToSeen");
				this.AddObserver (SendBeforPurchageData, "BeforPurchageClick");
		}

		void OnDisable()
		{
				this.RemoveObserver(UpdateUserprofileData ,UpdateUserData);
				this.RemoveObserver (ShowMessagePopupIap, "ExitToSeen");
				this.RemoveObserver (SendBeforPurchageData, "BeforPurchageClick");
		}


		void Start () 
		{
				// Keeps the device screen awake while this scene runs.
				Screen.sleepTimeout = SleepTimeout.NeverSleep;

				MenuButton.onClick.AddListener (() => {
						ShowMenuPopup();
				});	

				ChatButton.onClick.AddListener (() => {
						PopHandlerInstance.ShowChatPopup();
				});	

				InformationButton.onClick.AddListener (() => {
						// Looked up on each click. TeenPattiController must sit on this same
						// GameObject, since a missing component makes the GameType read throw
						// NullReferenceException.
						var teenPattiController = this.GetComponent<TeenPattiController>();
						PopHandlerInstance.ShowInformationPopup(teenPattiController.GameType);
				});	

				SettingButton.onClick.AddListener (() => {
						PopHandlerInstance.ShowSettingPopup();
				});	
								
				BuyButton.onClick.AddListener (() => {
						string strAppVersion = Application.version;
						PopHandlerInstance.ShowBuyPopup();

						// Stays empty on platforms other than Android and iOS, such as the editor,
						// and is still sent along with the app version.
						string platform = string.Empty;
						if(Application.platform == RuntimePlatform.Android)
						{
								platform = "Android";
						}
						else if(Application.platform == RuntimePlatform.IPhonePlayer)
						{
								platform = "iOs";
						}

						GameController.Instance.GetBuyPlane(platform,strAppVersion);
				});	
		}

		void ShowMenuPopup()
		{
				var teenPattiController = this.GetComponent<TeenPattiController>();
				
				if(teenPattiController!=null)
				{
						var gtype = teenPattiController.GameType;
						
						// Passes true for a private table and false for every other game type.
						if(gtype == GameType.PRIVATE_TABLE)
						{
								PopHandlerInstance.ShowMenuPopup(true);
						}
						else
						{
								PopHandlerInstance.ShowMenuPopup(false);
						}
						
				}
		}


		void Update()
		{
				// The Android back button also reports Escape, so back opens the same menu.
				if (Input.GetKeyDown (KeyCode.Escape)) {
						ShowMenuPopup();
				}
		}
		
		
		/// <summary>
		/// Expects args to be a GetScorePojo; any other type throws InvalidCastException. It closes
		/// the buy popup, then copies only Points and Hammer into the saved player data.
		/// </summary>
		public void UpdateUserprofileData( object sender, object args)
		{
				PopHandlerInstance.hideBuyPopup();
				var scorePojo = (JsonData.JsonUtils.GetScorePojo)args;
				
				var playerData = PlayerConfig.GetPlayerData();
				playerData.Score = scorePojo.Points;
				playerData.Hammer = scorePojo.Hammer;
			
				PlayerConfig.SavePlayerData(playerData);
		}


		public void ShowMessagePopupIap(object sender, object args)
		{
				// Leaves the room, clears the saved player config, then loads the login scene.
				PhotonNetwork.LeaveRoom (true);
				PlayerConfig.Clear ();
				SceneManager.LoadScene("login_scene");
		}


		public void SendBeforPurchageData(object sender, object args)
		{
				// args must be a string. A null or empty amount sends nothing; otherwise the coins
				// go out with an empty second argument.
				string coins = (string)args;
				if(!string.IsNullOrEmpty(coins))
				{
						GameController.Instance.SendBuyPlane(coins,string.Empty);
				}
		}
}

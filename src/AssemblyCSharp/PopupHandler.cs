using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Opens and closes the table scene's popups. The popups post CLOSE_OVERLAY when they close.
	/// </summary>
	public class PopupHandler : MonoBehaviour
	{
		public const string CLOSE_OVERLAY = "PopupHandler.CloseOverlay";

		public void ShowChatPopup ()
		{
		}

		public void ShowInformationPopup (GameType type)
		{
		}

		public void ShowSettingPopup ()
		{
		}

		public void ShowBuyPopup ()
		{
		}

		public void hideBuyPopup ()
		{
		}

		public void ShowMenuPopup (bool isPrivateTable)
		{
		}
	}
}

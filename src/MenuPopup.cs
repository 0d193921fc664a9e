/*
 * In-game menu whose buttons hide the popup and post notifications for other handlers. Close, exit
 * lobby and switch table post CLOSE_OVERLAY; exit and switch also post their own constants
 * afterwards. Store and settings post only their popup-show notification, so the overlay stays up.
 */
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;

public class MenuPopup : MonoBehaviour {

    public const string EXIT_LOBBY = "MenuPopup.Exit_Lobby";

    public const string SWITCH_TABLE = "MenuPopup.Switch_Table";

    public const string DISABLE_SWITCH_TABLE = "MenuPopup.Disable_Switch_Table";

    public Button CloseButton;

    public Button SwitchTableButton;

    public Button StoreButton;

    public Button SettingsButton;

    public Button ExitLobbyButton;

    void Start () {

        CloseButton.onClick.AddListener (() => {
            this.gameObject.SetActive (false);
            this.PostNotification (PopupHandler.CLOSE_OVERLAY);
        });

        ExitLobbyButton.onClick.AddListener (() => {
            HidePopup ();
            this.PostNotification (EXIT_LOBBY);
        });
        SwitchTableButton.onClick.AddListener (() => {
            HidePopup ();
            this.PostNotification (SWITCH_TABLE);
        });
        // CLOSE_OVERLAY is not posted here, so the store popup opens over the existing overlay.
        StoreButton.onClick.AddListener (() => {
            this.gameObject.SetActive (false);
            this.PostNotification ("ShowStorePopup");
        });
        SettingsButton.onClick.AddListener (() => {
            this.gameObject.SetActive (false);
            this.PostNotification ("ShowSettingPopup");
        });
    }

    public void HidePopup () {
        this.gameObject.SetActive (false);
        this.PostNotification (PopupHandler.CLOSE_OVERLAY);
    }

    /// <summary>
    /// This only blocks clicks; the button stays visible and no call here restores it.
    /// </summary>
    public void DisableSwitchTable () {
        SwitchTableButton.interactable = false;
    }
}

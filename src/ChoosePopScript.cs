/*
 * Lobby popup switchboard, reached through the static Instance. Each Show method fills in the
 * popup's content where it has any, then turns on MainOverlay and the popup through Open. The hide
 * methods undo both through Close. While enabled, it also listens for four notifications, so other
 * popups can hide the overlay or open the about us, support and enter code popups without holding
 * a reference to this object.
 */
using UnityEngine;
using AssemblyCSharp;
using JsonData;

/// <summary>
/// Opens and closes the lobby's popups. A popup opens over MainOverlay; a popup that closes itself posts
/// "HideMainOverlay", which takes the overlay away too. The settings and invite popups ask for the popups they lead to
/// (about us, support, enter code) by notification.
/// </summary>
public class ChoosePopScript : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so with several instances the last one to wake wins; nothing here clears it on
	/// destroy.
	/// </summary>
	public static ChoosePopScript Instance;

	public GameObject MainOverlay;
	public CoinBigPopupScript MessagePopup;
	public ComingSoonScript CommingSoonPopup;
	public BankPopupScript BankPopup;
	public AvtarPopupScript AvtarPopup;
	public SettingsPopup SettingPopup;
	/// <summary>
	/// Two fields of one popup type, one for each content; ShowAboutUsPopup and ShowSupportUsPopup
	/// open whichever is wired here.
	/// </summary>
	public AboutUsPopup AboutUsPopup, SupportPopup;
	public VipPopUpScript BuyPopup;
	public PrivateTablePopupScript PrivateTablePopup;
	public InvitePopup InvitePopup;
	public EnterCodepopupScript EnterCodePopup;
	public InboxPopup InboxPopup;
	public BonusPopupScript BonusPopup;
	public GiftPopupScript GiftPopup;

	void Awake () {
		Instance = this;
	}

	/// <summary>
	/// Subscriptions last only while this component is enabled, so a notification posted while it
	/// is disabled opens nothing.
	/// </summary>
	void OnEnable () {
		this.AddObserver (HideMainOverlay, "HideMainOverlay");
		this.AddObserver (ShowAboutUsPopup, "ShowAboutUsPopup");
		this.AddObserver (ShowSupportUsPopup, "ShowSupportUsPopup");
		this.AddObserver (ShowEnterCodePopup, "ShowEnterCodePopup");
	}

	void OnDisable () {
		this.RemoveObserver (HideMainOverlay, "HideMainOverlay");
		this.RemoveObserver (ShowAboutUsPopup, "ShowAboutUsPopup");
		this.RemoveObserver (ShowSupportUsPopup, "ShowSupportUsPopup");
		this.RemoveObserver (ShowEnterCodePopup, "ShowEnterCodePopup");
	}

	/// <summary>
	/// Turns the overlay on before the popup; Close turns them off in the reverse order.
	/// </summary>
	void Open (Component popup) {
		MainOverlay.SetActive (true);
		popup.gameObject.SetActive (true);
	}

	void Close (Component popup) {
		popup.gameObject.SetActive (false);
		MainOverlay.SetActive (false);
	}

	/// <summary>
	/// Only the overlay changes here, because the popup that posts this has already hidden itself.
	/// </summary>
	void HideMainOverlay (object sender, object args) {
		MainOverlay.SetActive (false);
	}

	void ShowAboutUsPopup (object sender, object args) {
		Open (AboutUsPopup);
	}

	void ShowSupportUsPopup (object sender, object args) {
		Open (SupportPopup);
	}

	void ShowEnterCodePopup (object sender, object args) {
		Open (EnterCodePopup);
	}

	/// <summary>
	/// The text is set before the popup becomes active; the update, no-player and coin-limit
	/// messages reuse this path with fixed text.
	/// </summary>
	public void ShowMessagePopup (string message) {
		MessagePopup.SetMessage (message);
		Open (MessagePopup);
	}

	/// <summary>
	/// Shows exactly what ShowMessagePopup shows, in the same popup.
	/// </summary>
	public void ShowBlockPopup (string message) {
		ShowMessagePopup (message);
	}

	public void ShowBankPopup () {
		Open (BankPopup);
	}

	public void ShowUpdatePopup () {
		ShowMessagePopup ("A new version of the game is available. Please update to continue.");
	}

	public void ShowBotNotAvailablePopup () {
		ShowMessagePopup ("No player is available at the moment. Please try again later.");
	}

	public void ShowAvtarPopup () {
		Open (AvtarPopup);
	}

	public void hideAvtarPopup () {
		Close (AvtarPopup);
	}

	public void ShowSettingPopup () {
		Open (SettingPopup);
	}

	public void ShowBuyPopup () {
		Open (BuyPopup);
	}

	public void hideBuyPopup () {
		Close (BuyPopup);
	}

	/// <summary>
	/// Closes MessagePopup, which every fixed-text message above also uses.
	/// </summary>
	public void hideInvalidPopupPopup () {
		Close (MessagePopup);
	}

	public void ShowPrivateTablePopup () {
		Open (PrivateTablePopup);
	}

	public void hidePrivateTablepopup () {
		Close (PrivateTablePopup);
	}

	/// <summary>
	/// The popup shows the invite data saved with the user data, and the reply to the request refreshes it.
	/// </summary>
	public void ShowInvitePopup () {
		Open (InvitePopup);
		GameController.Instance.GetInviteData ();
	}

	public void ShowInboxPopup () {
		Open (InboxPopup);
	}

	public void hideInboxPopup () {
		Close (InboxPopup);
	}

	public void ShowCommingSoonPopup () {
		Open (CommingSoonPopup);
	}

	/// <summary>
	/// The bonus data goes in before Open, as the gift data does below.
	/// </summary>
	public void ShowBonusPopups (JsonUtils.CommonBonusPojo bonus) {
		BonusPopup.SetMessage (bonus);
		Open (BonusPopup);
	}

	public void ShowGiftPopup (JsonUtils.GiftPojo gift) {
		GiftPopup.SetMessage (gift);
		Open (GiftPopup);
	}

	public void ShowCoinLimitPopup () {
		ShowMessagePopup ("Your chips have reached the limit of this account.");
	}
}

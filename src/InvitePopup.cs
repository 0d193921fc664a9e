/*
 * Shows the invite offer (invitee coins and hammers, inviter coins) and the player's referral
 * code. The texts are filled from the first cached invitedate entry in Start and on each enable.
 * While the popup is enabled they are also overwritten by InviteData notifications. Every button
 * hides the popup and posts a notification for other handlers to act on.
 */
using AssemblyCSharp;
using JsonData;
using UnityEngine;
using UnityEngine.UI;

public class InvitePopup : MonoBehaviour {
    public const string InviteData = "InviteData";

    public Button CloseButton;

    public Button FacebookButton;

    public Button RefrralClameButton;

    public Button ShareRefferalCodeButton;

    public Text OfferCoinText;

    public Text OfferHammerText;

    public Text InviteCoinText;

    public Text ReffralCodeText;

    /// <summary>
    /// The observer exists only while the popup is enabled, so updates posted while it is hidden
    /// are missed. Each enable refills the texts from the cached data.
    /// </summary>
    void OnEnable () {

        this.AddObserver (SendInboxReadStatusData, InviteData);
        SetInviteData ();

    }

    void OnDisable () {
        this.RemoveObserver (SendInboxReadStatusData, InviteData);
    }

    private void Start () {

        CloseButton.onClick.AddListener (HideInvitePopup);
        RefrralClameButton.onClick.AddListener (ShowEnterCodePopup);
        // The share and Facebook buttons behave the same way: each closes the popup and posts
        // "RefferalCodeShare".
        ShareRefferalCodeButton.onClick.AddListener (() => {
            HideInvitePopup ();
            this.PostNotification ("RefferalCodeShare");
        });
        FacebookButton.onClick.AddListener (() => {
            HideInvitePopup ();
            this.PostNotification ("RefferalCodeShare");
        });
        SetInviteData ();
    }

    void Update () {

    }

    public void HideInvitePopup () {
        this.gameObject.SetActive (false);
        this.PostNotification ("HideMainOverlay");
    }

    /// <summary>
    /// This posts "ShowEnterCodePopup" rather than "HideMainOverlay", leaving the overlay to the
    /// popup that opens next.
    /// </summary>
    public void ShowEnterCodePopup () {
        this.gameObject.SetActive (false);
        this.PostNotification ("ShowEnterCodePopup");

    }
    /// <summary>
    /// The notification argument is cast straight to InviteData, so posting any other type throws
    /// InvalidCastException.
    /// </summary>
    public void SendInboxReadStatusData (object sender, object args) {

        JsonUtils.InviteData mInviteData = (JsonUtils.InviteData) args;
        OfferCoinText.text = mInviteData.InviteeCoins;
        OfferHammerText.text = mInviteData.InviteeHammer;
        InviteCoinText.text = mInviteData.InvitorCoins;
        ReffralCodeText.text = mInviteData.RefferCode;
    }
    public void SetInviteData () {
        JsonUtils.CommonUserData mCommonUserData = PlayerConfig.GetCommonUserData ();
        // Only element 0 of invitedate is read, so an empty array throws IndexOutOfRangeException.
        JsonUtils.InviteData mInviteData = mCommonUserData.invitedate[0];
        OfferCoinText.text = mInviteData.InviteeCoins;
        OfferHammerText.text = mInviteData.InviteeHammer;
        InviteCoinText.text = mInviteData.InvitorCoins;
        ReffralCodeText.text = mInviteData.RefferCode;

    }
}

/*
 * Runs a redeem-code popup. Enter posts "EnterCodeTableData" with the typed code and clears the
 * field. The outcome comes back as one of three notifications, which are observed only while the
 * popup is enabled. Success closes the popup. AlreadyRedeem and InvalidCode leave it open and show
 * the Status string from the RefrralCodeData payload.
 */
using UnityEngine;
using UnityEngine.UI;
public class EnterCodepopupScript : MonoBehaviour {
    public const string SuccessRedeem = "SuccessRedeem";
    public const string AlreadyRedeem = "AlreadyRedeem";
    public const string InvalidCode = "InvalidCode";

    void OnEnable () {
        NotificationExtensions.AddObserver (this, RedeemSuccessfull, SuccessRedeem);
        NotificationExtensions.AddObserver (this, RedeemAlreadyCode, AlreadyRedeem);
        NotificationExtensions.AddObserver (this, InvalidRedeemCode, InvalidCode);


    }
    void OnDisable () {
        NotificationExtensions.RemoveObserver (this, RedeemSuccessfull, SuccessRedeem);
        NotificationExtensions.RemoveObserver (this, RedeemAlreadyCode, AlreadyRedeem);
        NotificationExtensions.RemoveObserver (this, InvalidRedeemCode, InvalidCode);
    }

    public Button CloseButton;
    public Button EnterButton;
    public Text EnterCodeText;
    public Text ErrorMessageText;
    // Use this for initialization
    void Start () {
        CloseButton.onClick.AddListener (HideEnterCodepopup);
        EnterButton.onClick.AddListener (EnterCodeButton);
    // The error line starts blank. Afterwards only the two failure handlers write it, so an
    // earlier status stays visible until another failure replaces it.
    ErrorMessageText.text = string.Empty;
    }

    // Update is called once per frame
    void Update () {

    }

    public void HideEnterCodepopup () {
        // Deactivating runs OnDisable, which removes all three result observers.
        this.gameObject.SetActive (false);

        this.PostNotification ("HideMainOverlay");
    }
    public void EnterCodeButton () {
        string Code = EnterCodeText.text;
        // An empty code posts nothing and keeps the popup as it is.
        if(!string.IsNullOrEmpty(Code))
        {
        this.PostNotification("EnterCodeTableData",Code);
        EnterCodeText.text = string.Empty;
        }
     

    }


    public void RedeemSuccessfull (object sender, object args) {
        HideEnterCodepopup ();
    }

    public void RedeemAlreadyCode (object sender, object args) {

        // args must be a RefrralCodeData, or the cast throws.
        JsonData.JsonUtils.RefrralCodeData data = (JsonData.JsonUtils.RefrralCodeData) args;
        ErrorMessageText.text = data.Status;
       
        
    }

    public void InvalidRedeemCode (object sender, object args) {
        JsonData.JsonUtils.RefrralCodeData data = (JsonData.JsonUtils.RefrralCodeData) args;
        ErrorMessageText.text = data.Status;
    }
}

/*
 * Runs an inbox popup whose close button hides it and posts "HideMainOverlay". While enabled, it
 * shows CurrentRequestText on ListIsEmpty and hides it on ListNotEmpty.
 */
using UnityEngine;
using UnityEngine.UI;



public class InboxPopup : MonoBehaviour {

    public const string ListIsEmpty = "ListIsEmpty";
    public const string ListNotEmpty = "ListNotEmpty";

    void OnEnable () {

        // Whichever list notification arrives last while enabled decides the text's visibility.
        this.AddObserver (GetListEmpty, ListIsEmpty );
        this.AddObserver (GetListNotEmpty, ListNotEmpty );
    }
    void OnDisable () {
        this.RemoveObserver (GetListEmpty, ListIsEmpty );
        this.RemoveObserver (GetListNotEmpty, ListNotEmpty );
    }


    public Button btnClose;
    public Button btnFaceBookSignIn;
    public Text CurrentRequestText;
    // Use this for initialization
    void Start () {
        btnClose.onClick.AddListener (HideInboxPopup);
    }

    public void HideInboxPopup () {
        this.gameObject.SetActive (false);
        this.PostNotification ("HideMainOverlay");
    }
     public void GetListEmpty (object sender, object args) {

       
        
    CurrentRequestText.gameObject.SetActive(true);
    }

    public void GetListNotEmpty (object sender, object args) {
CurrentRequestText.gameObject.SetActive(false);
    }
   
}

using UnityEngine;
using UnityEngine.UI;
public class NotificationListItemScript : MonoBehaviour {

    public Text Message;
    // Use this for initialization
    void Start () {

    }

    /// <summary>
    /// position is zero-based; index 0 shows as "1. " followed by the message.
    /// </summary>
    public void SetDetailOfOffer (JsonData.JsonUtils.InboxData inbox,int position) {
        
        Message.text =(position+1)+". "+inbox.Msg;
    }
}

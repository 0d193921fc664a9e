/*
 * Builds an inbox list from notification data and routes UI events through the shared
 * NotificationCenter instance. The extension methods let any object post, observe or stop
 * observing named notifications on that instance. NotificationListScript listens for
 * GetNotificationList while enabled and rebuilds its cells from the inbox entries it receives. It
 * resizes the content area and announces whether the list is empty. Clicking a cell posts
 * SendInboxRead with that cell's entry.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using JsonData;
using UnityEngine.SceneManagement;

public static class NotificationExtensions{
    /// <summary>
    /// The extended object is passed on as the notification's sender, and the overload below adds a
    /// custom argument.
    /// </summary>
    public static void PostNotification(this object obj, string notificationName){
        NotificationCenter.instance.PostNotification(notificationName, obj);
    }

    /// <summary>
    /// Post a notification to the default NotificationCenter with a custom event parameter
    /// </summary>
    public static void PostNotification(this object obj, string notificationName, object e){
        NotificationCenter.instance.PostNotification(notificationName, obj, e);
    }

    public static void AddObserver(this object obj, System.Action<object,object> handler, string notificationName){
        NotificationCenter.instance.AddObserver(handler, notificationName);
    }

    public static void AddObserver(this object obj, System.Action<object,object> handler, string notificationName, object sender){
        NotificationCenter.instance.AddObserver(handler, notificationName, sender);
    }

    /// <summary>
    /// Remove a handler from a notification
    /// </summary>
    public static void RemoveObserver(this object obj, System.Action<object,object> handler, string notificationName){
        NotificationCenter.instance.RemoveObserver(handler, notificationName);
    }

    public static void RemoveObserver(this object obj, System.Action<object,object> handler, string notificationName,object sender){
        NotificationCenter.instance.RemoveObserver(handler, notificationName, sender);
    }
}

public class NotificationListScript : MonoBehaviour {
    
    /// <summary>
    /// Name of the notification this list listens for; its argument is cast to a
    /// JsonUtils.InboxData array.
    /// </summary>
    public const string GetNotificationList = "GetNotificationList";

    public GameObject CellPrefab;
    public GameObject Content;
    private int columnCount = 1;
    private int rowCount;
    private int itemCount = 10;
    private int ContentHeight;
    private List<GameObject> list = new List<GameObject>();
    private List<string> storeKeys = new List<string>();

    void OnEnable () {

        // Registered on enable and removed on disable, so a disabled list does not react to new
        // data.
        this.AddObserver(Generatelist, GetNotificationList);
    }

    void  OnDisable (){
        this.RemoveObserver(Generatelist, GetNotificationList);
    }

    void Start () {
        
    }

    void Update () {

    }

    public void Generatelist(object sender, object args) {
        // Destroys the cells from the previous build before creating new ones, so repeated
        // notifications do not stack duplicates.
        if (list.Count > 0) {
            storeKeys.Clear();
            for (int i = 0; i < list.Count; i++) {
                Destroy (list[i]);
            }
            list.Clear();
        }

        JsonUtils.InboxData[] data = (JsonUtils.InboxData[])args;

        Debug.Log("Plan Count" + data.Length.ToString());

        // Emptiness is judged by the first entry's Id alone, so an array whose first entry has no
        // Id counts as empty.
        if (data.Length > 0 && !string.IsNullOrEmpty (data [0].Id)) {
            this.PostNotification("ListNotEmpty");
        } else {
            this.PostNotification("ListIsEmpty");
        }

        itemCount = data.Length;

        // With one column, every entry is one row. Fewer than five entries get a fixed height of
        // 720; otherwise each row adds 165, so 8 entries give 1320. Entries skipped below for
        // having no message still count toward the height.
        if (itemCount < 5) {
            ContentHeight = 720;
        } else { 
            rowCount = itemCount / columnCount;
            ContentHeight = 165 * (rowCount);
        }
        RectTransform contentRectTransform = Content.GetComponent<RectTransform>();
        if (contentRectTransform != null)
        {
            contentRectTransform.sizeDelta = new Vector2(contentRectTransform.rect.width, ContentHeight);
        }

        for (int i = 0; i < itemCount; i++) {
            // Entries without a message get no cell, but i stays the index into data, so a cell's
            // index in data can differ from its place in list.
            if (!string.IsNullOrEmpty(data[i].Msg)) {
                GameObject itemIns = Instantiate (CellPrefab);
                AddListenerToButton (itemIns, i, data[i]);
                itemIns.transform.SetParent (gameObject.transform, false);

                NotificationListItemScript ItemScript = itemIns.GetComponent<NotificationListItemScript> ();
                ItemScript.SetDetailOfOffer (data[i], i);
                list.Add (itemIns);
            }
        }
    }

    public void AddListenerToButton (GameObject obj, int position, JsonUtils.InboxData data){
        // The lambda captures this call's own position and data, so each button reports the entry
        // it was built for.
        obj.GetComponent<Button>().onClick.AddListener(()=>OnClickedButton(position, data));
    }

    private void OnClickedButton(int i, JsonUtils.InboxData data) {
        Debug.Log("Clicked Button: "  + i);
        // The clicked entry is sent as the event argument of SendInboxRead.
        this.PostNotification("SendInboxRead", data);        
  
    }
}

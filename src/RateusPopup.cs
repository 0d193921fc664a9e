using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rating dialog: its buttons are exposed for assignment, but no listeners are attached here.
/// </summary>
public class RateusPopup : MonoBehaviour {
    public Button btnClose;
    public Button btnSubmit;

    // Use this for initialization
    void Start () {
        
    }

    // Update is called once per frame
    void Update () {
        
    }
}

using UnityEngine;
using UnityEngine.UI;

public class LoadingView : MonoBehaviour {

    public Text loadingText;
    public Image loadingImage;

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {

    }

    /// <summary>
    /// Turns the image 10 degrees clockwise each physics step; a Lerp factor of 1 returns the
    /// target rotation directly.
    /// </summary>
    void FixedUpdate () {
        loadingImage.transform.rotation = Quaternion.Lerp (loadingImage.transform.rotation, Quaternion.Euler (0, 0, loadingImage.transform.rotation.eulerAngles.z - 10.0f), 1f);
    }
}

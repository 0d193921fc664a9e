/*
 * Shows or hides the login progress overlay by toggling this object's active state together with
 * its ProgressLoader, with or without a message.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoginOverlay : MonoBehaviour {
    public ProgressLoader ProgressLoader;

    public void ShowProgres () {
        this.gameObject.SetActive(true);
        ProgressLoader.Show();
    }

    public void ShowProgress(string Message)
    {
        this.gameObject.SetActive(true);
        ProgressLoader.Show(Message);
    }

    public void HideProgress()
    {
        this.gameObject.SetActive(false);
        ProgressLoader.Hide();
    }
}

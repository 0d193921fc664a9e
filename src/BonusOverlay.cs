/*
 * Shows or hides this overlay object together with its ProgressLoader, with or without a message,
 * so both turn on and off together.
 */
using UnityEngine;

public class BonusOverlay : MonoBehaviour
{

    public ProgressLoader ProgressLoader;

    public void ShowProgres()
    {
        gameObject.SetActive(true);
        ProgressLoader.Show();
    }

    public void ShowProgress(string Message)
    {
        gameObject.SetActive(true);
        ProgressLoader.Show(Message);
    }


    public void HideProgress()
    {

        gameObject.SetActive(false);
        ProgressLoader.Hide();
    }
}

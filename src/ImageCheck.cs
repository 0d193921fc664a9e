/*
 * Works as a sprite checkbox: each click swaps the Image between two sprites and flips one flag,
 * which Reset clears.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageCheck : MonoBehaviour {

    public Sprite OffSprite;
    public Sprite OnSprite;

	bool Checked;

    public bool ButtonChecked
    {
        get { return Checked; }
        // The setter changes only the flag, not the sprite, so the two can disagree until the next
        // click or Reset.
        set { Checked = value; }
    }

    // Use this for initialization
    void Start () {

		Reset ();
	}

	public void CheckClicked() {

		if (Checked)
		{
			gameObject.GetComponent<Image> ().sprite = OffSprite;
			Checked = false;
		} else {
			gameObject.GetComponent<Image> ().sprite = OnSprite;
			Checked = true;
		}
	}

	public bool IsChecked()
	{	
		return Checked;
	}

    public void Reset()
    {
        gameObject.GetComponent<Image>().sprite = OffSprite;
        Checked = false;
    }

    public void ToggleVisibility(bool Show)
    {
        gameObject.SetActive(Show);
    }

    public bool GetVisibility()
    {
        // activeSelf reads only this object's own flag, so it can be true while an inactive parent
        // keeps it hidden.
        return gameObject.activeSelf;
    }
}

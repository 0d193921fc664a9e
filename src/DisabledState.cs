/*
 * Tints a fixed set of player UI images between full white and a grey shade, so a player's panel
 * shows as active or dimmed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DisabledState : MonoBehaviour {

    public Image DealerImage;
    public Image NameScoreImage;
    public Image UserImage;
    public Image BackgroundImage;
    public Image NamePlaceImage;

    public Image Card1;
    public Image Card2;
    public Image Card3;

	/// <summary>
	/// Filled once in Awake with eight images, which both state methods recolour together.
	/// </summary>
	List<Image> PlayerImages = new List<Image>();
	Color32 ActiveColor;
	Color32 DeActiveColor;

    // Use this for initialization
    void Awake () {

		PlayerImages.Add (BackgroundImage);
		PlayerImages.Add (NamePlaceImage);
		PlayerImages.Add (DealerImage);
		PlayerImages.Add (NameScoreImage);
		PlayerImages.Add (UserImage);
        PlayerImages.Add(Card1);
        PlayerImages.Add(Card2);
        PlayerImages.Add(Card3);

        // Image colour multiplies the sprite, so white leaves it unchanged.
        ActiveColor = new Color32 (255, 255, 255, 255);
		// A value of 155 on each channel scales the sprite to about 61% brightness while alpha
		// stays opaque.
		DeActiveColor = new Color32 (155, 155, 155, 255);
	}

    public void ActiveState()
    {
        foreach (Image images in PlayerImages)
        {
            images.color = ActiveColor;
        }
    }

    public void DeActiveState()
    {
         foreach(Image images in PlayerImages)
         {
             images.color = DeActiveColor;
         }
    }
}

using AssemblyCSharp;
using JsonData;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One avatar of the avatar list. Choosing it posts "UpdateImage" with the avatar, which the lobby makes the profile
/// picture.
/// </summary>
public class AvtarItemScript : MonoBehaviour {

	public Image AvtarImage;

	public void SetAvtar (JsonUtils.AvtarPojo avtar) {
		StartCoroutine (CommonUtils.SetImageFromURL (this, avtar.Image, AvtarImage));
		GetComponent<Button> ().onClick.AddListener (() => this.PostNotification ("UpdateImage", avtar));
	}
}

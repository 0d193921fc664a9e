using UnityEngine;

/// <summary>
/// Shown while the internet connection is lost.
/// </summary>
public class ReconnectPopup : MonoBehaviour {

	public void Show () {
		gameObject.SetActive (true);
	}

	public void Hide () {
		gameObject.SetActive (false);
	}
}

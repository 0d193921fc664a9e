using System.Collections.Generic;
using AssemblyCSharp;
using JsonData;
using UnityEngine;

/// <summary>
/// Avatar list of the avatar popup: asks for the avatars each time it opens and lists one cell per avatar.
/// </summary>
public class AvtarListScript : MonoBehaviour {

	public const string GetAvtarList = "GetAvtarList";
	public GameObject CellPrefab;
	private List<GameObject> list = new List<GameObject> ();

	void OnEnable () {
		this.AddObserver (Generatelist, GetAvtarList);
		GameController.Instance.GetAvtarImage ();
	}

	void OnDisable () {
		this.RemoveObserver (Generatelist, GetAvtarList);
	}

	/// <summary>
	/// args is the JsonUtils.AvtarData of the reply; the old cells are replaced.
	/// </summary>
	public void Generatelist (object sender, object args) {
		foreach (GameObject cell in list) {
			Destroy (cell);
		}
		list.Clear ();
		foreach (JsonUtils.AvtarPojo avtar in ((JsonUtils.AvtarData)args).Items) {
			GameObject cell = Instantiate (CellPrefab, transform, false);
			cell.GetComponent<AvtarItemScript> ().SetAvtar (avtar);
			list.Add (cell);
		}
		this.PostNotification ("dataRecive");
	}
}

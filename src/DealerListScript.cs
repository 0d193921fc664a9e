using System.Collections.Generic;
using AssemblyCSharp;
using JsonData;
using UnityEngine;

/// <summary>
/// Dealer list of the table's dealer popup: lists one cell per dealer of the "dealerlist" reply, which the dealer
/// button asks for.
/// </summary>
public class DealerListScript : MonoBehaviour {

	public const string GetDealerImageList = "GetDealerImageList";
	public GameObject CellPrefab;
	private List<GameObject> list = new List<GameObject> ();

	void OnEnable () {
		this.AddObserver (Generatelist, GetDealerImageList);
	}

	void OnDisable () {
		this.RemoveObserver (Generatelist, GetDealerImageList);
	}

	/// <summary>
	/// args is the List of JsonUtils.DealerPojo of the reply; the old cells are replaced.
	/// </summary>
	public void Generatelist (object sender, object args) {
		foreach (GameObject cell in list) {
			Destroy (cell);
		}
		list.Clear ();
		foreach (JsonUtils.DealerPojo dealer in (List<JsonUtils.DealerPojo>)args) {
			GameObject cell = Instantiate (CellPrefab, transform, false);
			cell.GetComponent<DealerItemScript> ().SetDealer (dealer);
			list.Add (cell);
		}
	}
}

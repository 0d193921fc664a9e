using System.Collections.Generic;
using AssemblyCSharp;
using JsonData;
using UnityEngine;

/// <summary>
/// Open casino popup: asks for the table list each time it opens and lists one item per table.
/// </summary>
public class OpenCasinoPopupHandler : MonoBehaviour {

	public const string OpenCasino = "OpenCasinoPopupHandler.OpenCasino";
	public GameObject CellPrefab;
	private List<GameObject> list = new List<GameObject> ();

	protected virtual string ListReceived { get { return OpenCasino; } }

	void OnEnable () {
		this.AddObserver (Generatelist, ListReceived);
		RequestList ();
	}

	void OnDisable () {
		this.RemoveObserver (Generatelist, ListReceived);
	}

	protected virtual void RequestList () {
		GameController.Instance.GetOpenCasinoList ();
	}

	/// <summary>
	/// args is the List of JsonUtils.OpencasinoTable of the reply; the old items are replaced.
	/// </summary>
	public void Generatelist (object sender, object args) {
		foreach (GameObject item in list) {
			Destroy (item);
		}
		list.Clear ();
		foreach (JsonUtils.OpencasinoTable table in (List<JsonUtils.OpencasinoTable>)args) {
			GameObject item = Instantiate (CellPrefab, transform, false);
			item.GetComponent<OpenCasinoItemHandler> ().SetTable (table);
			list.Add (item);
		}
	}
}

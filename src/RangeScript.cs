/*
 * Builds a horizontal row of cells from CellPrefab under this object, sizes Content to fit them,
 * then posts dataRecive so listening popups hide their text. Generatelist runs from Start and can
 * be called again to rebuild; clicks only log the cell index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RangeScript : MonoBehaviour {

	public const string GetBuyList = "GetBuyList";
	public GameObject CellPrefab;
	public GameObject Content;
	private int rowCount;
	private int columnCount = 3;
	private int itemCount;
	int ContentWidth;
	int ContentHeight = 667;
	private List<GameObject> list = new List<GameObject>();

	List<string> storeKeys = new List<string>();

	// Use this for initialization
	void Start () {
		Generatelist ();
	}

	// Update is called once per frame
	void Update () {		
	}

	public void Generatelist()
	{
		// Rebuild path: old cells are destroyed and the list is cleared.
		if (list.Count>0) {
			storeKeys.Clear ();
			for (int i = 0; i < list.Count; i++) {
				Destroy (list [i]);
			}
			list.Clear ();
		}

		// The count is fixed, so the width is always 5 × 240 = 1200; the else branch would give
		// one cell 240.
		itemCount = 5;

		if (itemCount > 1) {
			ContentWidth = 240 * itemCount;
		} else {
			ContentWidth = 240;
		}

		RectTransform rt = Content.GetComponent<RectTransform>();
		if (rt != null)
		{
			rt.sizeDelta = new Vector2(ContentWidth, ContentHeight);
		}

		for (int i = 0; i < itemCount; i++) {
			GameObject btnObj = GameObject.Instantiate (CellPrefab);
			// position is captured per cell, so each listener logs its own index.
			AddListenerToButton (btnObj, i);
			// false keeps the prefab's local layout rather than its world position.
			btnObj.transform.SetParent (this.gameObject.transform, false);
			list.Add(btnObj);
		}

		this.PostNotification ("dataRecive");
	}

	public void AddListenerToButton(GameObject obj, int position)
	{
		obj.GetComponent<Button> ().onClick.AddListener (
			delegate {this.OnClickedButton(position);});
	}

	void OnClickedButton(int i)
	{
		Debug.Log ("Clicked Button: " + i);
	}

	public void OnItemClikResponse(int position)
	{
		Debug.Log ("Click position= "+position);
	}
}

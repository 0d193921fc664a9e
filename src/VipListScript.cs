using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using JsonData;

/// <summary>
/// Fills the VIP store grid from the normal plans posted with "GetBuyList" and sets up in-app
/// purchasing for it.
/// </summary>
public class VipListScript : MonoBehaviour {

	public const string GetBuyList = "GetBuyList";
	public GameObject CellPrefab;
	public GameObject Content;
	private int rowCount;
	private int columnCount = 3;
	private int itemCount;
	int ContentHeight;
	private List<GameObject> list = new List<GameObject>();

	List<string> storeKeys = new List<string>();

	void OnEnable()
	{
		this.AddObserver(Generatelist, GetBuyList);
	}

	void OnDisable()
	{
		this.RemoveObserver(Generatelist, GetBuyList);
	}

	// Use this for initialization
	void Start () {		
	}
	
	// Update is called once per frame
	void Update () {		
	}

	/// <summary>
	/// args must be the PlanPurchagePojo of the plan list; its normal plans are listed.
	/// </summary>
	public void Generatelist(object sender, object args)
	{
		if (list.Count>0) {
			storeKeys.Clear ();
			for (int i = 0; i < list.Count; i++) {
				Destroy (list [i]);
			}
			// Clearing after destroying keeps indices aligned with the new plan data on the next
			// rebuild.
			list.Clear ();
		}

		JsonUtils.GetBuyPlan[] plandata = ((JsonUtils.PlanPurchagePojo)args).NormalPlan;
		Debug.Log ("Plan Count"+plandata.Length);
		for (int i = 0; i < plandata.Length; i++) {
			storeKeys.Add (plandata [i].StoreKey);
		}

		// Store keys are passed in the same order as the cells, so a cell's index picks its
		// product.
		IAPPurchaser.Instance.InitializePurchasing(storeKeys, plandata);

		itemCount = plandata.Length;

		// Fewer plans than columns use one row and a fixed height of 810.
		if (itemCount < columnCount) {
			rowCount = 1;
			ContentHeight = 810;
		} else {
			rowCount = itemCount / columnCount;
			ContentHeight = 450 * rowCount + 50;
		}

		// Adds a row when the count is not a whole multiple of columnCount; for example, 7 plans give
		// 2 rows, then 3, for a height of 1400.
		if (itemCount > columnCount && itemCount % columnCount > 0) {
			rowCount++;
			ContentHeight = 450 * rowCount + 50;
		}

		RectTransform rt = Content.GetComponent<RectTransform>();
		if (rt != null)
		{
			rt.sizeDelta = new Vector2(rt.rect.width, ContentHeight);
		}

		for (int i = 0; i < itemCount; i++) {

			GameObject btnObj = GameObject.Instantiate (CellPrefab);
			AddListenerToButton (btnObj, i);
			btnObj.transform.SetParent (this.gameObject.transform, false);

			// The prefab must carry BuyItemScript, or the next line throws.
			BuyItemScript itemObj = btnObj.GetComponent<BuyItemScript> ();
			itemObj.SetDetailOfOffer (plandata [i]);

			list.Add(btnObj);
		}

		this.PostNotification ("dataRecive");
	}

	public void AddListenerToButton(GameObject obj, int position)
	{
		obj.GetComponent<Button> ().onClick.AddListener (() => OnClickedButton(position));
	}

	void OnClickedButton(int i)
	{
		Debug.Log ("Clicked Button: " + i);
		// The index maps to the store key of the same position, set in Generatelist.
		IAPPurchaser.Instance.BuyProduct(storeKeys[i]);
	}

	public void OnItemClikResponse(int position)
	{
		Debug.Log ("Click position= "+position);
	}
}

/*
 * Builds a grid of purchase-plan cells whenever a GetBuyList notification arrives while the
 * component is enabled. Generatelist reads the normal plans from the notification payload,
 * collects their store keys, hands both to IAPPurchaser, sizes the Content rect for three columns
 * and creates one cell per plan under this object. Each cell's button is bound to its index, so a
 * click uses the plan and the store key at that same position. For this reason the plans array and
 * storeKeys must stay in step between builds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using JsonData;


public class BuyListScript : MonoBehaviour
{

    /// <summary>
    /// Notification that triggers Generatelist; its args must be a JsonUtils.PlanPurchagePojo, or
    /// the cast in Generatelist throws.
    /// </summary>
    public const string GetBuyList = "GetBuyList";
    public GameObject CellPrefab;
    
    public GameObject Content;
    private int rowCount;
    /// <summary>
    /// The row count and height math below assume this stays at three cells per row.
    /// </summary>
    private int columnCount = 3;
    private int itemCount;
    private int ContentHeight;
    private List<GameObject> list = new List<GameObject>();
    private JsonUtils.GetBuyPlan[] plans;
    private List<string> storeKeys = new List<string>();

    void OnEnable()
    {
        // Registered only while enabled, so a hidden list ignores GetBuyList posts until it is
        // shown again.
        this.AddObserver(Generatelist, GetBuyList);
    }
    void OnDisable()
    {
        this.RemoveObserver(Generatelist, GetBuyList);
    }

    void Start()
    {

    }
    void Update()
    {

    }
    public void Generatelist(object sender, object args)
    {
        // Old cells are destroyed and the list is cleared, so it holds only the new cells.
        if (list.Count > 0)
        {
            storeKeys.Clear();
            for (int i = 0; i < list.Count; i++)
            {
                Destroy(list[i]);
            }
            list.Clear();
        }
        JsonUtils.PlanPurchagePojo planPurchase = (JsonUtils.PlanPurchagePojo)args;
        plans = planPurchase.NormalPlan;
        Debug.Log("Plan Count" + plans.Length);
        for (int i = 0; i < plans.Length; i++)
        {
            storeKeys.Add(plans[i].StoreKey);
        }
        // Store keys keep the same order as plans, so a cell index picks both its plan and its
        // product.
        IAPPurchaser.Instance.InitializePurchasing(storeKeys, plans);
        itemCount = plans.Length;
        // Fewer than three plans, zero included, get one row and a fixed height of 810.
        if (itemCount < columnCount)
        {
            rowCount = 1;
            ContentHeight = 810;
        }
        else
        {
            // Integer division rounds down: 6 plans give 2 rows and a height of 450*2+50 = 950.
            rowCount = itemCount / columnCount;
            ContentHeight = 450 * rowCount + 50;
        }
        // Rounds up for a partial last row: 7 plans give 7/3 = 2 rows, the remainder bumps it to
        // 3, height 450*3+50 = 1400. Fewer plans than columns keep their one row.
        if (itemCount > columnCount && itemCount % columnCount > 0)
        {
            rowCount++;
            ContentHeight = 450 * rowCount + 50;
        }

        RectTransform contentRectTransform = Content.GetComponent<RectTransform>();
        if (contentRectTransform != null)
        {
            // Only the height changes; the current width is kept.
            contentRectTransform.sizeDelta = new Vector2(contentRectTransform.rect.width, ContentHeight);
        }
        for (int i = 0; i < itemCount; i++)
        {
            GameObject cell;
            cell = Instantiate(CellPrefab);
            // Each call captures its own position, so every button keeps its own index.
            AddListenerToButton(cell, i);
            // Passing false keeps the prefab's local layout instead of its world position; cells
            // go under this object, not under Content.
            cell.transform.SetParent(this.gameObject.transform, false);
            VipBuyItemScript itemScript = cell.GetComponent<VipBuyItemScript>();
            itemScript.SetDetailOfOffer(plans[i]);

            list.Add(cell);
        }
        // Posted only after every cell exists and has its offer set.
        this.PostNotification("dataRecive");
    }

    

    public void AddListenerToButton(GameObject obj, int position)
    {
        obj.GetComponent<Button>().onClick.AddListener(() => { OnClickedButton(position); });
    }

    void OnClickedButton(int i)
    {
        Debug.Log("Clicked Button: " + i);
        // The plan id is posted before the purchase starts; plans[i] and storeKeys[i] come from
        // the most recent build.
        this.PostNotification("BeforPurchageClick", plans[i].PlanId);
        IAPPurchaser.Instance.BuyProduct(storeKeys[i]);
    }
    /// <summary>
    /// Only logs the position it receives.
    /// </summary>
    public void OnItemClikResponse(int position)
    {
        Debug.Log("Click position= " + position);
    }
}

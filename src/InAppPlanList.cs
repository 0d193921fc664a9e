/*
 * Plan list that subscribes Generatelist to the IAPPlanList notification only while enabled.
 * Buttons wired through AddListenerToButton pass their own index to OnClickedButton. That handler
 * logs the index and opens an external page with Application.OpenURL instead of starting a store
 * purchase.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using JsonData;


public class InAppPlanList : MonoBehaviour
{

    public const string IAPPlanList = "IAPPlanList";
    public GameObject CellPrefab;
   
    public GameObject Content;
    private int rowCount;
    private int columnCount = 3;
    private int itemCount;
    private int ContentHeight;
    private List<GameObject> list = new List<GameObject>();
    private List<string> storeKeys = new List<string>();

    void OnEnable()
    {
        // Paired with RemoveObserver in OnDisable, so no handler remains registered while this
        // object is disabled.
        this.AddObserver(Generatelist, IAPPlanList);
    }
    void OnDisable()
    {
        this.RemoveObserver(Generatelist, IAPPlanList);
    }

    void Start()
    {

    }
    void Update()
    {

    }
    public void Generatelist(object sender, object args)
    {
       
    }


    public void AddListenerToButton(GameObject obj, int position)
    {
        // Each lambda captures its own position argument, so each button reports its own index.
        obj.GetComponent<Button>().onClick.AddListener(() => { OnClickedButton(position); });
    }

    void OnClickedButton(int i)
    {
        Debug.Log("Clicked Button: " + i);
       
        // Every button opens the same page, whatever its index.
        Application.OpenURL("http://www.google.com");
    }
    public void OnItemClikResponse(int position)
    {
        Debug.Log("Click position= " + position);
    }
}

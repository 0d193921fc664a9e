/*
 * Shows three VIP plans that arrive in a "GetBuyList" notification. It listens only while enabled,
 * and each payload overwrites all fifteen text fields.
 */
using UnityEngine;
using UnityEngine.UI;
using static JsonData.JsonUtils;

public class VipClubScript : MonoBehaviour
{
    public const string GetBuyList = "GetBuyList";
    public Button btnClose;
    public Text TextMonth1, TextSixMonth1, TextYear1, TextCoinLimt1, TextMobile1;
    public Text TextMonth2, TextSixMonth2, TextYear2, TextCoinLimt2, TextMobile2;
    public Text TextMonth3, TextSixMonth3, TextYear3, TextCoinLimt3, TextMobile3;

    public void ShowSettingPopup()
    {
        gameObject.SetActive(true);
    }
    public void HideBuyPopup()
    {
        gameObject.SetActive(false);
        NotificationExtensions.PostNotification(this, "HideMainOverlay");
    }

    private void OnEnable()
    {
        // The observer is added here and removed in OnDisable. So HideBuyPopup, which deactivates
        // the object, also stops updates while the popup is hidden.
        NotificationExtensions.AddObserver(this, Generatelist, GetBuyList);
    }

    private void OnDisable()
    {
        NotificationExtensions.RemoveObserver(this, Generatelist, GetBuyList);
    }

    // Use this for initialization
    void Start()
    {
        btnClose.onClick.AddListener(HideBuyPopup);
    }

    /// <summary>
    /// args must be a PlanPurchagePojo, or the cast throws InvalidCastException. VipPlan needs at
    /// least three plans, and each PlanDetail at least three entries. Entries 0, 1 and 2 fill the
    /// Month, SixMonth and Year fields in that order. Plan index n fills the fields ending in n+1.
    /// </summary>
    public void Generatelist(object sender, object args)
    {
       
        PlanPurchagePojo planPurchase = (PlanPurchagePojo)args;
        VipClubPojo[] vipplanObj = planPurchase.VipPlan;
        TextMonth1.text = vipplanObj[0].PlanDetail[0].Amt;
        TextSixMonth1.text = vipplanObj[0].PlanDetail[1].Amt;
        TextYear1.text = vipplanObj[0].PlanDetail[2].Amt;
        TextCoinLimt1.text = vipplanObj[0].CoinLimit;
        TextMobile1.text = vipplanObj[0].ContactNo;

        TextMonth2.text = vipplanObj[1].PlanDetail[0].Amt;
        TextSixMonth2.text = vipplanObj[1].PlanDetail[1].Amt;
        TextYear2.text = vipplanObj[1].PlanDetail[2].Amt;
        TextCoinLimt2.text = vipplanObj[1].CoinLimit;
        TextMobile2.text = vipplanObj[1].ContactNo;

        TextMonth3.text = vipplanObj[2].PlanDetail[0].Amt;
        TextSixMonth3.text = vipplanObj[2].PlanDetail[1].Amt;
        TextYear3.text = vipplanObj[2].PlanDetail[2].Amt;
        TextCoinLimt3.text = vipplanObj[2].CoinLimit;
        TextMobile3.text = vipplanObj[2].ContactNo;

    }
}

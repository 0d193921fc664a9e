/*
 * Shows a popup that lets the player pick, with a slider, a share of their coins to move out of
 * the bank. When enabled it loads the player data, caps the usable coins and refreshes the pocket
 * text. Each slider change recomputes the share. The OK button stores what remains in the bank,
 * saves, and only moves on when the share is above zero.
 */
using UnityEngine;
using AssemblyCSharp;
using System;
using UnityEngine.UI;

public class BankPopupScript : MonoBehaviour
{
    public Button okButton;
    public Button btnClose;
    public Scrollbar ScrollBar;
    public Text BankCoinText;
    public Text PoketCoinText;
    public Slider mainSlider;
    /// <summary>
    /// Upper bound for the slider: the smaller of the bank score and the table cap.
    /// </summary>
    decimal FinalCoin;
    decimal Difference;
    PlayerDataModel PlayerData;

	public void ShowSettingPopup()
    {
        gameObject.SetActive(true);
    }
    public void HideBuyPopup()
    {
        gameObject.SetActive(false);
        // Deactivating first, then posting, lets listeners see the popup already hidden.
        NotificationExtensions.PostNotification(this, "HideMainOverlay");
    }
    private void OnEnable()
    {
        // Must run before ValueChangeCheck below, which reads PlayerData.
        PlayerData = PlayerConfig.GetPlayerData();
        PoketCoinText.text = "Poket Coin : 0";

        BankCoinText.text = "Bank Coin : " + CommonUtils.getCoinsInWord(Convert.ToDecimal(PlayerData.Score));
        mainSlider.value = 25;
        string nines = "999999999999999999999999999999999999999";
        // TableCoin sets the cap's digit count, e.g. "4" gives "9999", so the cap is 9999. It must
        // parse to 1 through 28 for the nines to convert to a decimal.
        string tableMaximum = nines.Substring(0, int.Parse(PlayerData.TableCoin));
        FinalCoin = Math.Min(Convert.ToDecimal(tableMaximum), Convert.ToDecimal(PlayerData.Score));
        ValueChangeCheck();
    }
    // Use this for initialization
    void Start()
    {
        btnClose.onClick.AddListener(HideBuyPopup);
        // The new value passed in is ignored; ValueChangeCheck reads mainSlider.value itself.
        mainSlider.onValueChanged.AddListener((float x) =>
        {
            ValueChangeCheck();
        });
        
        okButton.onClick.AddListener(() =>
        {
            decimal finalValue= Convert.ToDecimal(mainSlider.value);
            decimal value = FinalCoin*finalValue/100;
            Difference = Convert.ToDecimal(PlayerData.Score) -value;
            string[] s = value.ToString().Split('.');
            Debug.Log(s[0]);

            string[] s1 = Difference.ToString().Split('.');
            // Only the whole part before '.' is stored, e.g. 3750.5 becomes "3750".
            PlayerData.Difference = s1[0];
            
            // The data is saved even when the share is zero.
            PlayerConfig.SavePlayerData(PlayerData);
            if (value > 0) {
                NotificationExtensions.PostNotification(this, "LoadNext");
                HideBuyPopup();
            }
        });
    }
    public void ValueChangeCheck()
    {
        decimal finalValue = Convert.ToDecimal(mainSlider.value);
        // The slider is read as a percentage, e.g. FinalCoin 5000 at 25 gives 1250.
        decimal value = FinalCoin * finalValue / 100;
        Difference = Convert.ToDecimal(PlayerData.Score) - value;
        string[] s = value.ToString().Split('.');
        PoketCoinText.text = "Poket Coin : " + CommonUtils.getCoinsInWord(Convert.ToDecimal(s[0]));
        Debug.Log(s[0]);


    }
}

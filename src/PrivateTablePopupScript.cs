/*
 * Lets the player join a private table by code or create one with a boot amount picked on a
 * slider. SetupSliderRange, run from Start, reads the first boot setting to set the slider's range
 * and step and to lay out labelled tick marks. SliderButtonUp snaps the slider to a multiple of
 * the step. Creating a table first checks chips in Validate, then stores the boot amount and calls
 * GameController. An invalid-code notification received while the popup is enabled shows an error
 * message.
 */
using AssemblyCSharp;
using JsonData;
using System;
using UnityEngine;
using UnityEngine.UI;

public class PrivateTablePopupScript : MonoBehaviour {

    public const string PRIVATE_TABLE_CODE_INVALID = "PrivateTablePopupScript.CodeInvalid";

    public Text EnterCodeText;

    public Button EnterButton;

    public Button CreateButton;

    public Button btnClose;

    public Text MessageText;

    [Header ("Slider Properties")]
    public Text Text_BootAmount;

    public Slider SelectionSlider;

    public GameObject SliderHandle;

    public GameObject MeasurementTape;

    public GameObject ScalBarParent;

    /// <summary>
    /// The slider step, taken from Differance. SetupSliderRange and SliderButtonUp both divide or
    /// loop by it, so it must be positive.
    /// </summary>
    public decimal BootDiffrence = 0;

    // Use this for initialization
    void Start () {

        HideMessage ();

        btnClose.onClick.AddListener (HidePrivateTablePopup);
        EnterButton.onClick.AddListener (EnterinTable);
        CreateButton.onClick.AddListener (() => {
            CreaterTable ();
        });
        SetupSliderRange ();
    }

    void OnEnable () {
        this.AddObserver (CodeInvalid, PRIVATE_TABLE_CODE_INVALID);
    }
    void OnDisable () {
        this.RemoveObserver (CodeInvalid, PRIVATE_TABLE_CODE_INVALID);
    }

    /// <summary>
    /// This posts "HidePopup" to take down the "ShowPopup" that EnterinTable posted, then shows the
    /// error inline.
    /// </summary>
    void CodeInvalid (object sender, object args) {
        this.PostNotification ("HidePopup");
        ShowMessage ("Entered code is not valid");

    }

    public void ShowPrivateTablePopup () {

        this.gameObject.SetActive (true);
    }

    public void HidePrivateTablePopup () {
        this.gameObject.SetActive (false);
        this.PostNotification ("HideMainOverlay");
    }

    public void EnterinTable () {
        string mCode = EnterCodeText.text;
        // An empty code does nothing, with no message shown.
        if (mCode != null && !mCode.Equals (String.Empty)) {
            this.PostNotification ("ShowPopup");
            GameController.Instance.JoinPrivateTable (mCode);
        }
    }

    public void CreaterTable () {

        if (Validate ()) {
            this.PostNotification ("ShowPopup");
            // The slider's float value is stored as text, so a snapped 300 is saved as "300".
            PlayerConfig.SetCustomBootAmount (SelectionSlider.value.ToString ());
            GameController.Instance.CreatePrivateTable ();
        }

    }

    /// <summary>
    /// Compares the player's score with MinBoot from the first boot setting and with the selected
    /// boot amount. Convert.ToDecimal throws if either value is not numeric.
    /// </summary>
    public bool Validate () {
        bool mValidated = false;
        PlayerDataModel mPlayerDataModel = PlayerConfig.GetPlayerData ();
        decimal mScore = Convert.ToDecimal (mPlayerDataModel.Score);

        JsonUtils.CommonUserDataPojo mGameTableData = PlayerConfig.GetCommonData ();
        JsonUtils.Bootsetting[] mBootSettingPojo = mGameTableData.bootsetting;
        decimal mMinBoot = Convert.ToDecimal (mBootSettingPojo[0].MinBoot);

        // Example: with a score of 1000, MinBoot 100 and the slider at 1500, the second test fails
        // and the buy-chips message appears.
        if (mScore < mMinBoot || mScore < (decimal) SelectionSlider.value) {
            ChoosePopScript.Instance.ShowMessagePopup ("You don't have enough chips to create private table with the boot amount you selected. Please buy some chips");
            mValidated = false;
        } else {
            mValidated = true;
        }
        return mValidated;
    }

    public void ShowMessage () {
        MessageText.gameObject.SetActive (true);
    }

    public void ShowMessage (string Message) {
        MessageText.gameObject.SetActive (true);
        MessageText.text = Message;
    }

    public void HideMessage () {
        MessageText.gameObject.SetActive (false);
    }

    public void SliderButtonUp () {
        decimal mValue = (decimal) SelectionSlider.value;
        // decimal Math.Round rounds halves to even: 260/100 = 2.6 gives 300, while 250/100 = 2.5
        // gives 200. A step of zero throws DivideByZeroException.
        decimal rValue = System.Math.Round (mValue / BootDiffrence) * BootDiffrence;
        SelectionSlider.value = (int) rValue;
        Text_BootAmount.text = SelectionSlider.value.ToString ();
    }

    public void SetupSliderRange () {

        JsonUtils.CommonUserDataPojo mGameTableData = PlayerConfig.GetCommonData ();
        JsonUtils.Bootsetting[] mBootSettingPojo = mGameTableData.bootsetting;

        SelectionSlider.minValue = (float) Convert.ToDecimal (mBootSettingPojo[0].MinBoot);
        SelectionSlider.maxValue = (float) Convert.ToDecimal (mBootSettingPojo[0].MaxBoot);
        BootDiffrence = Convert.ToDecimal (mBootSettingPojo[0].Differance);
        decimal mValue = Convert.ToDecimal (SelectionSlider.minValue);
        // With MinBoot 100, MaxBoot 500 and Differance 100, the loop makes five ticks, labelled
        // 100 through 500. Moving the slider to each value places each tick at the handle's x
        // position. A step that is not positive never ends the loop.
        while (mValue <= Convert.ToDecimal (SelectionSlider.maxValue)) {
            SelectionSlider.value = (float) mValue;
            GameObject mTick = Instantiate (MeasurementTape, ScalBarParent.transform, false);
            mTick.transform.position = new Vector2 (SliderHandle.transform.position.x,
                ScalBarParent.transform.position.y);
            mTick.transform.GetChild (0).GetComponent<Text> ().text = mValue.ToString ();
            mValue = mValue + BootDiffrence;
        }
        // The loop leaves the slider at the last tick, so it is moved back to the minimum and the
        // label is updated to match.
        SelectionSlider.value = SelectionSlider.minValue;
        Text_BootAmount.text = SelectionSlider.value.ToString ();
    }
}

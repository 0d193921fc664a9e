/*
 * Shows the current table's limits (boot amount, max blind, side show, chaal and pot) in a popup
 * that closes through either of two buttons. Start wires both buttons to HidePopup, which
 * deactivates the popup and posts CLOSE_OVERLAY. SetValues must be called by the code that opens
 * the popup, since nothing here fills the texts on its own. The parameterless overload reads the
 * TableRules in PlayerConfig, while the GameType overload reads the common table list and the
 * entertainment table models. Limits at or above 100000, or equal to "-1", are shown as "No
 * Limit".
 */
using AssemblyCSharp;
using JsonData;
using UnityEngine;
using UnityEngine.UI;

public class InfoPopup : MonoBehaviour {

    public Button OkButton;

    public Button CloseButton;

    public Text BootAmountText;

    public Text MaxBlindText;

    public Text MaxSideShowLimit;

    public Text MaxPotText;

    public Text MaxChaalText;

    // Use this for initialization
    void Start () {

        CloseButton.onClick.AddListener (HidePopup);
        OkButton.onClick.AddListener (HidePopup);
    }

    // Update is called once per frame
    void Update () {

    }

    /// <summary>
    /// Both the close and OK buttons end here, so the overlay notification goes out whichever one
    /// the player presses.
    /// </summary>
    public void HidePopup () {
        this.gameObject.SetActive (false);
        this.PostNotification (PopupHandler.CLOSE_OVERLAY);
    }

    /// <summary>
    /// Returns early with every label unchanged when PlayerConfig holds no rules, so the texts from
    /// an earlier call stay on screen.
    /// </summary>
    public void SetValues () {
        TableRules mTableRules = PlayerConfig.getTableRules ();
        if (mTableRules == null) {
            return;
        }
        BootAmountText.text = CommonUtils.FormatScore (mTableRules.BootAmt);
        // The string is parsed before it is compared: "150000" gives 150000, which shows "No
        // Limit", while "5000" shows the raw "5000" unformatted. A value that is not an integer
        // makes int.Parse throw a FormatException, which leaves the remaining labels unset.
        if (int.Parse (mTableRules.MaxBlind) >= 100000) {
            MaxBlindText.text = "No Limit";
        } else {
            MaxBlindText.text = mTableRules.MaxBlind;
        }
        if (int.Parse (mTableRules.MaxSideShow) >= 100000) {
            MaxSideShowLimit.text = "No Limit";
        } else {
            MaxSideShowLimit.text = mTableRules.MaxSideShow;
        }
        // Chaal uses a "-1" sentinel rather than the 100000 threshold, so a large chaal value is
        // still formatted and shown.
        if (mTableRules.MaxChaal.Equals ("-1")) {
            MaxChaalText.text = "No Limit";
        } else {
            MaxChaalText.text = CommonUtils.FormatScore (mTableRules.MaxChaal);
        }
        // MaxPot is turned to text and compared with "-1", so only that exact text counts as
        // unlimited.
        if (mTableRules.MaxPot.ToString ().Equals ("-1")) {
            MaxPotText.text = "No Limit";
        } else {
            MaxPotText.text = CommonUtils.FormatScore (mTableRules.MaxPot);
        }
    }

    /// <summary>
    /// Each case reads one fixed index of tablerules: NORMAL_TABLE reads 0, OPEN_TABLE 1,
    /// PRIVATE_TABLE 2 and JOKER_TABLE 3, so JOKER_TABLE needs at least four entries. No case
    /// assigns MaxChaalText, so it keeps its earlier text.
    /// </summary>
    public void SetValues (GameType Type) {

        JsonUtils.CommonUserDataPojo mGameTableData = PlayerConfig.GetCommonData ();
        JsonUtils.TableInfo[] mTableInfo = mGameTableData.tablerules;
        JsonUtils.UserInfo mUserInfo = PlayerConfig.GetFullEntertainmentCommonData ();
        JsonUtils.TableModel[] mTableRules = mUserInfo.TableInfo;
        // This reads mTableRules[0] before the switch, so an empty TableInfo array throws here
        // before any label is set.
        Debug.Log ("!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!   " + mTableRules[0].Forceslideshow);
        switch (Type) {
            case GameType.NORMAL_TABLE:

                // The normal-table case writes bare values, while the other cases prefix labels
                // such as "Boot Amount : ".
                BootAmountText.text = CommonUtils.FormatScore (mTableInfo[0].BootAmount);
                if (int.Parse (mTableInfo[0].MaxBlind) >= 100000) {
                    MaxBlindText.text = "No Limit";
                } else {
                    MaxBlindText.text = mTableInfo[0].MaxBlind;
                }
                // The side-show limit comes from the first TableModel's Forceslideshow, not from
                // the tablerules entry, and every case uses that same index 0.
                if (int.Parse (mTableRules[0].Forceslideshow) >= 100000) {
                    MaxSideShowLimit.text = "No Limit";
                } else {
                    MaxSideShowLimit.text = mTableRules[0].Forceslideshow;
                }
                MaxPotText.text = CommonUtils.FormatScore (mTableInfo[0].MaxPot);
                break;

            case GameType.OPEN_TABLE:

                BootAmountText.text = "Boot Amount : " + CommonUtils.FormatScore (mTableInfo[1].BootAmount);
                if (int.Parse (mTableInfo[1].MaxBlind) >= 100000) {
                    MaxBlindText.text = "Max Blind :  No Limit";
                } else {
                    MaxBlindText.text = "Max Blind : " + mTableInfo[1].MaxBlind;
                }
                // Whichever way the MaxChaal check goes, the side-show label is filled from
                // Forceslideshow with the "Max Chaal : " prefix, or with "No Limit" at 100000 or
                // more.
                if (mTableInfo[1].MaxChaal.Equals ("-1")) {
                    if (int.Parse (mTableRules[0].Forceslideshow) >= 100000) {
                        MaxSideShowLimit.text = "No Limit";
                    } else {
                        MaxSideShowLimit.text = "Max Chaal : " + mTableRules[0].Forceslideshow;
                    }

                } else {
                    if (int.Parse (mTableRules[0].Forceslideshow) >= 100000) {
                        MaxSideShowLimit.text = "No Limit";
                    } else {
                        MaxSideShowLimit.text = "Max Chaal : " + mTableRules[0].Forceslideshow;
                    }

                }
                // Unlike the parameterless overload, MaxPot is compared directly with "-1" here,
                // without ToString.
                if (mTableInfo[1].MaxPot.Equals ("-1")) {
                    MaxPotText.text = "Max Pot : No Limit";
                } else {
                    MaxPotText.text = "Max Pot : " + CommonUtils.FormatScore (mTableInfo[1].MaxPot);
                }
                break;

            case GameType.PRIVATE_TABLE:

                BootAmountText.text = "Boot Amount : " + CommonUtils.FormatScore (mTableInfo[2].BootAmount);
                if (int.Parse (mTableInfo[2].MaxBlind) >= 100000) {
                    MaxBlindText.text = "Max Blind :  No Limit";
                } else {
                    MaxBlindText.text = "Max Blind : " + mTableInfo[2].MaxBlind;
                }
                if (mTableInfo[2].MaxChaal.Equals ("-1")) {
                    if (int.Parse (mTableRules[0].Forceslideshow) >= 100000) {
                        MaxSideShowLimit.text = "No Limit";
                    } else {
                        MaxSideShowLimit.text = "Max Chaal : " + mTableRules[0].Forceslideshow;
                    }

                } else {
                    if (int.Parse (mTableRules[0].Forceslideshow) >= 100000) {
                        MaxSideShowLimit.text = "No Limit";
                    } else {
                        MaxSideShowLimit.text = "Max Chaal : " + mTableRules[0].Forceslideshow;
                    }
                }
                if (mTableInfo[2].MaxPot.Equals ("-1")) {
                    MaxPotText.text = "Max Pot : No Limit";
                } else {
                    MaxPotText.text = "Max Pot : " + CommonUtils.FormatScore (mTableInfo[2].MaxPot);
                }
                break;

            case GameType.JOKER_TABLE:

                BootAmountText.text = "Boot Amount : " + CommonUtils.FormatScore (mTableInfo[3].BootAmount);
                if (int.Parse (mTableInfo[3].MaxBlind) >= 100000) {
                    MaxBlindText.text = "Max Blind :  No Limit";
                } else {
                    MaxBlindText.text = "Max Blind : " + mTableInfo[3].MaxBlind;
                }
                if (mTableInfo[3].MaxChaal.Equals ("-1")) {
                    if (int.Parse (mTableRules[0].Forceslideshow) >= 100000) {
                        MaxSideShowLimit.text = "No Limit";
                    } else {
                        MaxSideShowLimit.text = "Max Chaal : " + mTableRules[0].Forceslideshow;
                    }

                } else {
                    if (int.Parse (mTableRules[0].Forceslideshow) >= 100000) {
                        MaxSideShowLimit.text = "No Limit";
                    } else {
                        MaxSideShowLimit.text = "Max Chaal : " + mTableRules[0].Forceslideshow;
                    }
                }
                if (mTableInfo[3].MaxPot.Equals ("-1")) {
                    MaxPotText.text = "Max Pot : No Limit";
                } else {
                    MaxPotText.text = "Max Pot : " + CommonUtils.FormatScore (mTableInfo[3].MaxPot);
                }
                break;

        }
    }

}

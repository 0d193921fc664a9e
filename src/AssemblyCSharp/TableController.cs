/*
 * Drives the card-table screen. Awake, init and Start wire the buttons, and other game code calls
 * the many Show and Hide methods to switch panels on and off. Player clicks become notifications
 * (chaal, pack, show, side show) or Photon room events (dealer change, tip, tip-limit request).
 * ShowChaalAmountView, the plus handler and DecreaseChaalAmount share the chaal state (current,
 * previous, min, max, cap difference, all-in flag), and the chaal click reads it back. Dealer and
 * tip data pass through PlayerPrefs keys such as DEALER_IMAGE and DEALER_COIN, while the game
 * history is kept in the room property G_H so every client shows the same text.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace AssemblyCSharp
{
    /// <summary>
    /// Awake stores this object in the static Instance, so the TableController that woke most
    /// recently is the one other code reaches through TableController.Instance.
    /// </summary>
    public class TableController : MonoBehaviour
    {
        [Header("My Game History Section")]
        public GameObject DialogUserStatics;

        [Space]
        [Header("Game Rules Popup")]
        public GameObject MasterPanel;
        public GameObject ParentPanel;
        public GameObject MuflisScrollView;
        public GameObject HukumScrollView;
        public GameObject SimpleScrollView;
        public GameObject JokerScrollView;
        public Button ButtonGameRules;
        public Button ButtonCloseGameRules;

        [Header("Game History Panel")]
        public Button ButtonSlideDownGameHistory;
        public Button ButtonSlideUpGameHistory;

        public GameObject GameHistoryPanel;
        public GameObject GameHistoryPanelDest;
        public GameObject GameHistoryPanelSource;
        public Vector3 DefaultPosition;
        public Text TextGameHistory;

        /// <summary>
        /// Only ClearStates touches this builder. WriteInStates keeps its text in the room property
        /// instead, so clearing blanks the shown history here and leaves G_H in the room as it was.
        /// </summary>
        public StringBuilder StatesString = new StringBuilder();  // this is local and non photon set.

        /// <summary>
        /// If the stored login status is "remember", the app quits and the session is kept.
        /// Otherwise the player is first logged out through GameController, using the PlayerId from
        /// the saved player data.
        /// </summary>
        private void OnApplicationQuit()
        {
            if (PlayerPrefs.GetString("LOGIN_STATUS") == "remember")
            {
                Application.Quit();
                return;
            }

            // logout user, since if not clicked "remember me" checkbox.
            PlayerDataModel model = PlayerConfig.GetPlayerData();
            GameController.Instance.UserLogout(model.PlayerId);

            Application.Quit();
        }

        [Header("Dealer Image Click")]
        public GameObject DealerOptionsPopup;
        public GameObject DealerPopup;
        public Button CloseDealerPopupButton;
        public Button OpenDealerPopupButton;
        public Button AddButton;
        public Button MinusButton;
        public Button PayTipButton;
        public Text TipAmountText;

        /// <summary>
        /// Plays the same sound and posts the same SIDE_SHOW_ACCEPT notification as the SideAccept
        /// button handler wired in init.
        /// </summary>
        public void Check(){
            
            // play sound
            SoundManager.instance.StartAudioSideShowAcDcSound();

            // posting notification
            this.PostNotification(SIDE_SHOW_ACCEPT);
        }

        /// <summary>
        /// Each subscription made here is undone in OnDisable, so the two lists must stay in step.
        /// A handler left on a C# event after disabling keeps the controller referenced, and one
        /// added twice runs twice. TeenPattiController.Instance and PhotonManager.Instance must
        /// already exist when this object is enabled.
        /// </summary>
        private void OnEnable()
        {
            TeenPattiController.Instance.eventTipLimit += ReceivedTipLimit;

            this.AddObserver(UpdateAvtarImage, UpdateImage);
            this.AddObserver(SetDealerImage, "PhotonManager.UpdateDealerImage");
            PhotonManager.Instance.EventDialogUserStats += userStatsReceived;   
        }

        private void OnDisable()
        {
            TeenPattiController.Instance.eventTipLimit -= ReceivedTipLimit;


            this.RemoveObserver(UpdateAvtarImage, UpdateImage);
            this.RemoveObserver(SetDealerImage, "PhotonManager.UpdateDealerImage");
            PhotonManager.Instance.EventDialogUserStats -= userStatsReceived;
        }

        /// <summary>
        /// Stores the limit text unchanged. The plus handler for the tip parses it with
        /// double.Parse, so it must hold a number in a format the current culture accepts.
        /// </summary>
        private void ReceivedTipLimit( string limit)
        {
            TipLimit = limit;
        }

        /// <summary>
        /// Shows the stats dialog first, then passes the received data to
        /// UserStaticsScript.Instance to fill it in.
        /// </summary>
        public void userStatsReceived(JsonData.JsonUtils.UserStats data)
        {
            Debug.Log("Success    " + data);
            DialogUserStatics.SetActive(true);
            UserStaticsScript.Instance.InitializeUserStatsData(data);
        }

        /// <summary>
        /// The response popup appears at once, while the dealer image is still loading in the
        /// coroutine started just before it.
        /// </summary>
        public void SetDealerImage(object sender, object args)
        {
            StartCoroutine(LoadUsersImage());
            PopUpDealerChangeResponse.SetActive(true);
        }

        /// <summary>
        /// Downloads the image from the DEALER_IMAGE pref and puts it on DealerImage. If
        /// DealerChanged was set when the avatar picker opened, it then raises DEALER_CHANGED_EVENT
        /// to every client, this one included because of ReceiverGroup.All. The flag is cleared
        /// after sending, so later image updates are not broadcast again unless the picker is
        /// opened again.
        /// </summary>
        public IEnumerator LoadUsersImage()
        {
            WWW www = new WWW(PlayerPrefs.GetString("DEALER_IMAGE"));
            yield return www;

            // A pivot of (0, 0) places the sprite origin at its bottom-left corner. Each read of
            // www.texture makes a new texture, so it is read once.
            Texture2D texture = www.texture;
            DealerImage.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
            www.Dispose();

            PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
            var UserID = PlayerData.UserID;

            // The payload is a JSON object of three strings. DealerCoins is read from the
            // DEALER_COIN pref, which UpdateAvtarImage writes before the dealer change is
            // requested.
            string sendData = Pathfinding.Serialization.JsonFx.JsonWriter.Serialize(new Dictionary<string, string>()
            {
                { "UserId", UserID },
                { "DealerUrl", PlayerPrefs.GetString("DEALER_IMAGE") },
                { "DealerCoins", PlayerPrefs.GetString("DEALER_COIN") }
            });

            Debug.Log("MICROSOFT    " + sendData);

            if (DealerChanged)
            {
                var raiseEventOption = new RaiseEventOptions { Receivers = ReceiverGroup.All };

                //Raise photon event
                PhotonNetwork.RaiseEvent(PhotonEventCodes.DEALER_CHANGED_EVENT, sendData, true, raiseEventOption);
                DealerChanged = false;

            }

            AvatarPopup.SetActive(false);
            PopupBglayer.SetActive(false);
        }

        /// <summary>
        /// Only the OpenDealerPopupButton handler sets this, and only LoadUsersImage clears it. It
        /// decides whether a finished image load is also announced to the room.
        /// </summary>
        private bool DealerChanged;

        /// <summary>
        /// Observer for the UpdateImage notification. args must be a DealerPojo, or the cast throws
        /// InvalidCastException. It saves the chosen dealer's image URL and coins to PlayerPrefs,
        /// where LoadUsersImage later reads them, and then asks GameController to switch to that
        /// dealer id.
        /// </summary>
        public void UpdateAvtarImage(object sender, System.Object args)
        {
            Debug.Log("TABLE CONTROLLER Method : UpdateAvtarImage");
            JsonData.JsonUtils.DealerPojo NewDealerPojo = (JsonData.JsonUtils.DealerPojo)args;

            Debug.Log("COINS    " + NewDealerPojo.dealercoins);
            Debug.Log("NAME    " + NewDealerPojo.dealername);
            Debug.Log("ID    " + NewDealerPojo.dealerid);
            Debug.Log("IMAGE    " + NewDealerPojo.dealeriamge);

            PlayerPrefs.SetString("DEALER_IMAGE", NewDealerPojo.dealeriamge);
            PlayerPrefs.SetString("DEALER_COIN", NewDealerPojo.dealercoins);

            GameController.Instance.ChangeDealerImage(NewDealerPojo.dealerid);   //Changed to set user changes dealer.
        }

        [Header("Change Password Panel")]
        public GameObject ChangePasswordPopupFullBg;
        public GameObject ChangePasswordPopup;
        public Button ButtonChangePassword;
        public Button ButtonChangePassCancel;
        public Button ButtonChangePassOk;
        public InputField InputFieldPassword;
        public InputField InputFieldConfirmPassword;
        public Text ErrorText;
        public GameObject PasswordChangeResponsePopup;

        [Header("Dealer Image Change Response Panel")]
        public GameObject PopUpDealerChangeResponse;
        public Button CloseButton;
        public Text Msg;
        [Header("Rules Content Panel")]
        public Text EnglishText;
        public Text HindiText;
        public Text EmailText;
        public Text GreenText;
        public Text ContactText;
        /// <summary>
        /// Set in Awake; see the class comment.
        /// </summary>
        public static TableController Instance;
        public GameObject RulesPopup;
        public Button RulesPopupButton;

        public Button CloseRulesPopupButton;

        /// <summary>
        /// Notification name that OnEnable binds to UpdateAvtarImage; the poster must use this
        /// exact string.
        /// </summary>
        public const string UpdateImage = "UpdateImage";

        public GameObject PopupBglayer;
        public GameObject AvatarPopup;
        public Button ButtonCloseAvatarPopup;
        public Image DealerImage;
        public Button DealerButton;
        public Button Dealer;

        /// <summary>
        /// Names of the notifications this class posts. Listeners match on the exact strings, so
        /// renaming a value here breaks every observer that uses the old text.
        /// </summary>
        public const string CHAAL_BUTTON_CLICK = "TableController.ChaalButtonClick";
        public const string PACK_BUTTON_CLICK = "TableController.PackButtonClick";
        public const string SHOW_BUTTON_CLICK = "TableController.ShowButtonClick";
        public const string SIDE_SHOW_ACCEPT = "TableController.SideShowAccept";
        public const string SIDE_SHOW_REJECT = "TableController.SideshowReject";
        public const string SIDE_SHOW_TIME_UP = "TableController.SideShowTimeUp";
        public const string HAMMER_CLICK = "TableController.HammerClick";
        public const string TIP_SENT = "TableController.TipSent";

        public void ActivateChangePassword()
        {
            ChangePasswordPopupFullBg.SetActive(true);
            ChangePasswordPopup.SetActive(true);
        }

        public void DeactivateChangePassword()
        {
            ChangePasswordPopupFullBg.SetActive(false);
            ChangePasswordPopup.SetActive(false);
        }


        /// <summary>
        /// Slides the history panel to the destination marker over one second with DOTween. The
        /// slide-down button is hidden by its click handler in Start and shown again by
        /// MoveUpGameHistoryPanel.
        /// </summary>
        public void MoveDownGameHistoryPanel()
        {
            GameHistoryPanel.transform.DOMove(GameHistoryPanelDest.transform.position, 1);
        }

        /// <summary>
        /// Slides the panel back to the source marker over one second and shows the slide-down
        /// button again so the panel can be reopened.
        /// </summary>
        public void MoveUpGameHistoryPanel()
        {
            GameHistoryPanel.transform.DOMove(GameHistoryPanelSource.transform.position, 1);
            ButtonSlideDownGameHistory.gameObject.SetActive(true);

        }

        // Broadcast to all the users irrespective of the clients
        public void WriteInStates(string content)
        {
            // Reads the shared history from the room property G_H. A null or empty value starts a
            // new history; otherwise the content is appended on a new line, so "A" plus "B"
            // becomes "A\nB". The whole string is written back with SetCustomProperties, so every
            // client in the room gets the same text.
            string gameHistory = (string)PhotonNetwork.room.customProperties["G_H"];
            if (!string.IsNullOrEmpty(gameHistory))
            {
                gameHistory = gameHistory + "\n" + content;
            }
            else
            {
                gameHistory = content;
            }
            // store my Game History in Hashtable

            PhotonNetwork.room.SetCustomProperties(new ExitGames.Client.Photon.Hashtable { { "G_H", gameHistory } });

            // The text shown is read back from the room property, the same source other clients
            // use, rather than from the local gameHistory string.
            object storedHistory = PhotonNetwork.room.customProperties["G_H"];
            TextGameHistory.text = storedHistory.ToString();
        }

        public void ClearStates()
        {
            // Remove(0, Length) empties the builder in place and keeps its buffer.
            StatesString.Remove(0, StatesString.Length);
            TextGameHistory.text = StatesString.ToString();
        }

        /// <summary>
        /// Game rules popupview : shows the rules list of the current game type
        /// </summary>
        private void GameWinRules()
        {
            // All four rule views are hidden first, so at most the one for the current game type
            // ends up visible. A type with no case here, such as OPEN_TABLE, PRIVATE_TABLE or
            // AK47_TABLE, opens the panels with no rule list showing.
            SimpleScrollView.SetActive(false);
            MuflisScrollView.SetActive(false);
            JokerScrollView.SetActive(false);
            HukumScrollView.SetActive(false);

            MasterPanel.SetActive(true);
            ParentPanel.SetActive(true);

            GameType SelectedGameType = GameController.Instance.TypeOfGame;

            switch (SelectedGameType)
            {
                case AssemblyCSharp.GameType.NORMAL_TABLE:
                    SimpleScrollView.SetActive(true);
                    break;
                case AssemblyCSharp.GameType.MUFLIS_TABLE:
                    MuflisScrollView.SetActive(true);
                    break;
                case AssemblyCSharp.GameType.HUKUM:
                    HukumScrollView.SetActive(true);
                    break;
                case AssemblyCSharp.GameType.JOKER_TABLE:
                    JokerScrollView.SetActive(true);
                    break;
            }


        }




        #region UnityMethod

        // Use this for initialization
        void Start()
        {
            // Start wires the rules, history, dealer-response, password and tip buttons; Awake and
            // init wire the rest.
            ButtonGameRules.onClick.AddListener(() => GameWinRules());

            ButtonCloseGameRules.onClick.AddListener(() =>
            {
                ParentPanel.SetActive(false);
                MasterPanel.SetActive(false);
            });

            // Records the panel's resting position before any slide has moved it.
            DefaultPosition = GameHistoryPanel.transform.position;

            ButtonSlideDownGameHistory.onClick
                .AddListener(() =>
                {
                    MoveDownGameHistoryPanel();
                    ButtonSlideDownGameHistory.gameObject.SetActive(false);
                });

            ButtonSlideUpGameHistory.onClick
                .AddListener(() =>
                {
                    MoveUpGameHistoryPanel();
                });

            // Loads the default dealer image for the first table in the background.
            StartCoroutine(SetDefaultDealer());

            CloseButton.onClick.AddListener(() =>
            {
                PopUpDealerChangeResponse.SetActive(false);
            });

            // Wired as the lobby's change password popup.
            ButtonChangePassword.onClick.AddListener(ActivateChangePassword);
            ButtonChangePassCancel.onClick.AddListener(DeactivateChangePassword);
            // The new password is sent and saved to the FE_PASSWORD pref only when both fields are
            // exactly equal (case-sensitive). Two empty fields count as equal. The fields are
            // cleared only on success; on a mismatch they keep their text and the error message is
            // shown.
            ButtonChangePassOk.onClick.AddListener(() =>
            {
                var firstInput = InputFieldPassword.text;
                var secondInput = InputFieldConfirmPassword.text;
                if (firstInput.Equals(secondInput))
                {
                    GameController.Instance.ChangePassword(firstInput);
                    PlayerPrefs.SetString("FE_PASSWORD", firstInput);
                    ErrorText.text = string.Empty;
                    InputFieldPassword.text = string.Empty;
                    InputFieldConfirmPassword.text = string.Empty;
                }
                else
                {
                    ErrorText.text = "Password did not match !";
                }
            });

            // Sends the current Tip: saves it to the TIP pref, then raises TIP_EVENT to all
            // clients with an empty DealerUrl and the tip as DealerCoins, and closes the dealer
            // popups. Tip is turned into text with double's ToString, so 10 gives "10". TableInfo
            // must have at least one entry, or Tables[0] throws.
            PayTipButton.onClick.AddListener(() =>
            {
                PlayerPrefs.SetString("TIP", string.Empty + Tip);

                PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
                var UserID = PlayerData.UserID;

                JsonData.JsonUtils.UserInfo data = PlayerConfig.GetFullEntertainmentCommonData();
                var Tables = data.TableInfo;
                var TableID = Tables[0].TableId;

                string sendData = Pathfinding.Serialization.JsonFx.JsonWriter.Serialize(new Dictionary<string, string>() {
                { "UserId", UserID },
                { "DealerUrl", string.Empty },
                { "DealerCoins", string.Empty+Tip }
            });

                var raiseEventOption = new RaiseEventOptions { Receivers = ReceiverGroup.All };

                //Raise photon event 
                PhotonNetwork.RaiseEvent(PhotonEventCodes.TIP_EVENT, sendData, true, raiseEventOption);

                DealerOptionsPopup.SetActive(false);
                DealerPopup.SetActive(false);
            });
        }

        /// <summary>
        /// Loads the dealer image of the first table entry. The DEALER_IMAGE pref is written before
        /// the download finishes, so other code reading that key sees the URL while it is still
        /// loading. An empty DealerPic skips the load and leaves the pref as it was.
        /// </summary>
        public IEnumerator SetDefaultDealer()
        {
            JsonData.JsonUtils.UserInfo data = PlayerConfig.GetFullEntertainmentCommonData();
            var TableModel = data.TableInfo[0];
            string DealerPic = TableModel.DealerImage;

            if (DealerPic != string.Empty)
            {
                WWW www = new WWW(DealerPic);
                PlayerPrefs.SetString("DEALER_IMAGE", DealerPic);
                yield return www;
                Texture2D texture = www.texture;
                DealerImage.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
                www.Dispose();
            }

        }

        /// <summary>
        /// Empty until a limit arrives through ReceivedTipLimit; the tip plus button reads it.
        /// </summary>
        public string TipLimit = string.Empty;

        /// <summary>
        /// Reset to 10 each time the dealer popup opens, or to 0 when the player's score is 20 or
        /// less. Plus and minus then double or halve it.
        /// </summary>
        private double Tip = 10;

        /// <summary>
        /// Raises TIP_LIMIT_SEND to every client with only this user's id in the payload; the limit
        /// value itself is delivered to ReceivedTipLimit through eventTipLimit.
        /// </summary>
        private void checkTipLimit()
        {
            string sendData = Pathfinding.Serialization.JsonFx.JsonWriter.Serialize(new Dictionary<string, string>()
            {
                { "UserId", PlayerConfig.GetPlayerData().UserID },
            });

            var raiseEventOption = new RaiseEventOptions { Receivers = ReceiverGroup.All };

            //Raise photon event
            PhotonNetwork.RaiseEvent(PhotonEventCodes.TIP_LIMIT_SEND, sendData, true, raiseEventOption);
        }

        /// <summary>
        /// init runs here so the chaal, pack, show and side-show handlers are in place before any
        /// Start method. The loop fills the three-slot Rings pool with new instances of
        /// SideShowRingPrefab. The ring coroutines reuse these instead of creating rings each time,
        /// and they index Rings[0] to Rings[2] directly.
        /// </summary>
        void Awake()
        {
            TipAmountText.text = "10";
            Instance = this;
            init();
            for (int i = 0; i < Rings.Length; i++)
            {
                GameObject currentRing = Instantiate(SideShowRingPrefab);

                Rings[i] = currentRing;
            }

            // Opening the dealer popup asks for a fresh tip limit and resets the tip to 10. If the
            // player's score is 20 or less, the tip becomes 0 instead: a score of 20 shows 0, and
            // a score of 21 shows 10.
            DealerButton.onClick.AddListener(() =>
            {
                checkTipLimit();
                DealerOptionsPopup.SetActive(true);
                DealerPopup.SetActive(true);
                TipAmountText.text = "10";
                Tip = 10;
                PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
                long PlayerCoin = System.Convert.ToInt64(PlayerData.Score);

                if (PlayerCoin <= 20)
                {
                    TipAmountText.text = "0";
                    Tip = 0;
                }


            });

            // Setting DealerChanged here means the next LoadUsersImage after a dealer is picked
            // raises the dealer-change event to the room.
            OpenDealerPopupButton.onClick.AddListener(() =>
            {
                GameController.Instance.GetDealerAvtarImage();
                PopupBglayer.SetActive(true);
                AvatarPopup.SetActive(true);
                DealerChanged = true;
                // send all user
            }
            );

            CloseDealerPopupButton.onClick.AddListener(() =>
           {
               DealerOptionsPopup.SetActive(false);
               DealerPopup.SetActive(false);
           }
            );

            // Doubles the tip while it is below the limit, then caps it at the limit. With a limit
            // of 50, clicks go 10, 20, 40, then 80 capped to 50; a further click does nothing
            // because 50 is not below 50.
            AddButton.onClick.AddListener(() =>
            {
                PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
                long PlayerCoin = System.Convert.ToInt64(PlayerData.Score);

                // TipLimit holds the empty string it starts with until ReceivedTipLimit fills it
                // after checkTipLimit raises its request; until then plus does nothing.
                if (TipLimit != string.Empty && Tip < double.Parse(TipLimit))
                {
                    Tip = Tip * 2;
                    TipAmountText.text = string.Empty + Tip;


                    if (Tip > double.Parse(TipLimit))
                    {
                        // The cap is parsed with float.Parse and stored in the double Tip, so the
                        // tip ends up exactly on the limit.
                        Tip = float.Parse(TipLimit);
                        TipAmountText.text = string.Empty + Tip;
                    }

                }
            }
            );
            // Halves the tip but never below 10: 40, 20, 10, then 10 again. A tip of 0, set for a
            // low score, becomes 10 on the first minus click.
            MinusButton.onClick.AddListener(() =>
            {
                Tip = Tip / 2;
                if (Tip < 10)
                {
                    Tip = 10;
                }
                TipAmountText.text = string.Empty + Tip;

            }
            );

            ButtonCloseAvatarPopup.onClick.AddListener(() =>
            {
                AvatarPopup.SetActive(false);
                PopupBglayer.SetActive(false);
            }
            );

            
            // Fills the rules popup from the first row of Table5 in the common data; that table
            // must have at least one row, or table[0] throws.
            RulesPopupButton.onClick.AddListener(() =>
            {
                RulesPopup.SetActive(true);

                JsonData.JsonUtils.CommonUserDataPojo data = PlayerConfig.GetCommonData();
                var table = data.Table5;

                EnglishText.text = table[0].MsgEnglish;
                HindiText.text = table[0].MsgHindi;
                EmailText.text = table[0].EmailSupport;
                ContactText.text = table[0].PhoneSupport;
            });




            CloseRulesPopupButton.onClick.AddListener(() =>
            {
                RulesPopup.SetActive(false);
            });
        }


        /// <summary>
        /// Turns on all three pooled rings made in Awake.
        /// </summary>
        public void ShowRings()
        {
            foreach (GameObject ring in Rings)
            {
                ring.SetActive(true);
            }
        }

        /// <summary>
        /// Turns off all three pooled rings.
        /// </summary>
        public void HideRings()
        {
            foreach (GameObject ring in Rings)
            {
                ring.SetActive(false);
            }
        }

        #endregion

        #region PublicMethod

        public void HideHukumCard()
        {
            HukumCard.gameObject.SetActive(false);
        }

        public void ShowHukumCard()
        {
            HukumCard.gameObject.SetActive(true);
        }

        /// <summary>
        /// Loads the sprite at the Resources path "cards/" plus the number, so 12 loads "cards/12".
        /// Resources.Load returns null when no sprite exists at that path. The number is also
        /// stored in PlayerConstants.HUKUM_CARD_NO for other code to read.
        /// </summary>
        public void SetHukumCardImage(int CardNumber)
        {
            HukumCard.sprite = Resources.Load<Sprite>("cards/" + CardNumber);
            PlayerConstants.HUKUM_CARD_NO = CardNumber;
        }

        public void ShowProgress()
        {
            Overlay.ShowProgres();
        }

        public void HideProgress()
        {
            Overlay.HideProgress();
        }

        public void LoadGameMenuScene()
        {
            SceneManager.LoadScene("choose_scene");
        }

        /// <summary>
        /// Clears the chaal amount, the all-in flag and the pot back to zero, then removes any
        /// per-player turn-state components. A public Reset on a MonoBehaviour is also called by
        /// Unity in the editor when the component is reset there.
        /// </summary>
        public void Reset()
        {
            ChaalAmountText.text = "0";
            CurrentChaalAmount = 0;
            PreviousChaal = 0;
            IsAllInPlayer = false;
            TableChips.text = "0";
            TableChipsValue = 0;
            ResetComponents();
        }

        /// <summary>
        /// Removes each of the five turn-state components only if it is attached. Destroy runs at
        /// the end of the frame, so GetComponent can still find these components later in the same
        /// frame.
        /// </summary>
        public void ResetComponents()
        {
            Player1TurnState oldPlayer1 = this.GetComponent<Player1TurnState>();
            if (oldPlayer1 != null)
            {
                Destroy(oldPlayer1);
            }
            Player2TurnState oldPlayer2 = this.GetComponent<Player2TurnState>();
            if (oldPlayer2 != null)
            {
                Destroy(oldPlayer2);
            }
            Player3TurnState oldPlayer3 = this.GetComponent<Player3TurnState>();
            if (oldPlayer3 != null)
            {
                Destroy(oldPlayer3);
            }
            Player4TurnState oldPlayer4 = this.GetComponent<Player4TurnState>();
            if (oldPlayer4 != null)
            {
                Destroy(oldPlayer4);
            }
            Player5TurnState oldPlayer5 = this.GetComponent<Player5TurnState>();
            if (oldPlayer5 != null)
            {
                Destroy(oldPlayer5);
            }
        }

        /// <summary>
        /// Read with the next two getters when the chaal click is posted.
        /// </summary>
        public decimal GetCurrentChaal()
        {
            return CurrentChaalAmount;
        }

        /// <summary>
        /// Returns PreviousChaal. ShowChaalAmountView sets it before an all-in amount replaces
        /// CurrentChaalAmount, so it holds the chaal as it was before that override.
        /// </summary>
        public decimal GetActualCurrentChaal()
        {
            return PreviousChaal;
        }

        public bool GetIsAllInPlayer()
        {
            return IsAllInPlayer;
        }

        /// <summary>
        /// Shows the footer with all of its buttons and views hidden; each part stays hidden until
        /// its own Show method is called.
        /// </summary>
        public void ShowFooterview()
        {
            FooterView.SetActive(true);
            HideChatButton();
            HidePackButton();
            HideGameLimitView();

            HideChaalButton();
            HideChaalAmountView();
            HideShowButton();


        }

        public void HideFooterView()
        {
            FooterView.SetActive(false);
        }

        public void HideChatViews()
        {
            ChatView0.Hide();
            ChatView1.Hide();
            ChatView2.Hide();
            ChatView3.Hide();
            ChatView4.Hide();
            ChatView5.Hide();
        }

        /// <summary>
        /// Seats 0 to 5 map to ChatView0 to ChatView5. Any other value shows nothing.
        /// </summary>
        public void ShowMessage(int LocalPosition, string Message)
        {

            switch (LocalPosition)
            {

                case 0:
                    ChatView0.Show(Message);
                    break;
                case 1:
                    ChatView1.Show(Message);
                    break;
                case 2:
                    ChatView2.Show(Message);
                    break;
                case 3:
                    ChatView3.Show(Message);
                    break;
                case 4:
                    ChatView4.Show(Message);
                    break;
                case 5:
                    ChatView5.Show(Message);
                    break;
            }
        }

        /// <summary>
        /// Rule limits of 100000 or more show as "No Limit"; smaller ones show the rule text
        /// unchanged. For example, MaxBlind "5000" shows 5000 and "100000" shows No Limit. A MaxPot
        /// of -1 shows "No limit", and any other value is formatted by getCoinsInWord.
        /// decimal.Parse throws if a rule string is not a number.
        /// </summary>
        public void ShowGameLimitView(decimal MaxBlindLimit, decimal MaxChaalLimit, long BootAmount, decimal MaxPot)
        {
            GameLimitView.SetActive(true);

            JsonData.JsonUtils.UserInfo data = PlayerConfig.GetFullEntertainmentCommonData();

            var Tables = data.TableInfo;

            if (decimal.Parse(PlayerConfig.getTableRules().MaxSideShow) >= 100000)
            {
                MaxChaalText.text = "No Limit";
            }
            else
            {
                MaxChaalText.text = PlayerConfig.getTableRules().MaxSideShow;
            }

            if (MaxPot == -1)
            {
                MaxPotText.text = "No limit";
            }
            else
            {
                MaxPotText.text = CommonUtils.getCoinsInWord(MaxPot);
            }


            if (decimal.Parse(PlayerConfig.getTableRules().MaxBlind) >= 100000)
            {
                MaxBlindText.text = "No Limit";
            }
            else
            {
                MaxBlindText.text = PlayerConfig.getTableRules().MaxBlind;
            }

            BootAmountText.text = CommonUtils.getCoinsInWord(BootAmount);
        }

        public void HideGameLimitView()
        {
            GameLimitView.SetActive(false);
        }

        public void SetChaalButtonText(string Message)
        {
            ChaalButtonText.text = Message;
        }

        public void ShowChaalButton()
        {
            ChaalButton.gameObject.SetActive(true);
        }

        public void HideChaalButton()
        {
            ChaalButton.gameObject.SetActive(false);
        }

        public void ShowPackButton()
        {
            PackButton.gameObject.SetActive(true);
        }

        public void HidePackButton()
        {
            PackButton.gameObject.SetActive(false);
        }

        public void ShowChatButton()
        {
            ChatButton.gameObject.SetActive(true);

        }

        public void HideChatButton()
        {
            ChatButton.gameObject.SetActive(false);
        }

        public void DisableChaalButton()
        {
            ChaalButton.interactable = false;
        }

        public void EnableChaalButton()
        {
            ChaalButton.interactable = true;
        }

        public void DisableShowButton()
        {
            ShowButton.interactable = false;
        }

        public void EnableShowButton()
        {
            ShowButton.interactable = true;
        }

        public void DisableHammer()
        {
        }

        public void EnableHammer()
        {
        }

        /// <summary>
        /// true gives the "Side Show" label, false gives "Show"; either way the button becomes
        /// visible.
        /// </summary>
        public void ShowShowButton(bool SideShow)
        {
            if (SideShow)
            {
                ShowButtonText.text = "Side Show";
            }
            else
            {
                ShowButtonText.text = "Show";
            }

            ShowButton.gameObject.SetActive(true);
        }

        public void HideShowButton()
        {
            ShowButton.gameObject.SetActive(false);
        }

        /// <summary>
        /// Sets the bounds used by the plus and minus buttons and greys out each one whose bound
        /// the current amount already sits on. PreviousChaal is taken before an all-in amount
        /// replaces CurrentChaalAmount. For example, current 40 with AllInAmount 25 shows 25 while
        /// PreviousChaal stays 40. IsAllInPlayer stays true until Reset. The grey states are
        /// decided from the amount before the all-in override.
        /// </summary>
        public void ShowChaalAmountView(decimal MaxChal, decimal MinChaal, decimal CurrentChaal, decimal AllInAmount = 0)
        {
            Debug.Log(string.Format("{0}:::ShowChaalAmountView::MinChaalValue::{1}:::MaxChaalValue::{2}:::AllInAmount::{3}".Colored(Colors.red), this.GetType().Name, MinChaal, MaxChal, AllInAmount));

            MaxChaalAmount = MaxChal;
            MinChaalAmount = MinChaal;
            CurrentChaalAmount = CurrentChaal;
            if (MinChaal == CurrentChaal)
            {
                MinusAmountButton.GetComponent<Image>().sprite = MinusSpriteGrey;
                MinClickDisable = true;
            }
            else
            {
                MinusAmountButton.GetComponent<Image>().sprite = MinusSprite;
                MinClickDisable = false;
            }

            if (MaxChal == CurrentChaal)
            {
                PlusAmountButton.GetComponent<Image>().sprite = PlusSpriteGrey;
                MaxClickDisable = true;
            }
            else
            {
                PlusAmountButton.GetComponent<Image>().sprite = PlusSprite;
                MaxClickDisable = false;
            }


            PreviousChaal = CurrentChaalAmount;
            if (AllInAmount > 0)
            {
                IsAllInPlayer = true;
                CurrentChaalAmount = AllInAmount;
            }
            ChaalAmountText.text = CommonUtils.getCoinsInWord(CurrentChaalAmount);
            ChaalAmountView.gameObject.SetActive(true);
        }

        /// <summary>
        /// Shows the amount view with both plus and minus greyed out, leaving the stored amounts
        /// unchanged.
        /// </summary>
        public void ShowChaalAmountView()
        {
            MinusAmountButton.GetComponent<Image>().sprite = MinusSpriteGrey;
            MinClickDisable = true;
            PlusAmountButton.GetComponent<Image>().sprite = PlusSpriteGrey;
            MaxClickDisable = true;
            ChaalAmountView.gameObject.SetActive(true);
        }

        public void HideChaalAmountView()
        {
            ChaalAmountView.gameObject.SetActive(false);
        }

        public void ShowHammerView()
        {
        }

        public void HideHammerView()
        {
        }

        public void SetHammersValue(long HammerCount)
        {
        }

        public void HideInvitePannel()
        {
            InvitePanel.gameObject.SetActive(false);
        }
        public void ShowInvitePannel()
        {
            InvitePanel.gameObject.SetActive(true);
        }

        public void SetInviteCode(string inviteNumber)
        {
            InviteNumberText.text = inviteNumber;
        }

        /// <summary>
        /// The share text uses whatever InviteNumberText currently shows, normally set by
        /// SetInviteCode, and is shared together with a screenshot through NativeShare.
        /// </summary>
        public void InviteForPrivateTable()
        {
            string inviteNumber = InviteNumberText.text;
            string shareText = "Waiting for you to join my table on TeenPattiFadd, The Best Teen Patti Game." +
                               "Use my Code " + inviteNumber;

            nativeShare.ShareScreenshotWithText(shareText);
        }
        #endregion

        #region Privates methods
        private void init()
        {
            InviteButton.onClick.AddListener(InviteForPrivateTable);

            // While the auto-chaal checkbox is visible, the chaal button toggles that box instead
            // of acting. If pack and chaal both end up ticked, pack is unticked, so only one stays
            // ticked. When the box is hidden, the button posts CHAAL_BUTTON_CLICK with the current
            // amount, the amount before any all-in override, and the all-in flag.
            ChaalButton.onClick.AddListener(() =>
            {
                if (ImageCheckChaal.GetVisibility())
                {
                    ImageCheckChaal.CheckClicked();
                    if (ImageCheckPack.IsChecked() && ImageCheckChaal.IsChecked())
                    {
                        ImageCheckPack.CheckClicked();
                    }

                }
                else
                {
                    JsonData.JsonUtils.PlayerChaalData data = new JsonData.JsonUtils.PlayerChaalData();
                    data.ChaalValue = GetCurrentChaal();
                    data.ActualPreviousChaal = GetActualCurrentChaal();
                    data.IsPlayerAllIn = GetIsAllInPlayer();
                    this.PostNotification(CHAAL_BUTTON_CLICK, data);
                }

            });

            // Same pattern for pack: it toggles the auto-pack box while that box is visible and
            // unticks chaal if both become ticked; otherwise it posts PACK_BUTTON_CLICK.
            PackButton.onClick.AddListener(() =>
            {
                if (ImageCheckPack.GetVisibility())
                {
                    ImageCheckPack.CheckClicked();
                    if (ImageCheckPack.IsChecked() && ImageCheckChaal.IsChecked())
                    {
                        ImageCheckChaal.CheckClicked();
                    }
                }
                else
                {
                    this.PostNotification(PACK_BUTTON_CLICK);
                }
            });

            // While the auto-show box is visible, the button toggles it; otherwise it posts
            // SHOW_BUTTON_CLICK.
            ShowButton.onClick.AddListener(() =>
            {
                if (ImageCheckShow.GetVisibility())
                {
                    ImageCheckShow.CheckClicked();
                }
                else
                {
                    this.PostNotification(SHOW_BUTTON_CLICK);
                }
            });

            SideAccept.onClick.AddListener(() =>
            {
                SoundManager.instance.StartAudioSideShowAcDcSound();
                this.PostNotification(SIDE_SHOW_ACCEPT);
            });

            SideShowReject.onClick.AddListener(() =>
            {
                SoundManager.instance.StartAudioSideShowAcDcSound();
                this.PostNotification(SIDE_SHOW_REJECT);
            });

            // Does nothing while plus is greyed out.
            PlusAmountButton.onClick.AddListener(() =>
            {
                if (MaxClickDisable)
                    return;

                SoundManager.instance.StartAudioClickSound();
                decimal currentAmount = CurrentChaalAmount;
                decimal maxAmount = MaxChaalAmount;
                // Each plus click doubles the chaal. If that passes MaxChaalAmount it is capped,
                // and the shortfall is kept in ChaalDifference so DecreaseChaalAmount can step back
                // to the value before the cap. For example, current 30 and max 50 give 60, which
                // is capped to 50 with a difference of 20.
                decimal TotalValue = currentAmount * 2;

                if (TotalValue > maxAmount)
                {
                    ChaalDifference = maxAmount - currentAmount;
                    TotalValue = maxAmount;
                }
                else
                {
                    ChaalDifference = 0;
                }
                CurrentChaalAmount = TotalValue;
                // After a manual change, PreviousChaal and CurrentChaalAmount hold the same
                // amount, so the all-in difference no longer shows between the two getters.
                PreviousChaal = CurrentChaalAmount;
                ChaalAmountText.text = CommonUtils.getCoinsInWord(CurrentChaalAmount);

                // Plus greys out only when the amount lands exactly on the maximum, which the cap
                // above makes sure of once doubling passes it.
                if (CurrentChaalAmount == maxAmount)
                {
                    MaxClickDisable = true;
                    PlusAmountButton.GetComponent<Image>().sprite = PlusSpriteGrey;
                }

                // Any amount above the minimum turns minus back on.
                if (CurrentChaalAmount > MinChaalAmount)
                {
                    MinClickDisable = false;
                    MinusAmountButton.GetComponent<Image>().sprite = MinusSprite;
                }
            });
            // The minus handler is the named method DecreaseChaalAmount, not an inline lambda.
            MinusAmountButton.onClick.AddListener(DecreaseChaalAmount);
        }

        public void ResetCheckboxs()
        {
            ImageCheckChaal.Reset();
            ImageCheckPack.Reset();
            ImageCheckShow.Reset();
        }

        /// <summary>
        /// Both boxes are reset before they are shown, so ticks left from an earlier turn do not
        /// carry over.
        /// </summary>
        public void EnablePackChaalCheckbox()
        {
            ImageCheckChaal.Reset();
            ImageCheckPack.Reset();
            ImageCheckChaal.ToggleVisibility(true);
            ImageCheckPack.ToggleVisibility(true);
        }

        public void DisablePackChaalCheckbox()
        {
            ImageCheckChaal.ToggleVisibility(false);
            ImageCheckPack.ToggleVisibility(false);
        }

        /// <summary>
        /// Resets the auto-show box before showing it, for the same reason.
        /// </summary>
        public void EnableShowCheckbox()
        {
            ImageCheckShow.Reset();
            ImageCheckShow.ToggleVisibility(true);
        }

        public void DisableShowCheckbox()
        {
            ImageCheckShow.ToggleVisibility(false);
        }

        /// <summary>
        /// The three IsAuto methods report the ticked state of their checkbox; other code reads
        /// them to act for the player when a turn arrives.
        /// </summary>
        public bool IsAutoChaal()
        {
            return ImageCheckChaal.IsChecked();
        }

        public bool IsAutoPack()
        {
            return ImageCheckPack.IsChecked();
        }

        public bool IsAutoShow()
        {
            return ImageCheckShow.IsChecked();
        }

        public void ShowSideShowTo()
        {
            SideShowToView.SetActive(true);
        }

        public void HideSideShowTo()
        {
            SideShowToView.SetActive(false);
        }

        public void ShowSideshowFrom()
        {
            SideShowFromView.SetActive(true);
        }

        public void HideSideShowFrom()
        {
            SideShowFromView.SetActive(false);
        }

        public void ShowNextGameGuestMessage()
        {
            NextGameWaitMessageGuest.SetActive(true);
        }

        public void HideNextGameGuestMessage()
        {
            NextGameWaitMessageGuest.SetActive(false);
        }

        public void ShowGameMode()
        {
            GameType GameType = GameController.Instance.TypeOfGame;
            // The local variable has the same name as the GameType enum and the GameType
            // GameObject field. this.GameType reaches the field, and in the case labels GameType
            // names the enum. A type with no case leaves the label text unchanged.
            MessageText = this.GameType.GetComponent<Text>();
            switch (GameType)
            {
                case GameType.NORMAL_TABLE:
                    MessageText.text = "Simple";
                    break;
                case GameType.OPEN_TABLE:
                    MessageText.text = "Open";
                    break;
                case GameType.JOKER_TABLE:
                    MessageText.text = "Joker";
                    break;
                case GameType.PRIVATE_TABLE:
                    MessageText.text = "Private";
                    break;
                case GameType.MUFLIS_TABLE:
                    MessageText.text = "Muflis";
                    break;
                case GameType.AK47_TABLE:
                    MessageText.text = "AK47";
                    break;
                case GameType.HUKUM:
                    MessageText.text = "Hukum";
                    break;
            }


        }

        /// <summary>
        /// ShowGameMode replaces whatever is assigned here with the Text component on the GameType
        /// object.
        /// </summary>
        public Text MessageText;

        public void ShowNextGameMessage()
        {
            NextGameMessage.SetActive(true);
        }

        public void HideNextGameMessage()
        {
            NextGameMessage.SetActive(false);
            // Also hides TeenPattiController's "game about to start" image; that controller must
            // exist when this runs.
            TeenPattiController.Instance.ImageGameAboutToStart.SetActive(false);
        }

        public void SetWaitMessage(string message)
        {
            NextGameMessage.GetComponent<Text>().text = message;
        }

        /// <summary>
        /// Fills the bar in eleven steps from 0 to 1, one second apart, so it is full after 10
        /// seconds. After one more second, about 11 seconds from the start, it posts
        /// SIDE_SHOW_TIME_UP. Stopping the coroutine before then stops that post.
        /// </summary>
        public IEnumerator SideShowProgressTo()
        {
            for (int i = 0; i <= 10; i++)
            {
                SideShowToProgress.fillAmount = (i / 10.0f);
                yield return new WaitForSeconds(1.0f);
            }
            this.PostNotification(SIDE_SHOW_TIME_UP);
        }

        /// <summary>
        /// Same eleven-step fill for the receiving side, but nothing is posted when it ends.
        /// </summary>
        public IEnumerator SideShowProgressFrom()
        {
            for (int i = 0; i <= 10; i++)
            {
                SideShowFromProgress.fillAmount = (i / 10.0f);
                yield return new WaitForSeconds(1.0f);
            }

        }

        /// <summary>
        /// The string is parsed with the current culture; Convert.ToDecimal throws on text that is
        /// not a number.
        /// </summary>
        public void SetPotChipsValue(string Chips)
        {
            TableChips.text = CommonUtils.getCoinsInWord(System.Convert.ToDecimal(Chips));
            TableChipsValue = System.Convert.ToDecimal(Chips);
        }

        public void DealerChange(string DealerUrl)
        {
            StartCoroutine(LoadDealerImage(DealerUrl));
        }

        /// <summary>
        /// A null or empty URL is ignored and the current dealer image stays.
        /// </summary>
        public IEnumerator LoadDealerImage(string DealerUrl)
        {
            if (!string.IsNullOrEmpty(DealerUrl))
            {
                WWW www = new WWW(DealerUrl);
                yield return www;
                Texture2D texture = www.texture;
                DealerImage.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0, 0));
                www.Dispose();
            }
        }

        public void ShowAnimPot()
        {
            AnimPotPanel.SetActive(true);
        }

        public void HideAnimPot()
        {
            AnimPotPanel.SetActive(false);
        }

        /// <summary>
        /// Hides the real pot and puts the animated copy at its place, showing the current pot
        /// value. The copy then moves toward Dest at 800 units per second until x and y are both
        /// within 2 units, snaps onto Dest and is hidden. z is not checked, and PotPanel is not
        /// shown again here.
        /// </summary>
        public IEnumerator AnimatePot(Vector3 Dest)
        {
            ShowAnimPot();
            PotPanel.HidePot();
            AnimPotPanel.transform.position = PotPanel.gameObject.transform.position;
            AnimPotPanel.GetComponent<PotPanelPlaceholder>().setPotValue(CommonUtils.getCoinsInWord(TableChipsValue));
            while (true)
            {
                AnimPotPanel.transform.position = Vector3.MoveTowards(AnimPotPanel.transform.position, Dest, Time.deltaTime * 800);
                yield return null;
                if (Math.Abs((AnimPotPanel.transform.position.x - Dest.x)) <= 2)
                {
                    if (Math.Abs((AnimPotPanel.transform.position.y - Dest.y)) <= 2)
                    {
                        AnimPotPanel.transform.position = Dest;
                        break;
                    }
                }
            }
            HideAnimPot();
        }

        /// <summary>
        /// Waits one frame, then adds AddValue to the pot. When UpdateFromProperty is true, the
        /// total is capped at the room's PotValue property: a pot of 100 plus 50 with a room value
        /// of 120 gives 120. A missing PotValue converts to 0 and caps the total at 0.
        /// </summary>
        public IEnumerator AnimateTextSet(decimal AddValue, bool UpdateFromProperty = true)
        {
            decimal CurrentValue = TableChipsValue;
            decimal Total = CurrentValue;

            yield return null;

            Total = TableChipsValue + AddValue;
            if (UpdateFromProperty)
            {
                string val = (string)PhotonNetwork.room.customProperties["PotValue"];
                decimal potVal = System.Convert.ToDecimal(val);
                if (Total > potVal)
                {
                    Total = potVal;
                }
            }
            TableChipsValue = Total;
            TableChips.text = CommonUtils.getCoinsInWord(Total);
            PotPanel.startChipsAnimation();
            SoundManager.instance.StartAudioTurnCoinSound();
        }


        /// <summary>
        /// Each pass starts RingAnim on the three pooled rings, 0.1 s apart, and waits for the last
        /// ring to arrive before the pass ends. With Infinite false the counter stops it after
        /// Count passes: counter 1 does not match Count 2, counter 2 does, so two passes run. A
        /// Count below 1 is never matched, and it loops until stopped.
        /// </summary>
        public IEnumerator AllRings(GameObject SourceRing, GameObject TargetRing, bool Infinite = true, int Count = 2)
        {
            int counter = 1;
            while (true)
            {
                for (int i = 0; i < Rings.Length; i++)
                {
                    if (i == Rings.Length - 1)
                    {
                        yield return StartCoroutine(RingAnim(Rings[i], SourceRing, TargetRing));
                    }
                    else
                    {
                        StartCoroutine(RingAnim(Rings[i], SourceRing, TargetRing));
                    }

                    yield return new WaitForSeconds(0.1f);
                }
                if (!Infinite)
                {
                    if (counter == Count)
                    {
                        break;
                    }
                }
                counter++;

                // Wait for next frame

                yield return null;
            }
        }

        /// <summary>
        /// Copies the source ring's position, parent, scale and rotation onto the pooled ring, then
        /// moves it to the target over about one second of Time.time. Lerp clamps t at 1. The loop
        /// ends when the ring reaches the target or when t rounds to 1 at one decimal place, which
        /// can be slightly before a full second; the ring is then snapped onto the target.
        /// </summary>
        private IEnumerator RingAnim(GameObject ring, GameObject SourceRing, GameObject TargetRing)
        {
            Vector3 Source3 = SourceRing.transform.position;
            Vector3 Target3 = TargetRing.transform.position;

            ring.transform.position = SourceRing.transform.position;
            ring.transform.parent = SourceRing.transform.parent;
            ring.transform.localScale = SourceRing.transform.localScale;
            ring.transform.localRotation = SourceRing.transform.localRotation;
            float startTime = Time.time;

            while (true)
            {
                float t = Time.time - startTime;
                ring.transform.position = Vector3.Lerp(Source3, Target3, t);

                double value = System.Math.Round(t, 1);

                if (ring.transform.position == Target3 || value == 1)
                {
                    ring.transform.position = Target3;
                    break;
                }
                yield return null;
            }
        }

        /// <summary>
        /// Moves the source hammer toward the target at 1000 units per second until x and y are
        /// both within 2 units. It then puts the source back where it started, hides it and shows
        /// the target hammer.
        /// </summary>
        public IEnumerator HammerAnim(GameObject SourceHammer, GameObject TargetHammer)
        {
            SourceHammer.SetActive(true);
            Vector3 InitialPosition = SourceHammer.transform.position;
            Vector3 target = TargetHammer.transform.position;

            Vector3 Source = SourceHammer.transform.position;
            while (true)
            {
                SourceHammer.transform.position = Vector3.MoveTowards(SourceHammer.transform.position, target, Time.deltaTime * 1000);
                if (Math.Abs((SourceHammer.transform.position.x - target.x)) <= 2)
                {
                    if (Math.Abs((SourceHammer.transform.position.y - target.y)) <= 2)
                    {
                        SourceHammer.transform.position = target;
                        break;
                    }
                }
                yield return null;
            }
            SourceHammer.transform.position = InitialPosition;
            SourceHammer.SetActive(false);
            TargetHammer.SetActive(true);
        }

        /// <summary>
        /// Each pass launches the three pooled rings 0.0531 s apart, with opacity 1, 0.9 and 0.5
        /// and spins of 0, 10 and 20 degrees per frame, then waits 0.4 s. With infinite false it
        /// runs ringsCount + 1 passes, because count starts at 0 and the test is &lt;=; ringsCount
        /// 0 gives one pass. Rings must already hold the three objects made in Awake.
        /// </summary>
        public IEnumerator DiagonalYelloTranslate(GameObject source, GameObject target, bool infinite = true, int ringsCount = 0)
        {
            int count = 0;
            while (infinite || (count <= ringsCount))
            {
                StartCoroutine(moveBorderDiagonal(Rings[0], source, target, 1, 0f));
                yield return new WaitForSeconds(0.0531f);
                StartCoroutine(moveBorderDiagonal(Rings[1], source, target, 0.9f, 10f));
                yield return new WaitForSeconds(0.0531f);
                StartCoroutine(moveBorderDiagonal(Rings[2], source, target, 0.5f, 20f));
                yield return new WaitForSeconds(0.4f);
                count++;
            }
        }

        IEnumerator moveBorderDiagonal(GameObject prefab, GameObject source, GameObject target, float alpha, float angle)
        {
            Transform targetTransform = target.transform;

            prefab.transform.position = source.transform.position;
            prefab.transform.rotation = source.transform.rotation;
            // worldPositionStays false keeps the local values, which can move the ring away from
            // the world position set above; the loop sets a world position again before the first
            // yield.
            prefab.transform.SetParent(this.gameObject.transform, false);

            GameObject clone = prefab;

            Color color = clone.GetComponent<Image>().color;
            color.a = alpha;
            clone.GetComponent<Image>().color = color;


            float time = 0.4f; // Duration Of Bound Translation 
            float i = 0.0f;
            // i grows by deltaTime divided by 0.4, so the move takes about 0.4 s; Lerp clamps the
            // final step, which can pass 1. The spin is applied per frame, so its speed depends on
            // the frame rate.
            float rate = 1.0f / time;

            while (i < 1.0f)
            {
                i += Time.deltaTime * rate;
                clone.transform.position = Vector3.Lerp(source.transform.position, targetTransform.position, i);
                clone.transform.Rotate(0, 0, -angle);
                yield return null;
            }

            if (angle == 0f)
            {
                yield return new WaitForSeconds(0.1131f);

            }
        }

        private void DecreaseChaalAmount()
        {
            decimal TotalAmount = 0;
            // Does nothing while minus is greyed out.
            if (MinClickDisable)
                return;

            SoundManager.instance.StartAudioClickSound();

            decimal currentAmount = CurrentChaalAmount;
            decimal MinAmount = MinChaalAmount;

            // If the last plus click was capped, minus first undoes that cap by the stored
            // difference: a current of 50 with a difference of 20 returns to 30. The difference is
            // then cleared, so the next minus halves.
            if (ChaalDifference > 0)
            {
                currentAmount -= ChaalDifference;
                TotalAmount = currentAmount;
                ChaalDifference = 0;
            }
            else
            {
                // With no pending cap difference, minus halves the amount, for example 40 to 20,
                // but not below MinChaalAmount. Minus is only greyed out when the result equals
                // MinChaalAmount exactly.
                TotalAmount = currentAmount / 2;
                if (TotalAmount < MinAmount)
                {
                    TotalAmount = MinAmount;
                }
            }
            CurrentChaalAmount = TotalAmount;
            PreviousChaal = CurrentChaalAmount;
            ChaalAmountText.text = CommonUtils.getCoinsInWord(CurrentChaalAmount);

            // Minus greys out only when the amount equals the minimum exactly.
            if (CurrentChaalAmount == MinChaalAmount)
            {
                MinClickDisable = true;
                MinusAmountButton.GetComponent<Image>().sprite = MinusSpriteGrey;
            }

            // Any amount below the maximum turns plus back on.
            if (CurrentChaalAmount < MaxChaalAmount)
            {
                MaxClickDisable = false;
                PlusAmountButton.GetComponent<Image>().sprite = PlusSprite;
            }
        }
        #endregion

        #region Private members
        /// <summary>
        /// The loggedin overlay.
        /// </summary>
        public LoginOverlay Overlay;

        public Text TableChips;

        /// <summary>
        /// Numeric pot total kept alongside the formatted TableChips text; AnimateTextSet and
        /// AnimatePot read it.
        /// </summary>
        private decimal TableChipsValue = 0;

        public ChatView ChatView0, ChatView1, ChatView2, ChatView3, ChatView4, ChatView5;

        public GameObject FooterView;

        public GameObject GameLimitView;

        public Text MaxBlindText;

        public Text MaxChaalText;

        public Text BootAmountText;

        public Text MaxPotText;

        public Button PackButton, ChaalButton;

        public Text ChaalButtonText;

        public GameObject ChaalAmountView;

        public Button PlusAmountButton, MinusAmountButton;

        public Text ChaalAmountText;

        public Button ShowButton;

        public Text ShowButtonText;

        public ImageCheck ImageCheckChaal, ImageCheckPack, ImageCheckShow;

        public Image HukumCard;

        public Button ChatButton;

        /// <summary>
        /// Starts true, so plus is inert until ShowChaalAmountView sets the bounds.
        /// </summary>
        private bool MaxClickDisable = true;

        private decimal MaxChaalAmount = 0;

        private decimal MinChaalAmount = 0;

        private decimal CurrentChaalAmount = 0;

        private decimal PreviousChaal = 0;

        private bool IsAllInPlayer = false;

        public GameObject NextGameWaitMessageGuest;

        #region SideShow

        public GameObject SideShowToView;

        public Button SideAccept, SideShowReject;

        public Image SideShowToProgress;

        public GameObject SideShowFromView;

        public Image SideShowFromProgress;

        #endregion

        #region POT Panel

        public PotPanel PotPanel;

        public GameObject AnimPotPanel;

        #endregion

        #region Invite Pannel

        public GameObject InvitePanel;

        public Text InviteNumberText;

        public Button InviteButton;

        #endregion

        public GameObject NextGameMessage;

        public GameObject SideShowRingPrefab;

        /// <summary>
        /// Sidehow start ring gmaeObject array 
        /// </summary>
        private GameObject[] Rings = new GameObject[3]; // 3 item array

        /// <summary>
        /// Amount cut off by the last capped plus click; zero when the last plus was not capped.
        /// DecreaseChaalAmount uses it and clears it.
        /// </summary>
        private decimal ChaalDifference = 0;

        /// <summary>
        /// Starts false, but minus is only wired to act once ShowChaalAmountView has set
        /// MinChaalAmount.
        /// </summary>
        private bool MinClickDisable = false;

        /// <summary>
        /// Holds the Text that ShowGameMode writes the mode name into.
        /// </summary>
        public GameObject GameType;

        #region Sprites
        public Sprite PlusSprite;

        public Sprite MinusSprite;

        public Sprite PlusSpriteGrey;

        public Sprite MinusSpriteGrey;
        #endregion

        public NativeShare nativeShare;
        #endregion Private members
    }
}

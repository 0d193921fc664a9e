/*
 * Drives the lobby scene of a card game. It wires the lobby buttons and popups, listens for server
 * results posted through NotificationExtensions, and keeps the shown profile, coin balance, bonus
 * timer and casino availability in step with data cached in PlayerConfig. OnEnable subscribes
 * every handler and starts an internet check, and OnDisable removes the same set, so the two lists
 * must stay paired. Start reads cached setup data, attaches the scene to GameController, and
 * launches the reconnect, bonus-polling and purchase-reverification coroutines. User data arriving
 * through ScoreUpdate enables the table buttons, can force a logout or a block popup, resumes an
 * unfinished game, and feeds the bonus timer; joining a room loads the gameplay scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using Facebook.Unity;
using static JsonData.JsonUtils;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = System.Object;

public class ChooseGameSceneScript : BaseScene {
	/// <summary>
	/// Handle to the NetworkManager connection-check coroutine started in OnEnable; OnDisable stops
	/// it through this handle.
	/// </summary>
	private Coroutine CoroutineInternetChecker;

	[Header("LEADER BOARD")]
    public GameObject DialogLeaderboard;
    public Button ButtonOpenLeaderboardDialog;

    [Header("EDIT USERNAME")]
    public GameObject DialogEditUserName;
    public InputField InputFieldUserName;
    public Button ButtonConfirmEditUserName;
    public Button ButtonCloseDialogEditUserName;
    public Button ButtonOpenDialogEditUserName;

    [Space]
    [Header ("Header Buttons")]
    public Button ButtonWhatsapp;
    


    [Space]
    [Header ("Coming Soon Dialog")]
    public GameObject comingSoonDialog;
    public Button buttonComingSoonOk;



    [Space]
    [Header ("Open Casino")]
    public GameObject PopupOpenCasino;
    public Button BtnCloseOpencasinoPopup;

    [Space]
    [Header ("Private Casino")]
    public GameObject PopupPrivateCasino;
    public Button BtnClosePrivateCasinoPopup;

    [Space]
    [Header ("Change Password Panel")]
    public GameObject ChangePasswordPopupFullBg;
    public GameObject ChangePasswordPopup;
    public Button ButtonChangePassword;
    public Button ButtonChangePassCancel;
    public Button ButtonChangePassOk;
    public InputField InputFieldPassword;
    public InputField InputFieldConfirmPassword;
    public Text ErrorText;
    public GameObject PasswordChangeResponsePopup;
    public Button CloseButton;

    [Space]
    [Header ("Rules Content Panel")]
    public Text EnglishText;
    public Text HindiText;
    public Text EmailText;
    public Text ContactText;

    [Space]
    [Header ("Withdrawl Panel")]
    public GameObject WithdrawPopup;
    public GameObject InfoPopup;
    public Button Withdraw;
    public Button Cancel;
    public Button Ok;
    public Button InfoPopupExit;
    public InputField InputFieldAmount;
    public InputField InputFieldPaytmNo;
    /// <summary>
    /// Raw text of the amount field, captured when the withdraw OK button is pressed and sent
    /// unchanged as the "Coins" value.
    /// </summary>
    private string WithdrawAmount;
    private string PaytmNo;
    public Text MsgText;



    /// <summary>
    /// Set to the running instance in Start, not in Awake or OnEnable, so other code reading it
    /// before Start sees the previous value or null.
    /// </summary>
    public static ChooseGameSceneScript Instance;

    [Space]
    [Header ("Transaction Panel")]
    public GameObject TransactionPanel;
    public Button ActivateTransactionButton;
    public Button DeactivateTransactionButton;
    
    [Space]
    [Header ("Wait Panel")]
    public GameObject WaitPanel;
    public GameObject PleaseWaitBgLayer;


    [Space]
    [Header ("Game Button Panel Controller")]
    public GameObject ScrollPanelParent;
    public GameObject ScrollPanelChild;
    public Button ButtonPrivateTable;
    public Button ButtonCloseScrollViewParent;
    public Text TextOnlinePlayersOpenCasino;
    public Text TextOnlinePlayersPrivateCasino;
    

    [Space]
    [Header ("DialogGameExit")]
    public GameObject DialogGameExit;
    public Button ButtonNo;
    public Button ButtonYes;
    
    [Space]
    public const string UpdateUserData = "UpdateUserData";
    public const string PrivateTableData= "PrivateTableData";
    public const string EnterCodeTableData= "EnterCodeTableData";
    public const string EnterCodeTableResponse= "EnterCodeTableResponse";
    public const string SendInboxRead= "SendInboxRead";
    public const string  ReciveInboxResponse= "ReciveInboxResponse";
    public const string  RefferalCodeShare= "RefferalCodeShare";
    public const string  GetBonusTime= "GetBonusTime";
    public const string  RedeemBonus= "RedeemBonus";
    public const string  SHOW_POPUP = "ShowPopup";
    public const string  HIDE_POPUP = "HidePopup";
    public const string  AddBonusData= "AddBonusData";
    public const string  BotNotAvailable= "BotNotAvailable";
    public const string OfferData= "OfferData";
    public const string  ExitToSeen= "ExitToSeen";
    public const string BeforPurchageClick= "BeforPurchageClick";
    public const string  UpdateImage= "UpdateImage";
    public const string  UpdateImageProfilePic= "UpdateImageProfilePic";
    public const string VideoBonus= "VideoBonus";
    public const string  LoadNext= "LoadNext";
	/// <summary>
	/// Posted by ScoreUpdate itself and handled by SetupExistsPlayingGameMode, which resumes an
	/// unfinished game.
	/// </summary>
	public const string IS_PLAYING_EXISTS_GAME = "is_playing_exists_game";

	[Header("FULL ENTERTAINMENT LOBBY BUTTONS")]
	public Button FullEntertainmentOpenCasino; 
	
	[Space]
    public LoginOverlay LoginOverlay;
    public BonusOverlay BonusOverlay;
    public Image UserImage;
    public Text UserName, UserCoin, PoketCoin, UserHamer;
    public Button ImagePanel;
    public Button BankPopup;
    public Image ChipsIconImg;
    public Text BonusTimerText;
    /// <summary>
    /// Serialized with a default of 12; the code shown here never reads it.
    /// </summary>
    public int CoinLimt = 12;
    /// <summary>
    /// Cached GameController.Instance, set in Start before AttachScene so the controller can call
    /// back into this scene.
    /// </summary>
    IGameController GameControllerInstance;
    public Button SettingButton, RateUsButton, InboxButton;
    public Button BuyCoin;
    public Button FacebookLoginButton,FreeBounsButton,BonusButton,VipBankButton;
    [Header ("Popup-Gameobject")]
    public ReconnectPopup ReConnectPopup;
    public ChoosePopScript ChoosePopScripts;
    public FBController FBController;
    private Sprite FbSigninSprite;
    public Sprite FbSignoutSprite;
    /// <summary>
    /// Bonus and purchase flags shared by the coroutines: isBonusGet ends GetBonus polling, isBonus
    /// keeps RedeemBonusCoroutines running, isReverify stops ReVerifyAppPurchage, and isGift
    /// decides whether AddBonusCoin shows the gift popup.
    /// </summary>
    public bool isBonus, isBonusGet, isReverify, isBeforPurchage, isGift;
    public Image GetBonusImg;
    public ScrollRect Scroll;
    /// <summary>
    /// Only one ReconnectPhoton loop is kept alive; CheckForConnection stops the one held here
    /// before starting a new one.
    /// </summary>
    private Coroutine ReconnectCoroutine;
    /// <summary>
    /// Handle to the running bonus countdown; TimeDemo loops forever, so it must be stopped through
    /// this handle before a new countdown starts.
    /// </summary>
    private Coroutine TimeDemoCoroutine;
    public NativeShare nativeShare;
    
    public GameObject VariationPanel,TypeBackgroundPanel, MainPanel, HidePanel1, HidePanel2, HidePanel3, HidePanel4;
    public Image VariationArrow;
    /// <summary>
    /// World position of the scroll view captured in Start; the casino buttons move the scroll view
    /// back here when they collapse the variation panel.
    /// </summary>
    private Vector3 ScrollPosition;
    /// <summary>
    /// Stays false until ScoreUpdate has processed fresh user data, so the casino buttons can't
    /// open a table popup from stale cached scores.
    /// </summary>
    private bool IsEnable = false;

    void OnEnable() {
	    // The two callbacks only toggle the reconnect popup; Photon reconnection itself is handled
	    // separately by ReconnectPhoton.
	    CoroutineInternetChecker = StartCoroutine(NetworkManager.Instance.CheckForConnection(OnConnectedToInternet, OnDisconnectedFromInternet));
	    NotificationExtensions.AddObserver(this, UpdateUserprofileData, UpdateUserData);
        NotificationExtensions.AddObserver(this, PrivateTableDataResponse, PrivateTableData);
        NotificationExtensions.AddObserver(this, EnterCodeData, EnterCodeTableData);
        NotificationExtensions.AddObserver(this, EnterCodeDataResponse, EnterCodeTableResponse);
        NotificationExtensions.AddObserver(this, SendInboxReadStatusData, SendInboxRead);
        NotificationExtensions.AddObserver(this, ReciveInboxResponseData, ReciveInboxResponse);
        NotificationExtensions.AddObserver(this, ShareRefferalCode, RefferalCodeShare);
        NotificationExtensions.AddObserver(this, GetBonusData, GetBonusTime);
        NotificationExtensions.AddObserver(this, GetBonusRedeemData, RedeemBonus);
        NotificationExtensions.AddObserver(this,HideProgress,HIDE_POPUP);
        NotificationExtensions.AddObserver(this,ShowProgress,SHOW_POPUP);
        NotificationExtensions.AddObserver(this, ScoreUpdate, "PhotonManager:ScoreReceived");
	    NotificationExtensions.AddObserver(this, AddBonusCoin, AddBonusData);
	    NotificationExtensions.AddObserver(this, ShowBotNotAvailablePopup, BotNotAvailable);
        NotificationExtensions.AddObserver(this, ShowGiftPopup, OfferData);
        NotificationExtensions.AddObserver(this, ShowMessagePopupIap, ExitToSeen);
        NotificationExtensions.AddObserver(this, SendBeforPurchageData, BeforPurchageClick);
        NotificationExtensions.AddObserver(this, UpdateAvtarImage, UpdateImage);
        NotificationExtensions.AddObserver(this, UpdateUserProfileImage, UpdateImageProfilePic);
        NotificationExtensions.AddObserver(this, GetVideoBonus,VideoBonus);
        NotificationExtensions.AddObserver(this, LoadNextAfterSelect, LoadNext);
		NotificationExtensions.AddObserver(this, SetupExistsPlayingGameMode, IS_PLAYING_EXISTS_GAME);
		
	    // Static flags reset on every enable so a return to the lobby starts without casino or
	    // resume mode carried over from the previous game.
	    GameController.IsCasinoMode = false;
	    GameController.IsPlayingExists = false;
	    // C# event subscription, removed again in OnDisable so a disabled lobby does not receive
	    // username updates.
	    PhotonManager.Instance.EventDialogEditUserName += userNameUpdated;

    }
	void OnDisable() {

		// StopCoroutine throws if this handle is null, so OnDisable relies on OnEnable having
		// started the checker.
		StopCoroutine(CoroutineInternetChecker);
		
	    NotificationExtensions.RemoveObserver(this, UpdateUserprofileData, UpdateUserData);
        NotificationExtensions.RemoveObserver(this, PrivateTableDataResponse, PrivateTableData);
        NotificationExtensions.RemoveObserver(this, EnterCodeData, EnterCodeTableData);
        NotificationExtensions.RemoveObserver(this, EnterCodeDataResponse, EnterCodeTableResponse);
        NotificationExtensions.RemoveObserver(this, SendInboxReadStatusData, SendInboxRead);
        NotificationExtensions.RemoveObserver(this, ReciveInboxResponseData, ReciveInboxResponse);
        NotificationExtensions.RemoveObserver(this, ShareRefferalCode, RefferalCodeShare);
        NotificationExtensions.RemoveObserver(this, GetBonusData, GetBonusTime);
        NotificationExtensions.RemoveObserver(this, GetBonusRedeemData, RedeemBonus);
        NotificationExtensions.RemoveObserver(this,HideProgress,HIDE_POPUP);
        NotificationExtensions.RemoveObserver(this,ShowProgress,SHOW_POPUP);
        NotificationExtensions.RemoveObserver(this, ScoreUpdate, "PhotonManager:ScoreReceived");
	    NotificationExtensions.RemoveObserver(this, AddBonusCoin, AddBonusData);
	    NotificationExtensions.RemoveObserver(this, ShowBotNotAvailablePopup, BotNotAvailable);
        NotificationExtensions.RemoveObserver(this, ShowGiftPopup, OfferData);
        NotificationExtensions.RemoveObserver(this, ShowMessagePopupIap, ExitToSeen);
        NotificationExtensions.RemoveObserver(this, SendBeforPurchageData, BeforPurchageClick);
        NotificationExtensions.RemoveObserver(this, UpdateAvtarImage, UpdateImage);
        NotificationExtensions.RemoveObserver(this, UpdateUserProfileImage, UpdateImageProfilePic);
        NotificationExtensions.RemoveObserver(this, GetVideoBonus,VideoBonus);
        NotificationExtensions.RemoveObserver(this, LoadNextAfterSelect, LoadNext);
        NotificationExtensions.RemoveObserver(this, SetupExistsPlayingGameMode, IS_PLAYING_EXISTS_GAME);
        
        // Must match the += in OnEnable; otherwise PhotonManager keeps a reference to this scene
        // after it is disabled.
        PhotonManager.Instance.EventDialogEditUserName -= userNameUpdated;
    }

    public void OnConnectedToInternet() {
		ReConnectPopup.Hide();
    }

    public void OnDisconnectedFromInternet() {
		ReConnectPopup.Show();
    }
    public void WithdrawProcess()
    {
        WithdrawPopup.SetActive(true);
    }
    public void CancelWithdrawPopup()
    {
        WithdrawPopup.SetActive(false);
    }

    /// <summary>
    /// Checks the entered amount against the cached score and a 500-chip minimum, then sends a
    /// "withdrawalrequest" WebRPC. For example, with a score of 1200: "1500" shows the
    /// available-amount message, "300" shows the minimum message, and "600" closes the popup and
    /// sends the request. The server reply is not handled in this method.
    /// </summary>
    public void CloseWithdrawPopup()
    {
        PlayerDataModel playerDataModel = PlayerConfig.GetPlayerData();
        string Userscore = playerDataModel.Score;
        string UserId = playerDataModel.UserID;
        WithdrawAmount = InputFieldAmount.text;
        PaytmNo = InputFieldPaytmNo.text;
        // An empty or non-numeric amount counts as 0, which is below the minimum.
        double amount;
        double.TryParse(WithdrawAmount, out amount);
        if (Convert.ToDouble(Userscore) < amount)
        {
            InfoPopup.SetActive(true);
            MsgText.text = "Withdrawn Amount must be less than Available Amount";

        }
        else
        {
            if (amount < 500)
            {
                InfoPopup.SetActive(true);
                MsgText.text = "Minimum Withdrawl Amount is 500 Chips";
            }

            else
            {
                // Strictly greater, so the request goes out only when the score exceeds the
                // amount; no message is set on this branch.
                if (Convert.ToDouble(Userscore) > amount)
                {
                    WithdrawPopup.SetActive(false);
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("UserId", UserId);
                    // The raw field text is sent rather than the parsed number, so the server
                    // receives whatever the user typed, such as "600".
                    dic.Add("Coins", WithdrawAmount);
                    dic.Add("MobileNo", PaytmNo);
                    PhotonManager.Instance.WebRPC("withdrawalrequest", dic);
                }
            }
           
        }

    }

    public void CloseInfoPopup()
    {
        InfoPopup.SetActive(false);
    }
    public void ActivateTransactionWindow()
    {
        TransactionPanel.SetActive(true);
    }
    public void DeactivateTransactionWindow(){
        TransactionPanel.SetActive(false);
    }

    public void ActivateChangePassword ()
    {
        ChangePasswordPopupFullBg.SetActive(true);
        ChangePasswordPopup.SetActive(true);
    }

    public void DeactivateChangePassword(){
        ChangePasswordPopupFullBg.SetActive(false);
        ChangePasswordPopup.SetActive(false);
    }

    /// <summary>
    /// Called through PhotonManager's EventDialogEditUserName. The message is ignored; the label
    /// takes the text still in the input field, so the field must not be cleared before the event
    /// fires.
    /// </summary>
    public void userNameUpdated(string msg) {
        UserName.text = InputFieldUserName.text;
        InputFieldUserName.text = string.Empty;
        DialogEditUserName.SetActive(false);
    }

    

    void Update()
    {
        // GetKey is true on every frame the key is held. The dialog is only activated, so repeated
        // calls have no further effect.
        if (Input.GetKey(KeyCode.Escape))
        {
            DialogGameExit.SetActive(true);
        }
    }

    void OnApplicationQuit()
    {
        // A login saved with "remember" quits without logging out, so the session survives the
        // next launch; any other status logs the player out on the server first.
        if (PlayerPrefs.GetString("LOGIN_STATUS") == "remember")
        {
            Application.Quit();
        }
        else
        {
            PlayerDataModel playerDataModel = PlayerConfig.GetPlayerData();
            GameController.Instance.UserLogout(playerDataModel.PlayerId);
            Application.Quit();
        }
    }

    void Start () {
        Instance = this;

        // Listeners are added in Start. If Start ran again on the same object, each button would
        // get a second copy of its handler.
        ButtonOpenLeaderboardDialog.onClick.AddListener(() => {
            DialogLeaderboard.SetActive(true);
        });




        // Both casino buttons stay disabled until InitViews reads the cached table flags, so a
        // click can't land before the lobby is configured.
        ButtonPrivateTable.interactable = false;
		FullEntertainmentOpenCasino.interactable = false;
		
		// Same quit rule as OnApplicationQuit: a remembered login quits directly, otherwise the
		// player is logged out first.
		ButtonYes.onClick.AddListener (() => {
            if (PlayerPrefs.GetString("LOGIN_STATUS") == "remember")
            {
                Application.Quit();
            }
            else
            {
                PlayerDataModel playerDataModel = PlayerConfig.GetPlayerData();
                GameController.Instance.UserLogout(playerDataModel.PlayerId);
                Application.Quit();
            }
            
        });
         
         ButtonNo.onClick.AddListener (() => {
            DialogGameExit.SetActive(false);
        });

         ButtonOpenDialogEditUserName.onClick.AddListener (() => {
            DialogEditUserName.SetActive(true);
        });

            ButtonCloseDialogEditUserName.onClick.AddListener (() => {
            DialogEditUserName.SetActive(false);
        });

            ButtonConfirmEditUserName.onClick.AddListener (() => {
            // Only sends the new name. The label is updated later in userNameUpdated, once
            // PhotonManager raises its event.
            GameController.Instance.editUserName(InputFieldUserName.text);
        });


        buttonComingSoonOk.onClick.AddListener (() => {  
            comingSoonDialog.SetActive(false);
		});

        // These header buttons all open the shared coming-soon dialog instead of their feature.
        BuyCoin.onClick.AddListener(()=>{
            comingSoonDialog.SetActive(true);
        });

        FreeBounsButton.onClick.AddListener(()=>{
            comingSoonDialog.SetActive(true) ;
        });

        FacebookLoginButton.onClick.AddListener(()=>{
            comingSoonDialog.SetActive(true) ;
        });

        BonusButton.onClick.AddListener(()=>{
            comingSoonDialog.SetActive(true) ;
        });

        VipBankButton.onClick.AddListener(()=>{
            comingSoonDialog.SetActive(true) ;
        });

        ButtonWhatsapp.onClick.AddListener (() => {
            comingSoonDialog.SetActive(true);
        });


        // The first click while the variation panel is open only collapses it: it restores
        // MainPanel's sibling order, hides the play panels and slides the scroll view back to
        // ScrollPosition. Later clicks do the entry checks, but only once IsEnable is set. Both
        // lobby casino buttons set GameType.OPEN_TABLE.
        ButtonPrivateTable.onClick.AddListener (() => {  
            // These flags record which casino popup ServerConnected reopens after a reconnect.
            GameController.IsLastTablePType = true;
            GameController.IsLastTableOpen = false;
            if(VariationPanel.activeSelf)
            {
                MainPanel.transform.SetSiblingIndex(3);
                VariationPanel.SetActive(false);
                HideGamePlayPanels();
                TypeBackgroundPanel.SetActive(false);
                StartCoroutine(MoveOverSeconds(Scroll.gameObject, ScrollPosition, 1));
            }
            else if(IsEnable)
            {
                    
                PlayerPrefs.SetString("GAME_VARIATION", "Other");

                PlayerDataModel playerDataModel = PlayerConfig.GetPlayerData();

                // Convert.ToDecimal throws on non-numeric text, so Score and TableCoin must be
                // cached as plain numbers.
                var userScore = Convert.ToDecimal(playerDataModel.Score);
                GameController.Instance.SetGameType(GameType.OPEN_TABLE);

                var playableTableChips = Convert.ToDecimal(playerDataModel.TableCoin);


                if (userScore < 200)
                {
                    ChoosePopScripts.ShowMessagePopup(
                        "You don't have enough chips to play game. Please buy some chips");
                }
                else if (userScore.ToString().Length > playableTableChips)
                {
                    ChoosePopScripts.ShowBankPopup();
                }
                else
                {
                    // Difference is reset and saved before the popup opens, so the next screen
                    // reads the stored player data with a zero difference.
                    playerDataModel.Difference = "0";
                    PlayerConfig.SavePlayerData(playerDataModel);
                    PopupPrivateCasino.SetActive(true);
                }
            }
        });

        ButtonCloseScrollViewParent.onClick.AddListener (() => {  
            ScrollPanelChild.SetActive(false);
            ScrollPanelParent.SetActive(true);
        });

        BtnCloseOpencasinoPopup.onClick.AddListener (() => {  
            PopupOpenCasino.SetActive(false);
        });

        BtnClosePrivateCasinoPopup.onClick.AddListener (() => {  
            PopupPrivateCasino.SetActive(false);
        });

        CloseButton.onClick.AddListener (() => {  
            PasswordChangeResponsePopup.SetActive(false);
        });
		// Table5 and its first entry must be present in the cached common data; indexing an empty
		// array throws and stops the rest of Start.
		CommonUserDataPojo SignUpPojo = PlayerConfig.GetCommonData();
		JsonData.JsonUtils.TableRules[] table5Rules = SignUpPojo.Table5;
	    string showSignUpMessageOnLobby = table5Rules[0].ShowMsg;
	    
	    
	    // This progress overlay stays up until a later callback hides it, such as ScoreUpdate,
	    // LoginSuccessfully or ServerConnected.
	    LoginOverlay.ShowProgress("Please Wait");

	    ButtonChangePassword.onClick.AddListener(ActivateChangePassword);
	    ButtonChangePassCancel.onClick.AddListener(DeactivateChangePassword);
	    ButtonChangePassOk.onClick.AddListener(() => {
		    var firstInput = InputFieldPassword.text;
		    var secondInput = InputFieldConfirmPassword.text;
		    // Exact, case-sensitive comparison. On a match the new password is sent, stored
		    // locally under FE_PASSWORD and the fields are cleared; the popup itself stays open.
		    if (firstInput.Equals(secondInput)) {
			    GameController.Instance.ChangePassword(firstInput);
			    PlayerPrefs.SetString("FE_PASSWORD", firstInput);
			    ErrorText.text = string.Empty;
			    InputFieldPassword.text = string.Empty;
			    InputFieldConfirmPassword.text = string.Empty;
		    } else {
			    ErrorText.text = "Password did not match !";
		    }
	    });

        Cancel.onClick.AddListener (CancelWithdrawPopup);

        Ok.onClick.AddListener(CloseWithdrawPopup);

        InfoPopupExit.onClick.AddListener(CloseInfoPopup);

        // The Facebook controller is created and initialised here, before FacebookLogin or Signout
        // can use it.
        FBController = new FBController();
        FBController.init();
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        IsEnable = false;
        GameControllerInstance = GameController.Instance;
        // Attaching the scene lets GameController call back into it through the BaseScene
        // overrides below, such as ServerConnected, LoginSuccessfully and RoomJoinSuccess.
        GameControllerInstance.AttachScene(this);

		// The scroll view is nudged just past its left edge first, and the resulting position
		// becomes the home position used when the variation panel closes.
		Scroll.horizontalNormalizedPosition = 0.01f;
	    ScrollPosition = Scroll.transform.position;
        InitViews();
        SetUserProfileData();
        VLog.clearLogFile();
        // Starts or restarts the Photon reconnect loop; its true/false result is not used here.
        CheckForConnection();
        CommonUserDataPojo signupPoints = PlayerConfig.GetCommonData();
        SignUpBenefit[] signUpBenefits = signupPoints.signupbenefit;

        if (signUpBenefits != null)
        {
          
			// Both versions must be plain decimal numbers such as "1.25", or an empty CurrentVersion.
			// They are compared to two places, so "1.254" and "1.25" count as equal.
			float currentVersion = (float) Math.Round(double.Parse(Application.version), 2);
            // A missing CurrentVersion gives 0, and the condition below also requires it to be
            // non-empty, so no update popup is shown in that case.
            float updateVersion = string.IsNullOrEmpty(signUpBenefits[0].CurrentVersion) ? 0 : float.Parse(double.Parse(signUpBenefits[0].CurrentVersion).ToString("0.00"));

            // A required update takes priority: the bonus and reverification coroutines are then
            // not started from Start.
            if (!string.IsNullOrEmpty(signUpBenefits[0].CurrentVersion) && currentVersion < updateVersion)
            {
	            
                ChoosePopScripts.ShowUpdatePopup();
            }
            else if (PhotonNetwork.connectedAndReady)
            {
                // Started only when already connected. Otherwise LoginSuccessfully or
                // ServerConnected starts the bonus polling later.
                StartCoroutine(GetBonus());
                IAPDataPojo playerIAPData = PlayerConfig.GetIAPData();
                if (playerIAPData != null && !string.IsNullOrEmpty(playerIAPData.PlanId))
                {
                    StartCoroutine(ReVerifyAppPurchage());
                }
            }
        }

        // A stored flag of 1 shows the bot popup once, and resetting it to 0 keeps it from showing
        // again on later loads.
        if (PlayerConfig.GetBotAvailability() == 1)
        {
            ChoosePopScripts.ShowBotNotAvailablePopup();
            PlayerConfig.SaveBotAvailability(0);
        }
    }

    void OnApplicationPause(bool IsPause)
    {
        // Only on resume (IsPause false): bonus polling restarts if connected, and the reconnect
        // loop is always restarted, since the connection may have dropped while paused.
        if (!IsPause)
        {
            if (PhotonNetwork.connectedAndReady)
            {
                StartCoroutine(GetBonus());
            }
            CheckForConnection();
        }
    }


    float startTimeForChipAnim;
    float startTimeForHammerAnim;

    /// <summary>
    /// Uses Time.time against saved start times, so the chip icon animation restarts after more
    /// than 3 seconds regardless of the fixed step rate; the hammer timer is only reset every 2
    /// seconds.
    /// </summary>
    void FixedUpdate()
    {
        float chipAnimationIntervalSeconds = Time.time - startTimeForChipAnim;
        float hammerAnimationIntervalSeconds = Time.time - startTimeForHammerAnim;

        if (chipAnimationIntervalSeconds > 3)
        {
            startTimeForChipAnim = Time.time;
            StartCoroutine(GameUtils.rotateAndScaleImageEffect(ChipsIconImg.gameObject));
        }
        if (hammerAnimationIntervalSeconds > 2)
        {
            startTimeForHammerAnim = Time.time;
        }

    }

    void HideGamePlayPanels()
    {
        HidePanel1.SetActive(false);
        HidePanel2.SetActive(false);
        HidePanel3.SetActive(false);
        HidePanel4.SetActive(false);
    }

    /// <summary>
    /// Waits 4 seconds, then copies the online-player counts for both casinos from cached user data
    /// into their labels; OnlinePlayer must hold at least one entry.
    /// </summary>
    IEnumerator WaitForOnlineData()
    {
        yield return new WaitForSeconds(4);

        CommonUserData data1 = PlayerConfig.GetCommonUserData();
        OnlinePlayer OnlinePlayersPojo = data1.OnlinePlayer[0];
        String openCasinoActivePlayers = OnlinePlayersPojo.OpenCasino;
        String privateCasinoActivePlayers = OnlinePlayersPojo.PrivateCasino;
        TextOnlinePlayersOpenCasino.text = openCasinoActivePlayers;
        TextOnlinePlayersPrivateCasino.text = privateCasinoActivePlayers;
    }

    /// <summary>
    /// Sets the casino buttons from the first cached TableInfo entry. With "1" both are enabled;
    /// with "0" only the private table is enabled; any other value leaves both disabled. The open
    /// casino click handler and the avatar and settings handlers are also attached here.
    /// </summary>
    void InitViews()
    {
	    UserInfo UserInfoPojo  = PlayerConfig.GetFullEntertainmentCommonData();
	    TableModel[] tableModels = UserInfoPojo.TableInfo;
	    String LobbyName = tableModels[0].LobbyName;
	    String OpenCasino = tableModels[0].IsOpenCasino;
	    String PrivateTable = tableModels[0].IsPrivateCasino;
			
		ButtonPrivateTable.interactable = false;
		FullEntertainmentOpenCasino.interactable = false;
				
		if(OpenCasino == "1") 
		{
			FullEntertainmentOpenCasino.interactable = true;
			ButtonPrivateTable.interactable = true;
		}
				
		if(OpenCasino == "0")
		{
			FullEntertainmentOpenCasino.interactable = false;
			ButtonPrivateTable.interactable = true;
		}
		
		// Same flow as the private table button, but it records the open casino as the last table
		// and opens PopupOpenCasino.
		FullEntertainmentOpenCasino.onClick.AddListener (() => {
			GameController.IsLastTableOpen = true;
			GameController.IsLastTablePType = false;
			if(VariationPanel.activeSelf)
			{
				MainPanel.transform.SetSiblingIndex(3);
				VariationPanel.SetActive(false);
				HideGamePlayPanels();
				TypeBackgroundPanel.SetActive(false);
				StartCoroutine(MoveOverSeconds(Scroll.gameObject, ScrollPosition, 1));
			}
			else if(IsEnable)
			{
				PlayerPrefs.SetString("GAME_VARIATION", "Other");
			
				PlayerDataModel playerDataModel = PlayerConfig.GetPlayerData();

				var userScore = Convert.ToDecimal(playerDataModel.Score);
				GameController.Instance.SetGameType(GameType.OPEN_TABLE);

				var playableTableChips = Convert.ToDecimal(playerDataModel.TableCoin);

				if (userScore < 200) {
					ChoosePopScripts.ShowMessagePopup(
						"You don't have enough chips to play game. Please buy some chips");
				} else if (userScore.ToString().Length > playableTableChips) {
					ChoosePopScripts.ShowBankPopup();
				} else {
					playerDataModel.Difference = "0";
					PlayerConfig.SavePlayerData(playerDataModel);
					PopupOpenCasino.SetActive(true);
				}
			}
		});
				
	    
	    SettingButton.onClick.AddListener(ShowSettingPopups);

		ImagePanel.onClick.AddListener (() => {
	        ChoosePopScripts.ShowAvtarPopup();
	    });
    }

     /// <summary>
     /// Waits half a second, then loads the gameplay scene. The while body ends in yield break, so
     /// it runs only once.
     /// </summary>
     public IEnumerator MuflishStart () {
        yield return new WaitForSeconds(0.5f);
        while (true) {
            SceneManager.LoadScene("TeenPattiGamePlay");
            yield break;
        }
    }
     public IEnumerator MoveOverSeconds (GameObject objectToMove,Vector3 end, float seconds) {
        // The duration argument is replaced by 0.5, so every caller gets a half-second move; a
        // caller passing 1 still gets 0.5 s.
        seconds = 0.5f;
        float elapsedTime = 0;
        Vector3 startingPos = objectToMove.transform.position;
        while (elapsedTime < seconds) {
            // The Lerp fraction runs from 0 toward 1. For example, at 0.25 s elapsed the object is
            // halfway, and the final assignment after the loop snaps it exactly to the end.
            objectToMove.transform.position = Vector3.Lerp(startingPos, end, (elapsedTime / seconds));
            elapsedTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
        objectToMove.transform.position = end;
    }
     public void FacebookLogin()
    {
        // On a successful Facebook login the progress overlay is shown and the account data is
        // passed to GameController. The failure callback does nothing.
        FBController.StartFacebookLogin((FacebookId, UserName, Email, ProfilePic) => {
			LoginOverlay.ShowProgres();
            GameControllerInstance.FacebookLogin(FacebookId, UserName, Email, ProfilePic);
        },()=>{});
    }

    public void Signout()
    {
        FBController.Facebooklogout();
		// Clears the cached player config before the login scene loads, so the next login starts
		// from empty saved data.
		PlayerConfig.Clear();
		SceneManager.LoadScene ("login_scene");
    }

     public void ShowSettingPopups()
    {
        ChoosePopScripts.ShowSettingPopup();
    }


     public void ShowBuyCoin()
    {
        ChoosePopScripts.ShowBuyPopup();
        // Sends the platform name and build version with the plan request; on a platform other
        // than Android or iPhone the platform string stays empty.
        string BuildVersion = Application.version;
        string appType = string.Empty;
        if (Application.platform == RuntimePlatform.Android)
        {
            appType = "Android";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            appType = "iOs";
        }

		GameController.Instance.GetBuyPlane (appType,BuildVersion);
    }

    public void ShowPrivateTablePopup()
    {
        PlayerDataModel playerDataModel = PlayerConfig.GetPlayerData();
        decimal UserScore = Convert.ToDecimal(playerDataModel.Score);
        CommonUserDataPojo signupPoints = PlayerConfig.GetCommonData();
        Bootsetting[] bootSettings = signupPoints.bootsetting;
        // Uses the first boot setting's MinBoot as the entry threshold. For example, with MinBoot
        // 500, a score of 400 shows the not-enough-chips message and the popup does not open.
        decimal minboot = Convert.ToDecimal(bootSettings[0].MinBoot);
        if (UserScore < minboot)
        {
            ChoosePopScripts.ShowMessagePopup("You don't have enough chips to play game. Please buy some chips");
            return;
        }
        ChoosePopScripts.ShowPrivateTablePopup();
    }

     public void ShowInvitePopup()
    {
        ChoosePopScripts.ShowInvitePopup();
    }

     public void ShowInboxPopup()
    {
        ChoosePopScripts.ShowInboxPopup();
        GameController.Instance.GetInbox();
    }

    public void ShowCommingSoonPopupPopup()
    {
        ChoosePopScripts.ShowCommingSoonPopup();
    }

     public void hideBuyPopup()
    {
        // Deactivates the GameObject this script is on, which also triggers OnDisable and removes
        // every observer.
        gameObject.SetActive(false);
    }

    public void RateUs() {
        SoundManager.instance.playButtonClick();
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cardgame");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL("https://itunes.apple.com/us/app/cardgame/id0000000000?ls=1&mt=8");
        }
    }

	/// <summary>
	/// Restarts ReconnectPhoton and reports whether Photon is ready at this moment. The restarted
	/// loop keeps trying in the background either way.
	/// </summary>
	bool CheckForConnection()
	{
		if (ReconnectCoroutine != null) {
			StopCoroutine (ReconnectCoroutine);
		}
		ReconnectCoroutine = StartCoroutine (ReconnectPhoton ());

		if (PhotonNetwork.connectedAndReady) {
			return true;
		}

		return false;
	}

	void LoadNextScene() {
		StartCoroutine(MuflishStart());
	}
	/// <summary>
	/// Hides the waiting UI and reopens the casino popup last chosen. Open last shows the open
	/// casino; otherwise the private one is shown. If IsLastTablePType is set, it switches to
	/// private and hides open. For example, with both flags false the private popup is shown.
	/// </summary>
	public override void ServerConnected () {
		LoginOverlay.HideProgress ();
		ReConnectPopup.Hide ();
		if (GameController.IsLastTableOpen) 
		{
			PopupOpenCasino.SetActive (true);
			PopupPrivateCasino.SetActive (false);
		} 
		else 
		{
			PopupPrivateCasino.SetActive (true);	
		}

		if (GameController.IsLastTablePType) 
		{
			PopupPrivateCasino.SetActive (true);
			PopupOpenCasino.SetActive (false);
        } 
		// Each call starts another GetBonus loop; all of them end once isBonusGet becomes true.
		StartCoroutine(GetBonus());
	}

	public override void ServerDisconnected () {
		CheckForConnection ();
	}

	/// <summary>
	/// Joining a room moves on to the gameplay scene after MuflishStart's half-second delay.
	/// </summary>
	public override void RoomJoinSuccess () {
        LoadNextScene();
    }

	/// <summary>
	/// Runs the base class handling first, then hides the overlay, starts bonus polling if
	/// connected, and refreshes the profile from cache.
	/// </summary>
	public override void LoginSuccessfully () {
		base.LoginSuccessfully ();
		LoginOverlay.HideProgress();
        if (PhotonNetwork.connectedAndReady)
        {
            StartCoroutine(GetBonus());
        }
        SetUserProfileData();
    }

    /// <summary>
    /// Only a private table failure gets a response here: its popup closes and a retry message
    /// appears. Other game types are ignored.
    /// </summary>
    public override void RoomJoinFailure () {
        GameType type = GameController.Instance.TypeOfGame;
        switch (type) {
            case GameType.PRIVATE_TABLE:
                ChoosePopScripts.hidePrivateTablepopup();
                ChoosePopScripts.ShowMessagePopup("Room joined failed. Please try again.");
                break;
        }
    }

    /// <summary>
    /// Fills the name, coin, hammer and avatar views from cached data. The name comes from the
    /// first Score entry; if that lookup throws, the exception is logged and the old name stays,
    /// while the other fields still update.
    /// </summary>
    void SetUserProfileData()
    {
        PlayerDataModel playerDataModel = PlayerConfig.GetPlayerData();
        CommonUserData playerDataPojo = PlayerConfig.GetCommonUserData();
        
        try
        {
            UserName.text = playerDataPojo.Score[0].UserName;
        }
        catch (Exception e)
        {
            Debug.Log(e);
        }
        // The balance is formatted by getCoinsInWord and not shown as raw digits; the cached score
        // must parse as a decimal.
        UserCoin.text = CommonUtils.getCoinsInWord(Convert.ToDecimal(playerDataModel.Score));
        UserHamer.text = playerDataModel.Hammer;

        StartCoroutine(CommonUtils.SetImageFromURL(this, playerDataModel.ProfilePicUrl, UserImage));
    }

    /// <summary>
    /// Handles UpdateUserData: closes the buy and invalid popups, saves the new points and hammer,
    /// and redraws the profile. The argument must be a GetScorePojo or the cast throws.
    /// </summary>
    public void UpdateUserprofileData(Object sender, System.Object args)
    {
        
	    ChoosePopScripts.hideBuyPopup();
	    ChoosePopScripts.hideInvalidPopupPopup();
        
        GetScorePojo getScorePojo = (GetScorePojo)args;
        PlayerDataModel playerDataModel = PlayerConfig.GetPlayerData();
        playerDataModel.Score = getScorePojo.Points;
        playerDataModel.Hammer = getScorePojo.Hammer;
        PlayerConfig.SavePlayerData(playerDataModel);
        SetUserProfileData();
    }


    public void PrivateTableDataResponse(Object sender, System.Object args)
    {
		ChoosePopScripts.hidePrivateTablepopup();
        // The argument must be a CreatePrivateTable; its TableName is used to join the private
        // game.
        CreatePrivateTable privateTable = (CreatePrivateTable)args;
		GameController.Instance.JoinPrivateGame(GameType.PRIVATE_TABLE, privateTable.TableName);
    }

    public void EnterCodeData(Object sender, System.Object args)
    {
        string code = (string)args;
        GameController.Instance.SendReferalCode(code);
    }

    /// <summary>
    /// Forwards each known referral status under its own notification name for the referral popup.
    /// Only "Redeemed" also shows the bonus popup with the offer and new totals. Any other status
    /// is ignored.
    /// </summary>
    public void EnterCodeDataResponse(Object sender, System.Object args)
    {
        RefrralCodeData referralCodeData = (RefrralCodeData)args;
        if (referralCodeData.Status.Equals("Invalid Referral Code"))
        {
            NotificationExtensions.PostNotification(this, "InvalidCode", referralCodeData);
        }
        else if (referralCodeData.Status.Equals("Already Redeemed"))
        {
            NotificationExtensions.PostNotification(this, "AlreadyRedeem", referralCodeData);
        }
        else if (referralCodeData.Status.Equals("Redeemed"))
        {
            NotificationExtensions.PostNotification(this, "SuccessRedeem", referralCodeData);
            CommonBonusPojo bonusCoin = new CommonBonusPojo();
            bonusCoin.BonusCoins = referralCodeData.OfferCoins;
            bonusCoin.BonusHammer = referralCodeData.OfferHammer;
            bonusCoin.TotalCoins = referralCodeData.TotalCoins;
            bonusCoin.TotalHammer = referralCodeData.TotalHammer;
            ChoosePopScripts.ShowBonusPopups(bonusCoin);
            SoundManager.instance.StartAudioChipCollectSound();
        }

    }

    public void SendInboxReadStatusData(Object sender, System.Object args)
    {
        InboxData inbox = (InboxData)args;
        GameController.Instance.UpdateInboxStatus(inbox.Id);
    }

    /// <summary>
    /// The inbox reward arrives in the same RefrralCodeData shape as a referral reward, so it
    /// reuses that mapping into CommonBonusPojo.
    /// </summary>
    public void ReciveInboxResponseData(Object sender, System.Object args)
    {
        ChoosePopScripts.hideInboxPopup();
        RefrralCodeData referralCodeData = (RefrralCodeData)args;
        CommonBonusPojo bonusCoin = new CommonBonusPojo();
        bonusCoin.BonusCoins = referralCodeData.OfferCoins;
        bonusCoin.BonusHammer = referralCodeData.OfferHammer;
        bonusCoin.TotalCoins = referralCodeData.TotalCoins;
        bonusCoin.TotalHammer = referralCodeData.TotalHammer;
        ChoosePopScripts.ShowBonusPopups(bonusCoin);
        SoundManager.instance.StartAudioChipCollectSound();
    }

    public void ShareRefferalCode(Object sender, System.Object args)
    {
        PlayerDataModel playerDataModel = PlayerConfig.GetPlayerData();
        String referralUrl = playerDataModel.RefferalUrl;
	    // Shares a screenshot with the cached referral URL as its text.
	    nativeShare.ShareScreenshotWithText(referralUrl);
    }

    /// <summary>
    /// Handles a bonus-time reply and stops GetBonus polling. If the redeem time is still ahead, a
    /// countdown starts from the server's own current time. Otherwise the bonus is marked available
    /// and redeemed right away. Both dates must parse with DateTime.Parse.
    /// </summary>
    public void GetBonusData(Object sender, System.Object args)
    {
        isBonusGet = true;
        BonusData BonusDataPojo = (BonusData)args;
        DateTime dataCurrentDate = DateTime.Parse(BonusDataPojo.CurrentDate);
        DateTime dataUpComingRedeemOn = DateTime.Parse(BonusDataPojo.UpComingRedeemOn);
        if (dataCurrentDate < dataUpComingRedeemOn)
        {
            isBonus = false;
            GetBonusImg.gameObject.SetActive(false);
            if (TimeDemoCoroutine != null)
            {
                StopCoroutine(TimeDemoCoroutine);
            }
            // Any previous countdown is stopped first, because TimeDemo never ends on its own.
            TimeDemoCoroutine = StartCoroutine(TimeDemo(dataCurrentDate, dataUpComingRedeemOn));

        }
        else
        {
            isBonus = true;
            BonusTimerText.text = "Get Bonus";
            GetBonusImg.gameObject.SetActive(true);
            GameController.Instance.GetRedeemBonus();
        }
		BonusOverlay.HideProgress();
    }

    public void GetBonusRedeemData(Object sender, System.Object args)
    {
        BonusData BonusDataPojo = (BonusData)args;
        CommonBonusPojo bonusCoin = new CommonBonusPojo();
        bonusCoin.BonusCoins = BonusDataPojo.BonusCoins;
        bonusCoin.BonusHammer = BonusDataPojo.BonusHammer;
        bonusCoin.TotalCoins = BonusDataPojo.TotalCoins;
        bonusCoin.TotalHammer = BonusDataPojo.TotalHammer;
        ChoosePopScripts.ShowBonusPopups(bonusCoin);
        SoundManager.instance.StartAudioChipCollectSound();
    }

    /// <summary>
    /// Animates the bonus into the coin label and clears isBonusGet so the restarted GetBonus
    /// polling fetches the next bonus time. The gift popup appears only when BonusData has not
    /// already shown it.
    /// </summary>
    public void AddBonusCoin (Object sender, System.Object args)
    {
        
        CommonBonusPojo bonus = (CommonBonusPojo)args;
        StartCoroutine(AnimateTextSet(bonus));
        isBonusGet = false;
        if (!isGift)
        {
            ShowGetGiftPopup();
        }
        StartCoroutine(GetBonus());
    }

    public void ShowProgress(Object sender, System.Object args)
    {
        LoginOverlay.ShowProgres();
    }

    public void HideProgress(Object sender, System.Object args)
    {
        LoginOverlay.HideProgress();
    }
    /// <summary>
    /// Counts down from the server's current time to the redeem time, moving Now forward by each
    /// frame's deltaTime instead of reading the device clock. Once Now passes end it keeps showing
    /// "Get Bonus" and loops until stopped.
    /// </summary>
    public IEnumerator TimeDemo( DateTime Now,DateTime end)
    {
       
        float Diff = 0;
         TimeSpan span = TimeSpan.FromSeconds(Diff);
        while (true)
        {
          TimeSpan remaining =  end - Now;
            // Only the Hours, Minutes and Seconds parts are formatted. For example, 1 h 5 min 9 s
            // remaining shows as "01:05:09", and whole days are not included in the text.
            string timeText = String.Format("{0:D2}:{1:D2}:{2:D2}" , remaining.Hours, remaining.Minutes, remaining.Seconds);
            if (Now < end)
            {
                isBonus = false;
                BonusTimerText.text = timeText;
                GetBonusImg.gameObject.SetActive(false);
            }
            else
            {
                isBonus = true;
                BonusTimerText.text = "Get Bonus";
                GetBonusImg.gameObject.SetActive(true);
            }
            yield return null;
            double elapsed = Time.deltaTime;
            span = TimeSpan.FromSeconds(elapsed);
            Now = Now.Add(span);
        }
    }

    /// <summary>
    /// Attempts an immediate reconnect, waits one frame, then loops until Photon is ready. While
    /// fully disconnected it retries every 5 seconds; while connected but not ready it checks every
    /// frame. When ready it hides the overlay and the reconnect popup.
    /// </summary>
    public IEnumerator ReconnectPhoton() {
        PhotonNetwork.Reconnect();

        yield return null;
        if (!PhotonNetwork.connectedAndReady) {
            if (PhotonNetwork.connected) {
				// The overlay is shown only when a connection exists but is not ready yet; in the
				// fully disconnected case the reconnect popup from the internet checker covers the
				// wait.
				LoginOverlay.ShowProgres ();
            }
            
            while (true) {
                if (PhotonNetwork.connectedAndReady) {
        			LoginOverlay.HideProgress();
                    ReConnectPopup.Hide();
                    break;
                } else if (!PhotonNetwork.connected) {
                    // Shows a waiting message only when the player left a table for the lobby,
                    // checked through TeenPattiController's flag.
                    if (TeenPattiController.Instance != null && TeenPattiController.Instance.IsClickOnExitToLobby) 
				    {
					    LoginOverlay.ShowProgress("Please Wait...");
				    } 
                    PhotonNetwork.Reconnect();
                    yield return new WaitForSeconds(5f);
                } else {
                    yield return null;
                }
            }
        }
    }


    /// <summary>
    /// Ignored until the countdown or a bonus reply marks the bonus as available.
    /// </summary>
    public void BonusClick() {
        if(isBonus){
            StartCoroutine(RedeemBonusCoroutines());
        }
    }

    /// <summary>
    /// Polls user data every 5 s while connected, until the bonus time arrives and sets isBonusGet. Each
    /// call starts a separate loop.
    /// </summary>
    public IEnumerator GetBonus() {
        while (!isBonusGet) {
            if (PhotonNetwork.connectedAndReady) {
                GameController.Instance.GetUserData();
                yield return new WaitForSeconds(5f);
            }
            // When not ready, the loop only waits a frame, so the polling rate drops back to 5 s
            // once the connection returns.
            yield return null;
        }
    }

    /// <summary>
    /// Requests redemption every 3 seconds while connected, until isBonus turns false. That happens
    /// when new bonus data, through BonusData or GetBonusData, reports a future redeem time.
    /// </summary>
    public IEnumerator RedeemBonusCoroutines() {
        yield return null;
         while (isBonus) {
            if (PhotonNetwork.connected) {
                GameController.Instance.GetRedeemBonus();
                yield return new WaitForSeconds(3f);
            }
            yield return null;
        }
    }

    /// <summary>
    /// Waits until Photon is connected, pauses 3 seconds and ends; it sends no request.
    /// </summary>
    public IEnumerator GetGiftCoroutines()
    {
        bool status = true;
        yield return null;
        while (status)
        {
            if (PhotonNetwork.connected)
            {
                status = false;
                yield return new WaitForSeconds(3f);
            }
            yield return null;
        }
    }



    /// <summary>
    /// Counts the label up in ten frame steps, then shows the exact saved score plus the bonus.
    /// After that, the stored score and hammer are replaced by the server totals. For example, with
    /// a bonus of 100 the step is 10, the loop runs for i = 1, 11, ..., 91, and the label rises by
    /// 100 over ten frames.
    /// </summary>
    public IEnumerator AnimateTextSet(CommonBonusPojo bonus)
    {
        Decimal AddValue = Convert.ToDecimal(bonus.BonusCoins);
        PlayerDataModel playerDataModel = PlayerConfig.GetPlayerData();
        Decimal SavedScore = Convert.ToDecimal(playerDataModel.Score);
        Decimal CurrentValue = Convert.ToDecimal(playerDataModel.Score);
        Decimal Total = CurrentValue;
        Decimal incrementValue = AddValue / 10;
        for (Decimal i = 1; i <= AddValue; i += incrementValue)
        {
            Total += incrementValue;
            UserCoin.text = CommonUtils.getCoinsInWord(Total);
            yield return null;
        }

        Total = SavedScore + AddValue;
        SavedScore = Total;
        UserCoin.text = CommonUtils.getCoinsInWord(Total);
        SoundManager.instance.StartAudioTurnCoinSound();
        // The saved values come from the server's totals, not from the locally added sum shown
        // above.
        playerDataModel.Score = bonus.TotalCoins;
        playerDataModel.Hammer = bonus.TotalHammer;
        PlayerConfig.SavePlayerData(playerDataModel);
    }


    public void ShowBotNotAvailablePopup (Object sender, System.Object args)
    {
        ChoosePopScripts.ShowBotNotAvailablePopup();
    }

    /// <summary>
    /// Shows the first cached redeem offer only when it exists and has a non-empty OfferCoins;
    /// otherwise nothing happens.
    /// </summary>
    public void ShowGetGiftPopup ()
    {
        CommonUserData commonUserData = PlayerConfig.GetCommonUserData();
        if (commonUserData.redeemoffer != null && commonUserData.redeemoffer.Length > 0)
        { 
            GiftPojo gift = commonUserData.redeemoffer[0];
            if (gift != null && !string.IsNullOrEmpty(gift.OfferCoins))
            {
                ChoosePopScripts.ShowGiftPopup(gift);
                SoundManager.instance.StartAudioChipCollectSound();
            }
        }
    }

    public void ShowGiftPopup (Object sender, System.Object args)
    {
        GiftPojo gift = (GiftPojo)args;
        ChoosePopScripts.ShowGiftPopup(gift);
        SoundManager.instance.StartAudioChipCollectSound();
    }

    /// <summary>
    /// Once Photon is ready, resends the stored purchase plan and receipt. After one send
    /// isReverify ends the loop. While PlanId is empty it keeps checking every 2 seconds.
    /// </summary>
    public IEnumerator ReVerifyAppPurchage()
    {
        yield return null;
        while (!isReverify)
        {
            if (PhotonNetwork.connectedAndReady)
            {
                IAPDataPojo ReverifyData = PlayerConfig.GetIAPData();
                if (!string.IsNullOrEmpty(ReverifyData.PlanId))
                {
                    GameController.Instance.SendBuyPlane(ReverifyData.PlanId, ReverifyData.ReceptDetail);
                    isReverify = true;
                }
                yield return new WaitForSeconds(2f);
            }
            yield return null;
        }
    }

    /// <summary>
    /// Handles ExitToSeen by clearing the cached player config and going back to the login scene.
    /// </summary>
    public void ShowMessagePopupIap(Object sender, System.Object args)
    {
        PlayerConfig.Clear();
        SceneManager.LoadScene ("login_scene");

    }

    public void SendBeforPurchageData (Object sender, System.Object args)
    {
        isBeforPurchage = true;
        string planId = (string)args;
        if (!string.IsNullOrEmpty(planId))
        {
            // A plan chosen before purchase is sent with an empty receipt; an empty plan id sends
            // nothing.
            GameController.Instance.SendBuyPlane(planId,string.Empty);
        }
       
    }

    /// <summary>
    /// Requests the avatar change and shows progress; UpdateUserProfileImage hides it when the
    /// confirmation arrives.
    /// </summary>
    public void UpdateAvtarImage (Object sender, System.Object args)
    {
        AvtarPojo avatar = (AvtarPojo)args;
        GameController.Instance.UpdateUserImage(avatar.Image);
		LoginOverlay.ShowProgres ();
    }

    /// <summary>
    /// Applies a confirmed avatar: closes the picker, saves the image URL in player data and loads
    /// it into the profile image.
    /// </summary>
    public void UpdateUserProfileImage (Object sender, System.Object args)
    {
	    
	    ChoosePopScripts.hideAvtarPopup();
        AvtarPojo avatar = (AvtarPojo)args;
        PlayerDataModel playerDataModel = PlayerConfig.GetPlayerData();
        playerDataModel.ProfilePicUrl = avatar.Image;
        PlayerConfig.SavePlayerData(playerDataModel);
        StartCoroutine(CommonUtils.SetImageFromURL(this, avatar.Image, UserImage));
		LoginOverlay.HideProgress ();
    }

    /// <summary>
    /// Same decision as GetBonusData, but it reads the first cached bonustime entry instead of a
    /// notification argument. It also sets isGift and shows the gift popup when the bonus is not
    /// yet due, which keeps AddBonusCoin from showing that popup again.
    /// </summary>
    public void BonusData()
    {
		CommonUserData commonUserData = PlayerConfig.GetCommonUserData();
		isBonusGet = true;
		BonusData getbonusDataPojo =  commonUserData.bonustime[0];
		DateTime dataCurrentDate = DateTime.Parse(getbonusDataPojo.CurrentDate);
		DateTime dataUpComingRedeemOn = DateTime.Parse(getbonusDataPojo.UpComingRedeemOn);
		if (dataCurrentDate < dataUpComingRedeemOn)
		{
			isBonus = false;
			TimeSpan span = dataUpComingRedeemOn.Subtract(dataCurrentDate);
			GetBonusImg.gameObject.SetActive(false);
			if (TimeDemoCoroutine != null) {
				StopCoroutine(TimeDemoCoroutine);
			}
			TimeDemoCoroutine = StartCoroutine(TimeDemo(dataCurrentDate, dataUpComingRedeemOn));
			isGift = false;
			isGift = true;
			ShowGetGiftPopup();

		}
		else
		{
			isBonus = true;
			BonusTimerText.text = "Get Bonus";
			GetBonusImg.gameObject.SetActive(true);
			GameController.Instance.GetRedeemBonus();
		}
		BonusOverlay.HideProgress();
    }

    /// <summary>
    /// Processes fresh user data from the cache. It handles forced deactivation or logout, updates
    /// the casino button, name and online counts, and enables table entry through IsEnable. It then
    /// resumes any unfinished game, saves the score fields, shows block and coin-limit popups, and
    /// starts the bonus timer. Score, OnlinePlayer and TableInfo must each have a first entry.
    /// </summary>
    public void ScoreUpdate(Object sender, System.Object args)
    {

        CommonUserData ScorePointsData = PlayerConfig.GetCommonUserData();

        String IsOpenCasino = ScorePointsData.Score[0].IsOpenCasino;
        String IsPrivateCasino = ScorePointsData.Score[0].IsPrivateCasino;
        String isForcefullyLogout = ScorePointsData.Score[0].ForcefullyLogout;
        String IsActive = ScorePointsData.Score[0].IsActive;

        // A deactivated account (IsActive "0") and a forced logout (ForcefullyLogout "1") both log
        // the player out and set a separate static flag; the method still continues with the rest
        // of its updates.
        if (IsActive == "0")
        {
            Debug.Log("PLAYER DEACTIVATED FROM ADMIN PANEL [Value of IsActive is 1]");
            PlayerDataModel playerDataModel = PlayerConfig.GetPlayerData();
            GameController.Instance.UserLogout(playerDataModel.PlayerId);
            GameController.ForcefullyDeactivated = true;
        }

        if (isForcefullyLogout == "1")
        {
            Debug.Log("LOGGED OUT FROM ADMIN PANEL [Value of ForcefullyLogout is 1]");
            PlayerDataModel playerDataModel = PlayerConfig.GetPlayerData();
            GameController.Instance.UserLogout(playerDataModel.PlayerId);
            GameController.ForcefullyLoggedout = true;
        }

	    UserName.text = ScorePointsData.Score[0].UserName;
	    UserInfo UserInfoPojo  = PlayerConfig.GetFullEntertainmentCommonData();
	    TableModel[] tableModels = UserInfoPojo.TableInfo;
	    String LobbyName = tableModels[0].LobbyName;
	    
	    
	    // Only the open casino button follows live data here; the private table button keeps the
	    // state InitViews gave it.
	    if(IsOpenCasino == "1")
	    {
		    if (FullEntertainmentOpenCasino.IsInteractable() == false)
		    {
			    FullEntertainmentOpenCasino.interactable = true;
		    }
	    }

	    else if(IsOpenCasino == "0")
	    {
		    if (FullEntertainmentOpenCasino.IsInteractable() == true)
		    {
			    FullEntertainmentOpenCasino.interactable = false;
		    }
	    }


	    CommonUserData data1 = PlayerConfig.GetCommonUserData();
	    OnlinePlayer OnlinePlayersPojo = data1.OnlinePlayer[0];
	    String openCasinoActivePlayers = OnlinePlayersPojo.OpenCasino;
	    String privateCasinoActivePlayers = OnlinePlayersPojo.PrivateCasino;
	    TextOnlinePlayersOpenCasino.text = openCasinoActivePlayers;
	    TextOnlinePlayersPrivateCasino.text = privateCasinoActivePlayers;
	    // From here on the casino buttons run their entry checks instead of ignoring clicks.
	    IsEnable = true;
		LoginOverlay.HideProgress();

		// ## Check for isPlayingExists Game ##
		CommonUserData commonUserData = PlayerConfig.GetCommonUserData();
		// An unfinished game is resumed by posting IS_PLAYING_EXISTS_GAME; this scene's own
		// observer, SetupExistsPlayingGameMode, picks it up and loads the gameplay scene.
		if (commonUserData.ExistsPlayingGameInfo != null && commonUserData.ExistsPlayingGameInfo.Length > 0) {
			ExistsPlayingGameInfo existsPlayingGameInfo = commonUserData.ExistsPlayingGameInfo [0];
			Debug.Log ("<----------------IS Playing Exists Game------------------>");
			if (existsPlayingGameInfo != null) {
				LoginOverlay.ShowProgress ("Please Wait Your Previous Playing Game is Loading...");
				NotificationExtensions.PostNotification (this, IS_PLAYING_EXISTS_GAME, existsPlayingGameInfo);
			}
		}

		GetScorePojo getScorePojo = commonUserData.Score[0];
        PlayerDataModel playerDataModel1 = PlayerConfig.GetPlayerData();
        playerDataModel1.Score = getScorePojo.Points;
        playerDataModel1.Hammer = getScorePojo.Hammer;
        playerDataModel1.UserName = getScorePojo.Name;
        playerDataModel1.PlayerId = getScorePojo.PlayerId;
        playerDataModel1.TableCoin = getScorePojo.TableCoin;
        playerDataModel1.CoinLength = getScorePojo.CoinLength;
        PlayerConfig.SavePlayerData(playerDataModel1);
        SetUserProfileData();

        // The string form of IsActive is checked separately: "false" in any letter case shows the
        // block popup with the server's status message.
        if (!string.IsNullOrEmpty(getScorePojo.IsActive) && getScorePojo.IsActive.ToLower().Equals("false"))
        {
            Debug.Log("LIGHTINGGGGGGGGGGGGGGGGGGGGGGGGGGGGGGGGGGG----------------1");
            LoginOverlay.HideProgress();
            ChoosePopScripts.ShowBlockPopup(getScorePojo.StatusMessage);
        }


        if (!string.IsNullOrEmpty(getScorePojo.IsSessionKey) && getScorePojo.IsSessionKey.Equals("0"))
        {
            Debug.Log("LIGHTINGGGGGGGGGGGGGGGGGGGGGGGGGGGGGGGGGGGG--------------2");
            ChoosePopScripts.ShowBlockPopup(getScorePojo.SessionError);
        }

        CommonUserDataPojo commonData = PlayerConfig.GetCommonData();
        SignUpBenefit[] signUpBenefits = commonData.signupbenefit;
        // Compares the digit count of the points with MaxCoinLength minus 2. For example, with
        // MaxCoinLength 9, points with 8 or more digits ("10000000") qualify. The popup then shows
        // when no time is stored or the stored one is over 5 hours old, and the current time is
        // saved.
        if (getScorePojo.Points.Length > Convert.ToInt64(signUpBenefits[0].MaxCoinLength) - 2)
        {
	        DateTime limitTime = Convert.ToDateTime(string.IsNullOrEmpty(PlayerConfig.GetLimitTime()) ? DateTime.Now.ToString() : PlayerConfig.GetLimitTime());
	        if (string.IsNullOrEmpty(PlayerConfig.GetLimitTime()) || (DateTime.Now > limitTime.AddHours(5)))
            {
	            ChoosePopScripts.ShowCoinLimitPopup();
	            PlayerConfig.SaveLimitTime(DateTime.Now.ToString());
            }
        }

        // The user data carries the bonus time: BonusData shows the timer (or redeems a due bonus)
        // and ends the polling.
        if (!isBonusGet) BonusData();
    }

    public void GetVideoBonus(Object sender, System.Object args)
    {
    }

    public void LoadNextAfterSelect(Object sender, System.Object args)
    {
        LoadNextScene();
    }

	/// <summary>
	/// Saves the unfinished game's info, marks resume mode and maps its game type name to the
	/// matching GameType and GAME_VARIATION. An unrecognised name keeps the previous game type but
	/// still loads the gameplay scene.
	/// </summary>
	private void SetupExistsPlayingGameMode(Object sender, System.Object args) {
        Debug.Log("SetupExistsPlayingGameMode::::::Data:::" + args);
		// A direct cast: a non-ExistsPlayingGameInfo argument throws here, while null reaches the
		// log branch below.
		ExistsPlayingGameInfo existsPlayingGameInfo = (ExistsPlayingGameInfo)args;
		if (existsPlayingGameInfo != null) {
			GameController.IsPlayingExists = true;
			PlayerConfig.SaveExistsPlayingGameInfo (existsPlayingGameInfo);
			if ("Simple".Equals (existsPlayingGameInfo.GameType)
			    || "PlayNow".Equals (existsPlayingGameInfo.GameType)) {
				GameController.Instance.SetGameType (GameType.NORMAL_TABLE);
				PlayerPrefs.SetString ("GAME_VARIATION", "PlayNow");

			} else if ("Hukum".Equals (existsPlayingGameInfo.GameType)) {
				GameController.Instance.SetGameType (GameType.HUKUM);
				PlayerPrefs.SetString ("GAME_VARIATION", "Hukum");
			} else if ("Joker".Equals (existsPlayingGameInfo.GameType)) {
				GameController.Instance.SetGameType (GameType.JOKER_TABLE);
				PlayerPrefs.SetString ("GAME_VARIATION", "Joker");
			} else if ("Muflis".Equals (existsPlayingGameInfo.GameType)) {
				GameController.Instance.SetGameType (GameType.MUFLIS_TABLE);
				PlayerPrefs.SetString ("GAME_VARIATION", "Muflis");
			}

			LoadNextScene ();
		} else {
			Debug.Log("Please Verify Exists Game Table Info! Table Info is Null.....");
		}

	
	}
}

/*
 * Drives the login screen. On enable it asks the Photon manager to connect and subscribes four
 * notification handlers. On start it shows any pending forced-logout message, wires the dialog
 * buttons and polls for common data until a signup benefit arrives. A login click checks both
 * fields, stores them in PlayerPrefs, shows the overlay and calls GuestLogin with "1" or "0" from
 * the remember toggle. Success loads the next scene, while each failure handler hides the overlay
 * and raises a static counter that opens a captcha from the fourth failure on.
 */
using UnityEngine;
using System.Collections;
using JsonData;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

namespace AssemblyCSharp
{
	public class LoginSceneScript : BaseScene {

		/// <summary>
		/// Set in Awake to the most recently awoken instance, giving other code static access to
		/// this scene.
		/// </summary>
		public static LoginSceneScript Instance;

		[Header("DialogUserDeactivated")]
		public GameObject DialogUserDeactivated;
		public Text TextDialogUserDeactivated;
		public Button ButtonOkDialogUserDeactivated;

		[Space]

		[Header("DialogGameExit")]
		public GameObject DialogGameExit;
		public Button ButtonNo;
		public Button ButtonYes;

		[Space]
		[Header("Captcha Dialog")]
		public GameObject captchaDialog;
		public Button btnSubmitCaptcha;
		public Text textCaptcha;
		public InputField ifCaptcha;
		public Button btnRefreshCaptcha;
		public Text textErrorMsg;

		[Space]
		[Header("Validation Dialog")]
		public GameObject validationDialog;
		public Text textValidation;
		public Button buttonCloseValidationDialog;

		[Space]
		[Header("Rememberme Panel")]
		public Toggle ToggleRemember;

		[Space]
		[Header("Login Error Panel")]
		public GameObject LoginErrorPopup;
		public GameObject LoginErrorTableDeleted;
		public Text TextError;
		public Button OkButton;
		public Text TextTableDelete;

		[Space]
		[Header("User Login")]
		public InputField UsernameInputField;
		public InputField PasswordInputField;
		public Button UserLoginButton;

		public Button GuestLoginButton;
		public Button FacebookLoginButton;
		public LoginOverlay OverlayInstance;

		public FBController FBController;
		public Text BenefitText;
		public Text MessageText;
		public bool isDefaultData = false;

		public const string SignUpBenefit= "SignUpBenefit";
		public const string GetChatMessage= "GetChatMessage";
		public const string Alreadylogin = "Alreadylogin";
		public const string LoginMessage = "LoginMessage";
		public const string TableDeleted = "TableDeleted";
		/// <summary>
		/// Static, so the count outlives this scene instance; in this file it is cleared only when
		/// the captcha is solved.
		/// </summary>
		public static int failedLoginAttempt = 0;

		/// <summary>
		/// Assigned in Start; ConnectServer dereferences it, so that coroutine must not run before
		/// Start.
		/// </summary>
		private IGameController GameControllerInstance;
		/// <summary>
		/// Kept so CheckForConnection can stop a running reconnect before starting another, leaving
		/// at most one active.
		/// </summary>
		private Coroutine ReconnectCoroutine;



		/// <summary>
		/// Retries every three seconds until Photon reports connected and ready; an exception from
		/// one attempt is logged and the loop carries on.
		/// </summary>
		public IEnumerator ConnectServer(){
			while (!PhotonNetwork.connectedAndReady) {
				try{
					GameControllerInstance.ConnectToServer ();
				}catch(System.Exception e){
					Debug.Log(e);
				}
				yield return new WaitForSeconds (3);
			}
		}

		void Awake(){
			Instance = this;
			// Created here with new, so any value assigned in the inspector is replaced.
			FBController = new FBController();
			FBController.init();
		}

		void OnEnable () {
			PhotonManager.Instance.Connect2Server();
			// Each observer added here has a matching removal in OnDisable, so the handlers stop
			// firing while the scene is disabled.
			this.AddObserver(GetSignupBenefit, SignUpBenefit);
			this.AddObserver (UserAlreadyLogin,Alreadylogin);
			this.AddObserver (UserLoginMessage, LoginMessage);
			this.AddObserver (UserDeletedFromTable, TableDeleted);
		}

		void OnDisable () {
			this.RemoveObserver(GetSignupBenefit, SignUpBenefit);
			this.RemoveObserver(UserAlreadyLogin,Alreadylogin);
			this.RemoveObserver (UserLoginMessage, LoginMessage);
			this.RemoveObserver (UserDeletedFromTable, TableDeleted);
		}

		void Update () {
			// GetKey is true on every frame the key is held, and re-activating an already active
			// dialog has no further effect.
			if (Input.GetKey (KeyCode.Escape)) {
				DialogGameExit.SetActive (true);
			}
		}

		public void enableCaptcha(){
			captchaDialog.SetActive(true);
			// Every call draws a fresh six-character key and clears the old error, which is why
			// the refresh button simply calls this again.
			textCaptcha.text = KeyGenerator.GetUniqueKey (6);
			textErrorMsg.text = string.Empty;
		}

		public void validateCaptcha(){
			string enterText = ifCaptcha.text;
			// Case-sensitive match; on success the counter returns to zero, so the captcha next
			// appears only after four more failures.
			if (string.Compare (textCaptcha.text, enterText) == 0) {
				captchaDialog.SetActive (false);
				failedLoginAttempt = 0;
			} else {
				textErrorMsg.text = "Incorrect Captcha";
			}
		}

		void Start () {
			// The three flags share one dialog and each wipes PlayerPrefs, including the saved
			// credentials and remember status; if more than one is set, the last message written
			// is shown.
			if (GameController.ForcefullyDeactivated) {
				DialogUserDeactivated.SetActive (true);
				TextDialogUserDeactivated.text = "Your account has been deactivated. Kindly contact Support";
				GameController.ForcefullyDeactivated = false;
				PlayerPrefs.DeleteAll();
			}
			if (GameController.ForcefullyLoggedout) {
				DialogUserDeactivated.SetActive (true);
				TextDialogUserDeactivated.text = "Your have been logged out. Kindly contact Support";
				GameController.ForcefullyLoggedout = false;
				PlayerPrefs.DeleteAll();
			}

			if (GameController.UserKicked) {
				Debug.Log ("KICK KICK KICK");
				DialogUserDeactivated.SetActive (true);
				TextDialogUserDeactivated.text = "Another user logged in with same id !";
				GameController.UserKicked = false;
				PlayerPrefs.DeleteAll();
			}

			// Only the deactivated and logged-out flags are cleared here; UserKicked is already
			// cleared when its message is shown.
			ButtonOkDialogUserDeactivated.onClick.AddListener(() => {
				DialogUserDeactivated.SetActive(false);
				GameController.ForcefullyDeactivated = false;
				GameController.ForcefullyLoggedout = false;
			});	

			ButtonYes.onClick.AddListener(() => {
				Application.Quit();
			});

			ButtonNo.onClick.AddListener(() => {
				DialogGameExit.SetActive(false);
			});

			btnRefreshCaptcha.onClick.AddListener (() => {
				enableCaptcha();
			});

			btnSubmitCaptcha.onClick.AddListener (() => {
				validateCaptcha();
			});

			buttonCloseValidationDialog.onClick.AddListener (() => {
				validationDialog.SetActive(false);
			});

			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			MessageText.text = string.Empty;
			// Stored here because ConnectServer relies on this field rather than on
			// GameController.Instance.
			GameControllerInstance = GameController.Instance;
			GameControllerInstance.AttachScene(this);
			StartCoroutine(GetBonus());

			UserLoginButton.onClick.AddListener(() => {
				// Only empty strings are rejected; whitespace-only input passes on to the login
				// request.
				if(UsernameInputField.text == string.Empty)
				{
					showDialog("Please enter username");
				}
				else if(PasswordInputField.text == string.Empty)
				{
					showDialog("Please enter password");
				}
				else
				{
					PlayerPrefs.SetString ("FE_USERNAME", UsernameInputField.text);
					PlayerPrefs.SetString ("FE_PASSWORD", PasswordInputField.text);
					SoundManager.instance.StartAudioClickSound ();
					OverlayInstance.ShowProgres ();
					// The remember toggle is sent as "1" when on and "0" when off.
					if (ToggleRemember.isOn) {
						GameControllerInstance.GuestLogin ("1");
					} else {
						GameControllerInstance.GuestLogin ("0");
					}
				}
			});

			ToggleRemember.onValueChanged.AddListener ((bool value) => {
				// Reads isOn instead of the passed value; both hold the same state, which is
				// stored as "remember" or "forget".
				if (ToggleRemember.isOn) {
					PlayerPrefs.SetString ("LOGIN_STATUS", "remember");
				} else {
					PlayerPrefs.SetString ("LOGIN_STATUS", "forget");
				}
			});

		}

		void OnApplicationPause (bool IsPause) {
			// Only on resume (IsPause false) is a reconnect started; pausing does nothing.
			if (!IsPause) {
				CheckForConnection();
			}
		}
		void CheckForConnection(){
			if (ReconnectCoroutine != null) {
				StopCoroutine(ReconnectCoroutine);
			}
			ReconnectCoroutine = StartCoroutine(ReconnectPhoton());
		}

		/// <summary>
		/// The first yield defers work by one frame. The coroutine then tries Reconnect every ten
		/// seconds until ready, hides the overlay and requests common data again.
		/// </summary>
		public IEnumerator ReconnectPhoton () {
			yield return null;
			OverlayInstance.ShowProgress("Reconnecting to server....");
			while (!PhotonNetwork.connectedAndReady) {
				PhotonNetwork.Reconnect();
				yield return new WaitForSeconds (10);
			}
			OverlayInstance.HideProgress();
			GameController.Instance.GetCommonData ();
		}

		public override void ServerConnected(){
		}

		public override void ServerDisconnected(){
			CheckForConnection();
		}

		public override void LoginSuccessfully(){
			OverlayInstance.HideProgress ();
			SceneManager.LoadScene("choose_scene");
		}

		public void GetSignupBenefit(object sender, object args){
			// Setting this flag ends the GetBonus polling loop.
			isDefaultData = true;
			SetDefaultData ();
		}

		public void SetDefaultData(){
			JsonUtils.CommonUserDataPojo commonData = PlayerConfig.GetCommonData();
			// Needs at least one entry; only the first entry's FacebookPoint is shown.
			JsonUtils.SignUpBenefit[] signUpBenefits = commonData.signupbenefit;
			string benefitString = "Get " + CommonUtils.FormatScore(signUpBenefits[0].FacebookPoint) + " Chips reward";
			BenefitText.text = benefitString;
		}

		/// <summary>
		/// While connected it requests common data every five seconds; while disconnected it
		/// re-checks each frame. It stops once GetSignupBenefit sets isDefaultData.
		/// </summary>
		public IEnumerator GetBonus(){
			yield return null;
			while (!isDefaultData) {
				if (PhotonNetwork.connectedAndReady) {
					GameController.Instance.GetCommonData ();
					yield return new WaitForSeconds (5);
				}
				yield return null;
			}
		}

		public void UserAlreadyLogin(object sender, object args){
			OverlayInstance.HideProgress ();
			// The cast requires args to be a UserPojo; the logout text is shown only when
			// AlreadyPlaying is set.
			JsonUtils.UserPojo result = (JsonUtils.UserPojo)args;
			if (result.AlreadyPlaying) {
				MessageText.text = result.LogoutMsg;
			}
			// Example: a counter at 3 becomes 4, which is greater than 3, so the captcha opens on
			// the fourth failure.
			failedLoginAttempt = failedLoginAttempt + 1;
			if (failedLoginAttempt > 3) {
				enableCaptcha ();
			}
		}

		public void UserLoginMessage(object sender, object args){
			OverlayInstance.HideProgress ();
			showDialog (args.ToString ());
			// Same counting as UserAlreadyLogin: the fourth failure opens the captcha.
			failedLoginAttempt = failedLoginAttempt + 1;
			if (failedLoginAttempt > 3) {
				enableCaptcha ();
			}
		}

		public void UserDeletedFromTable(object sender, object args){
			OverlayInstance.HideProgress ();
			showDialog ("You are currently inactive. Please contact support !");
			// Counts toward the captcha exactly like the other failure handlers.
			failedLoginAttempt = failedLoginAttempt + 1;
			if (failedLoginAttempt > 3) {
				enableCaptcha ();
			}
		}

		public void showDialog(string message){
			validationDialog.SetActive (true);
			textValidation.text = message;
		}

	}
}

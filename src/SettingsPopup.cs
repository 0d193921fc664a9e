/*
 * Drives a settings panel in which four toggles (sound, vibration, notification, hand strength)
 * flip a stored 0/1 value through PlayerConfig and swap the button's sprite and tag to match.
 * CheckDefault paints the same sprites from the stored values when the panel starts. The other
 * buttons hide this panel and post notifications for the about or support popups, open external
 * pages, or call GameController's logout with the player ID read in Start. Awake creates and
 * initializes the FBController instance before Start wires any button.
 */
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;
public class SettingsPopup : MonoBehaviour {

	public Button Logout;
	public Button btnNotification;
	public Button btnHandstrength;
	public Button btnClose;
	public Button btnFacebookSignIn;
	public Button btnAboutUs;
	public Button btnRateus;
	public Button btnSupport;
	public Button btnSound;
	public Button btnVibrate;
	public Button btnTC;
	public Text PlayerId;
	public FBController FBController;

	IGameController GameControllerInstance;
	public void ShowSettingPopup(){
		this.gameObject.SetActive (true);
	}
	/// <summary>
	/// Replaces any FBController assigned in the Inspector with a new instance and calls init on
	/// it; Awake runs before Start, so this happens before any button is wired.
	/// </summary>
	private void Awake() {

		FBController = new FBController ();
		FBController.init ();

	}

	/// <summary>
	/// Deactivates the panel first and then posts HideMainOverlay; the about and support paths
	/// below hide the panel without posting this.
	/// </summary>
	public void HideSettingPopup(){
		this.gameObject.SetActive (false);
		this.PostNotification ("HideMainOverlay");
	}

	// Use this for initialization
	void Start () {


		btnClose.onClick.AddListener (delegate { 
			HideSettingPopup();
		}
		);

		btnAboutUs.onClick.AddListener (ShowAnoutPopup);
		btnSupport.onClick.AddListener (ShowSupportPopup);

		btnTC.onClick.AddListener (delegate { 

			Application.OpenURL("http://www.cardtable.example/privacyPolicy");

		});


		// CheckDefault must run before any click so the toggle sprites and tags show the stored
		// values rather than the scene's defaults.
		CheckDefault ();

		PlayerDataModel PlayerData = PlayerConfig.GetPlayerData();
		// PlayerData is read once here; the logout delegate captures this same object, so it uses
		// whatever PlayerId that object holds at click time rather than a fresh PlayerConfig read.
		PlayerId.text = "Player ID = "+ PlayerData.PlayerId;


		// The try covers only registering the listener; UserLogout runs later, when the button is
		// clicked, outside this catch.
		try {

		Logout.onClick.AddListener (delegate {
				
				GameController.Instance.UserLogout (PlayerData.PlayerId);
		});

		}catch(System.Exception){
			Debug.Log ("Logout functionality not available while playing the game !");
		}


		btnSound.onClick.AddListener (delegate { 

			// The click sound is played before the stored value changes.
			SoundManager.instance.StartAudioClickSound();

			// Every toggle follows one pattern: a stored 1 becomes 0 and shows notification1 with
			// tag "1", and anything else becomes 1 and shows notification2 with tag "0". For
			// example, stored 1 then a click saves 0 and shows notification1, which is what
			// CheckDefault shows for 0.
			int isEnable = PlayerConfig.GetSoundData();
			if (isEnable==1) {
				Texture2D texSound = Resources.Load ("notification1") as Texture2D;

				// The new sprite reuses the current sprite's texture rect and pivot, so the loaded
				// texture is cut to the same area as the old one.
				Sprite convertedGraphic = Sprite.Create (texSound, btnSound.image.sprite.textureRect, btnSound.image.sprite.pivot); 
				btnSound.image.sprite = convertedGraphic;
				btnSound.tag = "1";
				PlayerConfig.SaveSoundData (0); 

			} else {
				Texture2D texSound = Resources.Load ("notification2") as Texture2D;
				Sprite convertedGraphic = Sprite.Create (texSound, btnSound.image.sprite.textureRect, btnSound.image.sprite.pivot); 
				btnSound.image.sprite = convertedGraphic;
				btnSound.tag = "0";
				PlayerConfig.SaveSoundData (1); 
				// Turning sound back on plays a second click after saving 1.
				SoundManager.instance.StartAudioClickSound(); 
			}

		}
		);

		btnVibrate.onClick.AddListener (delegate {
			SoundManager.instance.StartAudioClickSound();


		int isEnable = PlayerConfig.GetVibrationData();
		if (isEnable==1) {
				Texture2D texSound = Resources.Load ("notification1") as Texture2D;
				Sprite convertedGraphic = Sprite.Create (texSound, btnVibrate.image.sprite.textureRect, btnVibrate.image.sprite.pivot); 
				btnVibrate.image.sprite = convertedGraphic;
				btnVibrate.tag = "1";
				PlayerConfig.SaveVibrationData (0); 
		} else {
				Texture2D texSound = Resources.Load ("notification2") as Texture2D;
				Sprite convertedGraphic = Sprite.Create (texSound, btnVibrate.image.sprite.textureRect, btnVibrate.image.sprite.pivot); 
				btnVibrate.image.sprite = convertedGraphic;
				btnVibrate.tag = "0";
				PlayerConfig.SaveVibrationData (1); 
				// Turning vibration on saves 1 and then vibrates once; turning it off does not
				// vibrate.
				SoundManager.instance.vibrate();
			}

		});



		// The notification and hand-strength toggles play no click sound, unlike the sound and
		// vibration toggles.
		btnNotification.onClick.AddListener (delegate {

		int isEnable = PlayerConfig.GetNotificationData();
		if (isEnable==1) {
				Texture2D texSound = Resources.Load ("notification1") as Texture2D;
				Sprite convertedGraphic = Sprite.Create (texSound, btnNotification.image.sprite.textureRect, btnNotification.image.sprite.pivot); 
				btnNotification.image.sprite = convertedGraphic;
				 btnNotification.tag = "1";
				PlayerConfig.SaveNotificationData (0); 
		} else {
				Texture2D texSound = Resources.Load ("notification2") as Texture2D;
				Sprite convertedGraphic = Sprite.Create (texSound, btnNotification.image.sprite.textureRect, btnNotification.image.sprite.pivot); 
				btnNotification.image.sprite = convertedGraphic;
				 btnNotification.tag = "0";
				PlayerConfig.SaveNotificationData (1); 
			}


		});

		btnHandstrength.onClick.AddListener (delegate {
		int isEnable = PlayerConfig.GetHandstrengthData();
		if (isEnable==1) {
				Texture2D texSound = Resources.Load ("notification1") as Texture2D;
				Sprite convertedGraphic = Sprite.Create (texSound, btnHandstrength.image.sprite.textureRect, btnHandstrength.image.sprite.pivot); 
				btnHandstrength.image.sprite = convertedGraphic;
				 btnHandstrength.tag = "1";
				PlayerConfig.SaveHandstrengthData (0); 
		} else {
				Texture2D texSound = Resources.Load ("notification2") as Texture2D;
				Sprite convertedGraphic = Sprite.Create (texSound, btnHandstrength.image.sprite.textureRect, btnHandstrength.image.sprite.pivot); 
				btnHandstrength.image.sprite = convertedGraphic;
				 btnHandstrength.tag = "0";
				PlayerConfig.SaveHandstrengthData (1); 
			}



		});





		btnRateus.onClick.AddListener (delegate { 

			// Only Android and iPhone open a store page; on any other platform this button does
			// nothing.
			if (Application.platform == RuntimePlatform.Android) {

				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cardtable");

			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer) {


				Application.OpenURL("https://itunes.apple.com/us/app/cardtable/id0000000000?ls=1&mt=8");
			}

		});

	}

	/// <summary>
	/// Plays the click sound, hides this panel without posting HideMainOverlay, then posts the
	/// notification for the about popup.
	/// </summary>
	void ShowAnoutPopup(){
		SoundManager.instance.StartAudioClickSound();
		this.gameObject.SetActive (false);
		this.PostNotification ("ShowAboutUsPopup");
	}
	/// <summary>
	/// Same as ShowAnoutPopup but with no click sound, and it posts ShowSupportUsPopup instead.
	/// </summary>
	void ShowSupportPopup(){
		this.gameObject.SetActive (false);
		this.PostNotification ("ShowSupportUsPopup");
	}



	/// <summary>
	/// Sets each toggle's sprite and tag from its stored value without saving anything: a value
	/// other than 1 gets notification1 and tag "1", and exactly 1 gets notification2 and tag "0",
	/// mirroring the state a click handler leaves behind. It reads each button's current sprite for
	/// the rect and pivot, so every toggle button must already have a sprite.
	/// </summary>
	public void CheckDefault(){
		int isSoundEnable = PlayerConfig.GetSoundData();
		if (isSoundEnable!=1) {
			Texture2D texSound = Resources.Load ("notification1") as Texture2D;

			Sprite convertedGraphic = Sprite.Create (texSound, btnSound.image.sprite.textureRect, btnSound.image.sprite.pivot); 
			btnSound.image.sprite = convertedGraphic;
			btnSound.tag = "1";

		} else {
			Texture2D texSound = Resources.Load ("notification2") as Texture2D;
			Sprite convertedGraphic = Sprite.Create (texSound, btnSound.image.sprite.textureRect, btnSound.image.sprite.pivot); 
			btnSound.image.sprite = convertedGraphic;
			btnSound.tag = "0";

		}

		int isVibrateEnable = PlayerConfig.GetVibrationData();
		if (isVibrateEnable!=1) {
			Texture2D texSound = Resources.Load ("notification1") as Texture2D;
			Sprite convertedGraphic = Sprite.Create (texSound, btnVibrate.image.sprite.textureRect, btnVibrate.image.sprite.pivot); 
			btnVibrate.image.sprite = convertedGraphic;
			btnVibrate.tag = "1";

		} else {
			Texture2D texSound = Resources.Load ("notification2") as Texture2D;
			Sprite convertedGraphic = Sprite.Create (texSound, btnVibrate.image.sprite.textureRect, btnVibrate.image.sprite.pivot); 
			btnVibrate.image.sprite = convertedGraphic;
			btnVibrate.tag = "0";

		}

		int value = PlayerConfig.GetNotificationData();
		if (value!=1) {
			Texture2D texSound = Resources.Load ("notification1") as Texture2D;
			Sprite convertedGraphic = Sprite.Create (texSound, btnNotification.image.sprite.textureRect, btnNotification.image.sprite.pivot); 
			btnNotification.image.sprite = convertedGraphic;
			btnNotification.tag = "1";

		} else {
			Texture2D texSound = Resources.Load ("notification2") as Texture2D;
			Sprite convertedGraphic = Sprite.Create (texSound, btnNotification.image.sprite.textureRect, btnNotification.image.sprite.pivot); 
			btnNotification.image.sprite = convertedGraphic;
			btnNotification.tag = "0";

		}


		int valueHandStrength = PlayerConfig.GetHandstrengthData();
		if (valueHandStrength!=1) {
			Texture2D texSound = Resources.Load ("notification1") as Texture2D;
			Sprite convertedGraphic = Sprite.Create (texSound, btnHandstrength.image.sprite.textureRect, btnHandstrength.image.sprite.pivot); 
			btnHandstrength.image.sprite = convertedGraphic;
			btnHandstrength.tag = "1";

		} else {
			Texture2D texSound = Resources.Load ("notification2") as Texture2D;
			Sprite convertedGraphic = Sprite.Create (texSound, btnHandstrength.image.sprite.textureRect, btnHandstrength.image.sprite.pivot); 
			btnHandstrength.image.sprite = convertedGraphic;
			btnHandstrength.tag = "0";

		}

	}



}

/*
 * Drives one player's seat at a card table. It holds that seat's game state (chips, cards, dealer
 * flag, blind or seen mode, player type) and shows it through UI objects wired in the Inspector.
 * State arrives through SetData, SetCards and SetFinalCards, through RestorePlayer from a server
 * user record, or through DeSerializePlayer from a record built by SerlializePlayer, and each of
 * these writes both the fields and the visible labels. The animations are coroutines the caller
 * runs with StartCoroutine. Start must run before the show-card delegates fire, because it
 * registers them and caches the background rotation that ResetBackgroundImage restores.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

namespace AssemblyCSharp
{
	public class PlayerController : MonoBehaviour
	{

		/// <summary>
		/// Notification name that RunWaveAnim posts once the turn timer has fully elapsed.
		/// </summary>
		public const string WAVE_ANIM_END = "PlayerController.WaveAnimEnd";
		public const string CARD_SEE = "PlayerController.CardSee";
		/// <summary>
		/// Values stored in ChaalType: SeeCard and RestorePlayer switch it to CHAAL, and
		/// RestoreView shows the seen marker only when it equals CHAAL.
		/// </summary>
		public const int BLIND = 0;
		public const int CHAAL = 1;
		public const int ME = 0;

		/// <summary>
		/// Stays -1 until RestorePlayer or DeSerializePlayer assigns an actor number.
		/// </summary>
		[HideInInspector]
		public int PhotonID = -1;

		/// <summary>
		/// Net whole-unit chip count shown in PlayerScore; SetData and RestorePlayer store the
		/// score minus the difference with the fractional part dropped.
		/// </summary>
		[HideInInspector]
		public decimal Chips = 0;
		
		[HideInInspector]
		public string Name = string.Empty;

		[HideInInspector]
		public long Hammers = 0;

		[HideInInspector]
		public int GlobalPosition = -1;

		[HideInInspector]
		public int LocalPosition = -1;

		[HideInInspector]
		public bool IsLocalPlayer = false;

		[HideInInspector]
		public bool IsDealer = false;

		[HideInInspector]
		public int ChaalType = 0;		//0 for blind and 1 for seen

		/// <summary>
		/// RestoreView treats 1 as packed (shows the pack marker and deactivates the seat) and 2 as
		/// deactivated only; any other value changes nothing there.
		/// </summary>
		[HideInInspector]
		public int PlayerType = 0;

		/// <summary>
		/// Dealt cards, read by index 0 to 2 when sprites are built, so at least three entries are
		/// needed before any show runs.
		/// </summary>
		[HideInInspector]
		public Card[] Cards = null;

		/// <summary>
		/// In AK47 and HUKUM games the show delegate draws these instead of Cards; they are not
		/// part of the serialized record.
		/// </summary>
		[HideInInspector]
		public Card[] FinalCards = null;

		[HideInInspector]
		public decimal PreviousChaal = -1;

		[HideInInspector]
		public bool IsBot = false;

		[HideInInspector]
		public bool InBackground = false;

		[HideInInspector]
		public PlayerDataModel PlayerData;

		/// <summary>
		/// For the local player in AK47 or HUKUM, a true value makes the next show draw the dealt
		/// Cards instead of FinalCards and is then cleared; Hide also clears it.
		/// </summary>
		[HideInInspector]
		public bool CardShowRunning = false;

        /// <summary>
        /// Static, so one value is shared by every seat: each RunWaveAnim tick overwrites it with
        /// the local player's rounded seconds left, or 0 from other seats.
        /// </summary>
        public static double remainingTurnTime;

		//Data
		public string userId;
		/// <summary>
		/// URL of the picture last requested for PlayerImage; SetData compares against it to avoid
		/// downloading the same picture again.
		/// </summary>
		public string _ProfileImage;

		//Objets
		public GameObject DealerWallet;
		/// <summary>
		/// Six letter objects of the winner banner, shown and scaled one by one in
		/// PlayWinnerTextAnim.
		/// </summary>
		public GameObject TextW;
		public GameObject TextI;
		public GameObject TextN1;
		public GameObject TextN2;
		public GameObject TextE;
		public GameObject TextR;
		public Text PlayerName;
		public Text PlayerScore;
		public Image DealerImage;
		public GameObject StateObject;
		public GameObject CardsPanel;
		public GameObject WinnerSparkleImage;
		public GameObject WinnerWhiteStarImage;
		public List<Sprite> StarSprites;
		public GameObject DropChips;
		public List<Sprite> DropChipsSprite;
		public Image CardSource;
		public GameObject ChaalViewDest;
		public Image Card1;
		public Image Card2;
		public Image Card3;
		/// <summary>
		/// Layout positions and scales of the three cards, captured on the first ResetCardPositions
		/// call; an all-zero Card1Position means nothing has been captured yet.
		/// </summary>
		Vector3 Card1Position;
		Vector3 Card2Position;
		Vector3 Card3Position;
		Vector3 Card1Scale;
		Vector3 Card2Scale;
		Vector3 Card3Scale;
		public GameObject ChaalView;
		public Transform ChaalViewIntialPosition;
		public Text ChaalViewValue;
		public Image WaveView; //Wave
		public GameObject ShowView;
		public Button SeeCardButton;
		public Button buttonOpenStats;
		public GameObject CardSeenObject;
		public GameObject CardPackObject;
		public WinnerWheal WinnerWheal;
		public GameObject AnimPotDest;
		public Animator CardAnimator;
		public Image PlayerImage;
		public GameObject SidePot;
		/// <summary>
		/// Sprite the image had in the scene, captured in Start before any downloaded picture
		/// replaces it, and restored by ResetPlayerImage.
		/// </summary>
		Sprite DefaultPlayerSprite;
		public GameObject RingSource;
		public GameObject HammerObject;
		public ShowCardNoAnimation ShowAnimation;
		public ChalView ChaalAmountView;
		public GameObject BackgroundImage;
		/// <summary>
		/// Local Euler angles of BackgroundImage at Start, so ResetBackgroundImage can undo a
		/// stopped DaigonalRotateAnimation.
		/// </summary>
		private Vector3 BackgroundImageTransform;
		public GameObject NamePlateImage;
		public Color Green;
		public Color Red;

		/// <summary>
		/// Filled in Start from the first table entry and the first user profile of the common
		/// data.
		/// </summary>
		private string PackTime;
		private string PackTimeExtended;
		private string TablePlayerName;

        /// <summary>
        /// Read side of _ProfileImage; SetProfileImage below is the matching write-only side.
        /// </summary>
        public string ProfileImage
        {
            get
            {
                return _ProfileImage;
            }
        }
        public string SetProfileImage
        {
            set
            {
                _ProfileImage = value;
            }
        }

        /// <summary>
        /// Slides ChaalView from wherever it currently is toward DealerWallet at TIP_SPEED units
        /// per second, stops within 2 units on x and y, then hides it and moves it back to
        /// ChaalViewIntialPosition.
        /// </summary>
        public IEnumerator GiveTip(decimal value)
        {
			Vector3 DestPosition = DealerWallet.transform.position;
			Vector3 SourcePosition = ChaalViewIntialPosition.position;
			ChaalViewValue.text = CommonUtils.getCoinsInWord(value);
			ShowChaalView();
			float StartTime = Time.time;
			while (true)
			{
				//Translation
				ChaalView.transform.position = Vector3.MoveTowards(ChaalView.transform.position, DestPosition, Time.deltaTime * AnimSpeed.TIP_SPEED);
				
				//Breaker
				if ((Math.Abs(ChaalView.transform.position.x - DestPosition.x) <= 2 && Math.Abs(ChaalView.transform.position.y - DestPosition.y) <= 2))
				{
					break;
				}
				yield return null;
			}
			HideChaalView();
			ChaalView.transform.position = SourcePosition;
		}

		// Use this for initialization
		void Awake()
		{
			// PlayerData.UserID is read at click time, so the stats button needs SetData, a record
			// or a restore to have set PlayerData first.
			buttonOpenStats.onClick.AddListener(() =>
			{
                GameController.Instance.getUserStats(PlayerData.UserID);
			});
			// The sparkle starts hidden, and the delegate hides it again each time its animation
			// reports the end.
			HideStarAnim();
			WinnerSparkleImage.GetComponent<StarImageScript>().SetAnimEndDelegate(()=>{
				HideStarAnim();	
			});
		}

		// Use this for initialization
		public virtual void Start()
		{
	        //Commont Data
	 		JsonData.JsonUtils.UserInfo jsonData = PlayerConfig.GetFullEntertainmentCommonData();
			JsonData.JsonUtils.TableModel[] TableInfo = jsonData.TableInfo;
			JsonData.JsonUtils.UserModel[] UserProfile = jsonData.UserProfile;

			TablePlayerName = UserProfile[0].UserName;
			PackTime = TableInfo[0].PackTime;
			PackTimeExtended = TableInfo[0].PackTimeExtended;

			DefaultPlayerSprite = PlayerImage.sprite;
			StopAnimation();
			// Builds "cards/<type>_<number>" resource paths for the three slots. In HUKUM, the
			// number of the first card matching HUKUM_CARD_NO is kept, and the first slot whose
			// number in Cards equals it gets its animator enabled to highlight it. Example: Cards
			// numbered 5, HUKUM_CARD_NO, 9 light up Card2.
			ShowAnimation.SetShowCardsDelegate(() =>
			{
				string hukumPath = null;
				string hukumNumber = null;

				//Hukum 
				if (GameController.Instance.TypeOfGame == GameType.HUKUM)
				{
					foreach (Card card in Cards)
					{
						if (card.cardNumber == PlayerConstants.HUKUM_CARD_NO)
						{
							hukumPath = "cards/" + card.cardType + "_" + card.cardNumber;
							hukumNumber = card.cardNumber.ToString();
							break;
						}
					}
				}

				string Card1PathActual = "cards/" + Cards[0].cardType + "_" + Cards[0].cardNumber;
				string Card2PathActual = "cards/" + Cards[1].cardType + "_" + Cards[1].cardNumber;
				string Card3PathActual = "cards/" + Cards[2].cardType + "_" + Cards[2].cardNumber;


				string card1Number = Cards[0].cardNumber.ToString();



				string card2Number = Cards[1].cardNumber.ToString();
				string card3Number = Cards[2].cardNumber.ToString();


				// Other seats always show FinalCards in these modes. The local seat shows
				// FinalCards unless CardShowRunning is set, in which case the flag is consumed and
				// the dealt Cards stay on screen.
				if (GameController.Instance.TypeOfGame == GameType.AK47_TABLE || GameController.Instance.TypeOfGame == GameType.HUKUM)
				{
					if (this is MyPlayerController)
					{
						if (CardShowRunning == true)
						{
							CardShowRunning = false;
						}
						else
						{
							Card1PathActual = "cards/" + FinalCards[0].cardType + "_" + FinalCards[0].cardNumber;
							Card2PathActual = "cards/" + FinalCards[1].cardType + "_" + FinalCards[1].cardNumber;
							Card3PathActual = "cards/" + FinalCards[2].cardType + "_" + FinalCards[2].cardNumber;
						}
					}
					else
					{
						Debug.Log("HALO 3");
						Card1PathActual = "cards/" + FinalCards[0].cardType + "_" + FinalCards[0].cardNumber;
						Card2PathActual = "cards/" + FinalCards[1].cardType + "_" + FinalCards[1].cardNumber;
						Card3PathActual = "cards/" + FinalCards[2].cardType + "_" + FinalCards[2].cardNumber;
					}
				}

				VLog.d("ShowCardWithNumber", "Card1",Card1PathActual,"Card2", Card2PathActual, "Card3", Card3PathActual);
				Card1.sprite = Resources.Load<Sprite>(Card1PathActual);
				Card2.sprite = Resources.Load<Sprite>(Card2PathActual);
				Card3.sprite = Resources.Load<Sprite>(Card3PathActual);

				// Joker tables always animate the third slot.
				if (GameController.Instance.TypeOfGame == GameType.JOKER_TABLE)
				{
					Card3.GetComponent<Animator>().enabled = true;
				}

				if (!string.IsNullOrEmpty(hukumNumber))
				{
					if (card1Number == hukumNumber)
					{
						Card1.GetComponent<Animator>().enabled = true;
					}
					else if (card2Number == hukumNumber)
					{
						Card2.GetComponent<Animator>().enabled = true;
					}
					else if (card3Number == hukumNumber)
					{
						Card3.GetComponent<Animator>().enabled = true;
					}
				}
			});

			// The joker variant takes the first two sprites from Cards and puts the fixed joker
			// sprite in the third slot.
			ShowAnimation.SetShowCardsJokerDelegate(() =>
			{
				string Card1PathActual = "cards/" + Cards[0].cardType + "_" + Cards[0].cardNumber;
				string Card2PathActual = "cards/" + Cards[1].cardType + "_" + Cards[1].cardNumber;
				string Card3PathActual = "cards/joker";

				VLog.d("ShowCardWithNumber", "Card1", Card1PathActual, "Card2", Card2PathActual, "Card3", Card3PathActual);
				Card1.sprite = Resources.Load<Sprite>(Card1PathActual);
				Card2.sprite = Resources.Load<Sprite>(Card2PathActual);
				Card3.sprite = Resources.Load<Sprite>(Card3PathActual);
			});	

			BackgroundImageTransform = BackgroundImage.transform.localEulerAngles;
		}

		/// <summary>
		/// Loads sprites for Cards directly, whatever the game type and ignoring FinalCards;
		/// RestorePlayer uses it to show the local player's seen hand after a reconnect.
		/// </summary>
		public void ShowCardsValues()
		{
			string Card1PathActual = "cards/" + Cards[0].cardType + "_" + Cards[0].cardNumber;
			string Card2PathActual = "cards/" + Cards[1].cardType + "_" + Cards[1].cardNumber;
			string Card3PathActual = "cards/" + Cards[2].cardType + "_" + Cards[2].cardNumber;
			Debug.Log("DRILLERRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRRR");
			Card1.sprite = Resources.Load<Sprite>(Card1PathActual);
			Card2.sprite = Resources.Load<Sprite>(Card2PathActual);
			Card3.sprite = Resources.Load<Sprite>(Card3PathActual);
		}

		public void PlayAnimation()
		{
		
		}
		
		public void StopAnimation()
		{
		}
		
		/// <summary>
		/// Restores the angles cached in Start; before Start has run, the cached value is the zero
		/// vector.
		/// </summary>
		public void ResetBackgroundImage()
		{
			VLog.d(StringLoggingExtensions.Colored("BackgroundImageTransform",Colors.blue),BackgroundImageTransform.ToString());
			VLog.d(StringLoggingExtensions.Colored("BackgroundImage", Colors.blue),BackgroundImage.transform.localEulerAngles.ToString());
			BackgroundImage.transform.localEulerAngles = BackgroundImageTransform;
		}
		
		public void ShowChaalAmountView(decimal Value, int Type)
		{
			ChaalAmountView.Show(Value, Type);
		}
		
		public void HideChaalAmountView()
		{
			ChaalAmountView.Hide();
		}
		
		public void ResetCardAnimator()
		{
			CardAnimator.StopPlayback();
			CardAnimator.enabled = false;
		}
		
		/// <summary>
		/// Each Start*Animation enables CardAnimator and plays the named state, which must exist in
		/// its controller.
		/// </summary>
		public void StartSeeCardAnimation()
		{
			CardAnimator.enabled = true;
			CardAnimator.Play("See State");
		}
		
		public void StartSeenCardAnimation()
		{
			CardAnimator.enabled = true;
			CardAnimator.Play("Seen State");
		}
		
		public void StartPackCardAnimation()
		{
			CardAnimator.enabled = true;
			CardAnimator.Play("Pack State");
		}
		
		public void StartSeeCardJokerAnimation()
    	{
    	    CardAnimator.enabled = true;
    	    CardAnimator.Play("See State Joker");
    	}
    	 
		public void Show()
		{
			gameObject.SetActive(true);
		}
		
		/// <summary>
		/// Returns the seat to a blank state: clears CardShowRunning, hides overlays, drops the
		/// dealer flag and stops the card animator, as well as deactivating the object.
		/// </summary>
		public void Hide()
		{
            CardShowRunning = false;
			HideChaalAmountView();
			HideShowView();
			HideBlinkPanel();
			gameObject.SetActive(false);
			SetDealer(false);
			HideState();
			HideHammer();
			HideWaveView();
			HideWinnerWheal();
			StopAnimation();
			ResetCardAnimator();
			HideWhiteWinnerImage();
			HideDropChips();
		}
		
		public void HideBlinkPanel()
		{
		}
		
		public void ShowBlinkPanel()
		{
		}
		
		public void HideCardsPanel()
		{
			CardsPanel.SetActive(false);
		}
		                               
		public void HideCards()
		{
			Card1.gameObject.SetActive(false);
			Card2.gameObject.SetActive(false);
			Card3.gameObject.SetActive(false);
		}
		
		public void ShowCardsPanel()
		{
			CardsPanel.SetActive(true);
		}
		
		public void ShowCard1()
		{
			Card1.gameObject.SetActive(true);
		}
		
		public void ShowCard2()
		{
			Card2.gameObject.SetActive(true);
		}
		
		public void ShowCard3()
		{
			Card3.gameObject.SetActive(true);
		}

		public void HideIndivisualCards()
		{
			Card1.gameObject.SetActive(false);
			Card2.gameObject.SetActive(false);
			Card3.gameObject.SetActive(false);
		}
		                               
		public void ShowState()
		{
			StateObject.SetActive(true);
		}
		
		public void ShowSeeCardsButton()
		{
			SeeCardButton.gameObject.SetActive(true);
		}
		
		public void HideSeeCardsButton()
		{
			SeeCardButton.gameObject.SetActive(false);
		}
		
		public void ShowCardsSeenObject()
		{
			CardSeenObject.SetActive(true);
		}
		
		public void HideSeeCardsobject()
		{
			CardSeenObject.SetActive(false);
		}
		
		public void ShowPackObject()
		{
			CardPackObject.SetActive(true);
		}
		
		public void HidePackObject()
		{
			CardPackObject.SetActive(false);
		}
		
		/// <summary>
		/// Hides the state root and also each of its three markers, so a later ShowState starts
		/// with no stale seen, pack or button marker visible.
		/// </summary>
		public void HideState()
		{
			StateObject.SetActive(false);
			SeeCardButton.gameObject.SetActive(false);
			CardSeenObject.gameObject.SetActive(false);
			CardPackObject.gameObject.SetActive(false);
		}
		
		public void ShowHammer()
		{
		}
		
		public void HideHammer()
		{
		}

		public void ShowWaveView()
		{
			WaveView.gameObject.SetActive(true);
		}
		
		public void HideWaveView()
		{
			WaveView.gameObject.SetActive(false);
		}
		
		public void ShowWinnerTextImage()
		{
			TextW.SetActive(true);
			TextI.SetActive(true);
			TextN1.SetActive(true);
			TextN2.SetActive(true);
			TextE.SetActive(true);
			TextR.SetActive(true);
		}
		
		public void HideWinnerTextImage()
		{
			TextW.SetActive(false);
			TextI.SetActive(false);
			TextN1.SetActive(false);
			TextN2.SetActive(false);
			TextE.SetActive(false);
			TextR.SetActive(false);
		}
		
		public void ShowWinnerWheal()
		{
			WinnerWheal.Show();
		}
		
		public void HideWinnerWheal()
		{
			WinnerWheal.Hide();
		}
		
		public void ShowPlayerScore()
		{
			PlayerScore.gameObject.SetActive(true);
		}
		
		public void HidePlayerScore()
		{	
		}

		/// <summary>
		/// Derives the shown chips as Score minus Difference, truncated at the '.'. Example: Score
		/// 1500.75 and Difference 200 give 1300.75, shown and stored as 1300; -12.5 becomes -12.
		/// </summary>
		public void SetData(PlayerDataModel PlayerData)
		{
			Debug.Log("Username : " + PlayerData.UserName + " |||||  Score : " + PlayerData.Score);
			this.PlayerData = PlayerData;

			decimal score = Convert.ToDecimal(PlayerData.Score);
			// A null or empty Difference is written back into PlayerData as "0" before it is
			// parsed.
			if(string.IsNullOrEmpty(PlayerData.Difference))
			{
				PlayerData.Difference = "0";
			}
			decimal diff = Convert.ToDecimal(PlayerData.Difference);


			decimal newScore = score - diff;

			var scoreParts = newScore.ToString().Split('.');
			var FinalScore = scoreParts[0];
			newScore = Convert.ToDecimal(FinalScore);
			VLog.d("Actual Score= ", newScore.ToString());
			PlayerName.text = PlayerData.UserName;
			PlayerScore.text = CommonUtils.getCoinsInWord(newScore);
			Name = PlayerData.UserName;
      userId = PlayerData.UserID;
			Chips = newScore;
			Hammers = Convert.ToInt64(PlayerData.Hammer);
			// A picture is downloaded only when a URL is given and it differs, after trimming,
			// from the one already requested, so repeated SetData calls keep the current image.
			if (!string.IsNullOrEmpty(PlayerData.ProfilePicUrl))
			{
				if(ProfileImage == null || string.IsNullOrEmpty(ProfileImage))
				{
					SetProfileImage = PlayerData.ProfilePicUrl;
					StartCoroutine(CommonUtils.SetImageFromURL(this, PlayerData.ProfilePicUrl,PlayerImage));
				}
				else if(ProfileImage.Trim() != PlayerData.ProfilePicUrl.Trim())
				{
					SetProfileImage = PlayerData.ProfilePicUrl;
					StartCoroutine(CommonUtils.SetImageFromURL(this, PlayerData.ProfilePicUrl,PlayerImage));	
				}
			}
		}
		
		/// <summary>
		/// Only the label changes; Name and PlayerData keep their values.
		/// </summary>
		public void SetName(string Names)
		{
			JsonData.JsonUtils.UserInfo jsonData = PlayerConfig.GetFullEntertainmentCommonData();
			JsonData.JsonUtils.UserModel[] UserProfile = jsonData.UserProfile;
			string TablePlayerName = UserProfile[0].UserName;
			PlayerName.text = Names;
		}

		public void HideShowView()
		{
			ShowView.SetActive(false);
		}
		
		public void ShowShowView()
		{
			ShowView.SetActive(true);
		}

		/// <summary>
		/// Keeps Chips and the label in step, which is why RestorePlayer goes through here.
		/// </summary>
		public virtual void SetScore(decimal Score)
		{
			Chips = Score;
			PlayerScore.text = CommonUtils.getCoinsInWord(Score);
		}

		public virtual void SetHammers(long Hammers)
		{
			this.Hammers = Hammers;
		}

		public long GetHammers()
		{
			return Hammers;
		}
		
		public decimal GetScore()
		{
			return Chips;
		}
		
		public void SetDealer(bool IsDealer)
		{
			this.IsDealer = IsDealer;
			if (IsDealer)
			{
				DealerImage.gameObject.SetActive(true);
			}
			else
			{
				DealerImage.gameObject.SetActive(false);
			}
		}
		
		/// <summary>
		/// Stores the caller's array reference itself, so later changes to that array show up here.
		/// </summary>
		public virtual void SetCards(Card[] Cards)
		{
			this.Cards = Cards;
		}
		
		public virtual void SetFinalCards(Card[] FinalCards)
		{
			this.FinalCards = FinalCards;
		}
	
		public void ToggleShowCardsButton(bool Show)
		{
			SeeCardButton.gameObject.SetActive(Show);
		}
		
		public void ToggleCardSeenObject(bool Show)
		{
			CardSeenObject.gameObject.SetActive(Show);
		}
		
		public void ToggleCardPackObject(bool Show)
		{
			CardPackObject.gameObject.SetActive(Show);
		}
		
		/// <summary>
		/// The first call (stored position still zero) records the card layout; later calls put
		/// positions and scales back. A Card1 laid out exactly at the origin is re-recorded on
		/// every call.
		/// </summary>
		public void ResetCardPositions()
		{
			if (Card1Position.x == 0 && Card1Position.y == 0 && Card1Position.z == 0)
			{
				Card1Position = Card1.transform.localPosition;
				Card2Position = Card2.transform.localPosition;
				Card3Position = Card3.transform.localPosition;
				Card1Scale = Card1.transform.localScale;
				Card2Scale = Card2.transform.localScale;
				Card3Scale = Card3.transform.localScale;
			}
			else
			{
				Card1.transform.localPosition = Card1Position;
				Card2.transform.localPosition = Card2Position;
				Card3.transform.localPosition = Card3Position;
				Card1.transform.localScale = Card1Scale;
				Card2.transform.localScale = Card2Scale;
				Card3.transform.localScale = Card3Scale;
			}
		}
		
		/// <summary>
		/// Puts the "playcard" sprite on all three slots, then resets their layout.
		/// </summary>
		public void ResetCardImages()
		{
			Sprite PlayCardSprite = Resources.Load<Sprite>("playcard");
			Card1.sprite = PlayCardSprite;
			Card2.sprite = PlayCardSprite;
			Card3.sprite = PlayCardSprite;
			ResetCardPositions();
		}
		
		public void ResetPlayerImage()
		{
			if (DefaultPlayerSprite != null)
			{
				PlayerImage.sprite = DefaultPlayerSprite;
			}
		} 
		
		/// <summary>
		/// Shows one card, jumps it to CardSource and slides it back to its laid-out position at
		/// CARD_MOVE_SPEED, snapping once within 2 units. An index outside 0 to 2 leaves AnimCard
		/// null, and the next access throws.
		/// </summary>
		public IEnumerator MoveCard(int index)
		{
			Image AnimCard = null;
			switch (index)
			{
				case 0:
					AnimCard = Card1;
					ShowCard1();
					break;				
				case 1:
					AnimCard = Card2;
					ShowCard2();
					break;				
				case 2:
					AnimCard = Card3;
					ShowCard3();
					break;
			}
			
			Vector3 Source = CardSource.transform.position;
			Vector3 Dest = AnimCard.transform.position ;
			AnimCard.transform.position = Source;
			float StartTime = Time.time;
			while (true)
			{
				AnimCard.transform.position = Vector3.MoveTowards(AnimCard.transform.position, Dest, Time.deltaTime * AnimSpeed.CARD_MOVE_SPEED);
				if ((Math.Abs(AnimCard.transform.position.x - Dest.x) <= 2 && Math.Abs(AnimCard.transform.position.y - Dest.y) <= 2))
				{
					AnimCard.transform.position = Dest ;
					break;
				}
				yield return null;
			}
		}	
		
		/// <summary>
		/// Resets every letter to scale 1 and starts growth 0.2 s apart in the order R, I, N1, E,
		/// N2, W.
		/// </summary>
		public void PlayWinnerTextAnim()
		{
			ShowWinnerTextImage();
			Vector3 WinnerImageScale = new Vector3(1, 1, 1);
			TextW.transform.localScale = WinnerImageScale;
			TextI.transform.localScale = WinnerImageScale;
			TextN1.transform.localScale = WinnerImageScale;
			TextN2.transform.localScale = WinnerImageScale;
			TextE.transform.localScale = WinnerImageScale;
			TextR.transform.localScale = WinnerImageScale;
			StartCoroutine(ScaleWinner(0.2f, TextR));
			StartCoroutine(ScaleWinner(0.4f, TextI));
			StartCoroutine(ScaleWinner(0.6f, TextN1));
			StartCoroutine(ScaleWinner(.8f, TextE));
			StartCoroutine(ScaleWinner(1f, TextN2));
			StartCoroutine(ScaleWinner(1.2f, TextW));
		}
		
		/// <summary>
		/// After the delay, grows the object by 150 units per second until its y scale reaches 110;
		/// starting from 1, that takes about 0.73 s.
		/// </summary>
		IEnumerator ScaleWinner(float WTime, GameObject gobj)
		{
			yield return new WaitForSeconds(WTime);
			float timer = 0;
			while (110f > gobj.transform.localScale.y)
			{
				gobj.SetActive(true);
				timer = timer + Time.deltaTime;
				gobj.transform.localScale += new Vector3(1, 1, 1) * Time.deltaTime * 150;
				yield return null;
			}
		}

		/// <summary>
		/// Deals three cards. It records each card's laid-out world position, stacks all three at
		/// CardSource turned 180 degrees, then brings them in one at a time with one spare frame
		/// between cards. The local list Cards hides the field of the same name.
		/// </summary>
		public IEnumerator Move()
		{
			VLog.d("PlayerController", "Move", "PhotonID", PhotonID.ToString());
			ShowCardsPanel();
			Vector3 Source = CardSource.transform.position;
			List<Image> Cards = new List<Image>();
			Cards.Add(Card1);
			Cards.Add(Card2);
			Cards.Add(Card3);
			List<Vector3> Dest = new List<Vector3>();
			foreach(Image img in Cards)
			{
				Dest.Add(img.transform.position);
			}
			foreach(var card in Cards)
			{
				card.transform.position = Source;
				card.transform.eulerAngles = new Vector3(0, 0, 180);
			}
			for(int i = 0 ; i < Cards.Count;i++)
			{
				float StartTime = Time.time;
				while (true)
				{
					float t = Time.time - StartTime;
					double TimeValue = Math.Round(t, 1);
					// Lerp clamps at factor 1, so with t*1.6 a card arrives after 0.625 s; the
					// rounded-time check also ends the loop for t from 0.95 up to 1.05.
					Cards[i].transform.position = Vector3.Lerp(Source, Dest[i], t * 1.6f);
					Quaternion newRotation = Quaternion.AngleAxis(0, Vector3.forward);
					Cards[i].transform.rotation = Quaternion.RotateTowards(Cards[i].transform.rotation, newRotation, t * 30);
					if (Cards[i].transform.position == Dest[i] || TimeValue == 1)
					{
						Cards[i].transform.position = Dest[i];
						Cards[i].transform.eulerAngles = new Vector3(0, 0, 0);
						break;
					}
					yield return null;
				}
				yield return null;
			}
		}
		
		public void HideChaalView()
		{
			ChaalView.SetActive(false);
		}
		
		public void ShowChaalView()
		{
			ChaalView.SetActive(true);
		}
		
		/// <summary>
		/// Tweens ChaalView to ChaalViewDest over 0.7 s with DOTween, waits that long, hides it,
		/// then tweens it back over 0.6 s while hidden so the next chaal starts from the initial
		/// spot.
		/// </summary>
		public IEnumerator MoveChaalView(decimal value)
		{
			Vector3 DestPosition = ChaalViewDest.transform.position;
			Vector3 SourcePosition = ChaalViewIntialPosition.position;
			ChaalViewValue.text = CommonUtils.getCoinsInWord(value);
			ShowChaalView();
			float StartTime = Time.time;
			ChaalView.transform.DOMove(DestPosition, 0.7F);
			yield return new WaitForSeconds(0.7f);
			HideChaalView();
			ChaalView.transform.DOMove(SourcePosition, 0.6f);
		}

		/// <summary>
		/// Moves ShowView to the target's position, snaps it there, waits one extra frame, hides it
		/// and puts it back where it started.
		/// </summary>
		public IEnumerator ShowViewAnim(GameObject DestShowView)
		{
			Vector3 Dest = DestShowView.transform.position;
			Vector3 Source = ShowView.transform.position;
			ShowShowView();
			while (true)
			{
				//Translation
				ShowView.transform.position = Vector3.MoveTowards(ShowView.transform.position, Dest, Time.deltaTime * AnimSpeed.SHOW_VIEW_SPEED);
				//Breaker
				if ((Math.Abs(ShowView.transform.position.x - Dest.x) <= 2 && Math.Abs(ShowView.transform.position.y - Dest.y) <= 2))
				{
					ShowView.transform.position = Dest;
					break;
				}
				yield return null;
			}
			yield return null;
			HideShowView();
			ShowView.transform.position = Source;
		}

		/// <summary>
		/// Shakes the name plate without end: 1 unit every 0.01 s, to the right until the offset
		/// passes 8 (reaching 9), then to the left until it is at or below -8. The caller has to
		/// stop it, and the plate is left wherever it is at that moment.
		/// </summary>
		public IEnumerator NamePlateMove()
    	{
			GameObject imgNamePlate = NamePlateImage;
			
			float xChangeValues = 1f;
			int transPixel = 8;
			
			float incCount = 0f;
			
			bool right = true;
			
			while (true)
			{
				if (right)
				{
					imgNamePlate.transform.Translate(xChangeValues, 0, 0);
					incCount += xChangeValues;
					if (incCount > transPixel)
					{
						right = false;
					}
				}
				else
				{
					imgNamePlate.transform.Translate(-xChangeValues, 0, 0);
					incCount -= xChangeValues;
					if (incCount <= -transPixel)
					{
						right = true;
					}
				}
				yield return new WaitForSeconds(0.01f);
			}
    	}
		
		/// <summary>
		/// Swings BackgroundImage in 15-degree steps without end. It turns clockwise until the
		/// count reaches 80 (six steps, 90 degrees), counter-clockwise until it falls to -60 (ten
		/// steps, 150 degrees), then makes four timed clockwise steps (60 degrees), so each cycle
		/// returns to the start before a 0.3 s pause.
		/// </summary>
		public IEnumerator DaigonalRotateAnimation()
    	{
			
			GameObject imgDiagonal = BackgroundImage;
			
			int angle = 15;
			
			float incCount = 0.0f;
			
			int rotateAngle = 80;
			
			bool right = true;
			
			while (true)
			{
				if (right)
				{
					imgDiagonal.transform.Rotate(0, 0, -angle);
					incCount += angle;
					if (incCount >= rotateAngle)
					{
						right = false;
					}
					yield return new WaitForSeconds(0.0001f);
				}
				else
				{
					imgDiagonal.transform.Rotate(0, 0, angle);
					incCount -= angle;
					if (incCount <= -angle * 4)
					{
						yield return new WaitForSeconds(0.01f);
						imgDiagonal.transform.Rotate(0, 0, -angle);
						yield return new WaitForSeconds(0.05f);
						imgDiagonal.transform.Rotate(0, 0, -angle);
						yield return new WaitForSeconds(0.05f);
						imgDiagonal.transform.Rotate(0, 0, -angle);
						yield return new WaitForSeconds(0.05f);
						imgDiagonal.transform.Rotate(0, 0, -angle);
						incCount = 0;
						right = true;
						yield return new WaitForSeconds(0.3f);
					}
					else
					{
						yield return new WaitForSeconds(0.0001f);
					}
				}
				imgDiagonal.transform.Rotate(0, 0, 0);
			}
    	}

		/// <summary>
		/// Turn timer. It counts one second per pass, starting from ElapsedTimeValue so a resumed
		/// turn can begin partway, and drains WaveView as 1 - elapsed/total. The total comes from
		/// PlayerTime of the first score entry.
		/// </summary>
		public IEnumerator RunWaveAnim(float ElapsedTimeValue = 0)
		{
			bool RunEventOnce = true;
			JsonData.JsonUtils.CommonUserData tableTypeData = PlayerConfig.GetCommonUserData();
			string playerTime = tableTypeData.Score[0].PlayerTime;
			float time = float.Parse(playerTime);
			float AnimTime = time ;
			float ElapsedTime = ElapsedTimeValue;
			WaveView.color = Green;
			bool IsVibrate = false;
			float WarningTimeStart = 0f;
            
			while (true)
			{
				// The counter rises before the first wait, so with a 20 s turn the first pass
				// already shows 1 second elapsed and a fill of 0.95.
				ElapsedTime++;
                if (this is MyPlayerController) {
                    remainingTurnTime = Math.Round (time - ElapsedTime);
                } else {
                    remainingTurnTime = 0;
                }
				float Scale = ((1 / AnimTime) * ElapsedTime);

				WaveView.fillAmount = 1 - Scale;
                                
				// With 20 s, the bar turns red at 14 s and Vibrate fires once. TimeRunningOut
				// fires once, one second later at 15 s.
				if (Math.Round(ElapsedTime, 0) >= Math.Round(AnimTime * 70 / 100, 0))
				{
					WaveView.color = Red;
					if (IsVibrate == false)
					{
						WarningTimeStart = ElapsedTime;
						Vibrate();
						IsVibrate = true;
					}

					float SecondsPassed = ElapsedTime - WarningTimeStart;
					if (SecondsPassed >= 1)
					{
						if (RunEventOnce == true)
						{
							TimeRunningOut();
							RunEventOnce = false;
						}
						WarningTimeStart = ElapsedTime;
					}
				}
				// The loop ends on the pass where elapsed reaches the total, with no further wait,
				// and then WAVE_ANIM_END is posted.
				if (ElapsedTime >= AnimTime)
				{
					break;
				}
				yield return new WaitForSeconds(1f);
			}
			this.PostNotification(WAVE_ANIM_END);
		}

        /// <summary>
        /// Overridable hooks with empty bodies here; RunWaveAnim calls Vibrate and TimeRunningOut.
        /// </summary>
        public virtual void Vibrate()
        {
            
		}
        
	public virtual void TimeRunningOut()
       {
      }
    
	public virtual void ExtendedTimeRunningOut()
      {
      }
		
		/// <summary>
		/// Switches the seat to seen mode: shows the marker, sets ChaalType to CHAAL and plays the
		/// seen state.
		/// </summary>
		public virtual void SeeCard()
		{
			ShowCardsSeenObject();
			ChaalType = CHAAL;
			StartSeenCardAnimation();
		}

		/// <summary>
		/// Same steps as SeeCard in this class; it is a separate virtual so it can be overridden.
		/// </summary>
		public virtual void SeeCardJoker()
		    	{
		    		ShowCardsSeenObject();
		    		ChaalType = CHAAL;
		    		StartSeenCardAnimation();
		    	}

		/// <summary>
		/// Enables the sparkle animator and plays "sparkle"; the end delegate registered in Awake
		/// hides it again.
		/// </summary>
		public void PlayStarAnim()
		{
			Animator anim = WinnerSparkleImage.GetComponent<Animator>();
			anim.enabled = true;
			WinnerSparkleImage.SetActive(true);
			anim.Play("sparkle");
		}

		public void HideStarAnim()
		{
			Animator anim = WinnerSparkleImage.GetComponent<Animator>();
			anim.enabled = false;
			WinnerSparkleImage.SetActive(false);
		}

		/// <summary>
		/// Turns off the per-card animators that the show delegates enable for joker and hukum
		/// highlights.
		/// </summary>
		public void DisableCardAnimation()
		{
			Card1.GetComponent<Animator>().enabled = false;
			Card2.GetComponent<Animator>().enabled = false;
			Card3.GetComponent<Animator>().enabled = false;
		}

		public void ShowWhiteWinnerImage()
		{
			WinnerWhiteStarImage.SetActive(true);
		}

		public void HideWhiteWinnerImage()
		{
			WinnerWhiteStarImage.SetActive(false);
		}

		public void ShowDropChips()
		{
			DropChips.SetActive(true);
		}

		public void HideDropChips()
		{
			DropChips.SetActive(false);
		}

		/// <summary>
		/// Shows one star sprite per frame, then hides the image.
		/// </summary>
		public IEnumerator PlayWhiteWinnerAnim()
		{
			ShowWhiteWinnerImage();
			foreach (Sprite sp in StarSprites)
			{
				WinnerWhiteStarImage.GetComponent<Image>().sprite = sp;
				yield return null;
			}
			HideWhiteWinnerImage();
		}

		/// <summary>
		/// Steps through the chip sprites every 0.05 s, then hides them.
		/// </summary>
		public IEnumerator PlayDropChips()
		{
			ShowDropChips();
			foreach (Sprite sp in DropChipsSprite)
			{
				DropChips.GetComponent<Image>().sprite = sp;
				yield return new WaitForSeconds(0.05f);
			}
			HideDropChips();
		}

		/// <summary>
		/// Pulses three ring images. Before the loop, the second and third rings are offset by +0.2
		/// and +0.4 scale and -0.3 and -0.6 alpha so the rings are staggered.
		/// </summary>
		public IEnumerator playerHighlightAnimation(Image blinkImg1,Image blinkImg2,Image blinkImg3)
		{
			ShowBlinkPanel ();
			Image[] arrImgFrame = {blinkImg1,blinkImg2,blinkImg3};
			for (int i = 0; i < arrImgFrame.Length; i++)
			{
				Image img = arrImgFrame [i];
				Vector3 scale = img.transform.localScale;
				if (i == 0)
				{
					img.transform.localScale=scale;
					Color colorA = img.color;
					colorA.a = 1f;
					img.color = colorA;
				}
				else if (i == 1)
				{
					img.transform.localScale=new Vector3(scale.x+0.2f,scale.y+0.2f,scale.z+0.2f);
					Color colorA = img.color;
					colorA.a=colorA.a-0.3f;
					img.color = colorA;
				}
				else if (i == 2)
				{
					img.transform.localScale=new Vector3(scale.x+0.4f,scale.y+0.4f,scale.z+0.4f);
					Color colorA = img.color;
					colorA.a=colorA.a-0.6f;
					img.color = colorA;
				}
			}

			float elapseTime = 0f;
			var start_time = Time.time;
			// For about 3 s of frame time, every 0.02 s or more each ring grows 0.03 and fades
			// 0.05. From scale 1 and alpha 1, a ring needs about 20 steps to reach 1.6 and alpha
			// 0, and then it restarts at scale 1 and alpha 1.
			while (elapseTime <= 3)
			{
				elapseTime += Time.deltaTime;
				var elapsedTime = Time.time - start_time;
				if (elapsedTime >= 0.02)
				{
					start_time = Time.time;
					for (int i = 0; i < arrImgFrame.Length; i++)
					{
						Image img1 = arrImgFrame [i];
						Vector3 scale1 = img1.transform.localScale;
						if (scale1.x >= 1.6)
						{
							img1.transform.localScale = new Vector3 (1, 1, 1);
							Color colorA = img1.color;
							colorA.a = 1f;
							img1.color = colorA;
						}
						else
						{
							img1.transform.localScale = new Vector3 (scale1.x + 0.03f, scale1.y + 0.03f, scale1.z + 0.03f);
							Color colorA = img1.color;
							colorA.a = colorA.a - 0.05f;
							img1.color = colorA;
						}
					}
				}
				yield return null;
			}
			HideBlinkPanel ();
		}

		/// <summary>
		/// Snapshot of the seat's state for DeSerializePlayer. Chips is stored as text, Cards by
		/// reference, and FinalCards is left out, so a restore keeps whatever FinalCards already
		/// holds.
		/// </summary>
		public PlayerControllerRecord SerlializePlayer()
		{
			return new PlayerControllerRecord
			{
				PhotonID = PhotonID,
				Name = Name,
				Chips = Chips.ToString(),
				Hammers = Hammers,
				IsLocalPlayer = IsLocalPlayer,
				GlobalPosition = GlobalPosition,
				LocalPosition = LocalPosition,
				IsDealer = IsDealer,
				ChaalType = ChaalType,
				PlayerType = PlayerType,
				Cards = Cards,
				PreviousChaal = PreviousChaal,
				IsBot = IsBot,
				PlayerData = PlayerData,
			};
		}

		/// <summary>
		/// Copies the record back, then redraws labels and markers through RestoreView; Chips is
		/// parsed back from its text form.
		/// </summary>
		public void DeSerializePlayer(PlayerControllerRecord Record)
		{
			PhotonID = Record.PhotonID;
			Chips = Convert.ToDecimal(Record.Chips);
			Name = Record.Name;
			Hammers = Record.Hammers;
      		IsLocalPlayer = Record.IsLocalPlayer;
			GlobalPosition = Record.GlobalPosition;
			LocalPosition = Record.LocalPosition;
			IsDealer = Record.IsDealer;
			ChaalType = Record.ChaalType;
			PlayerType = Record.PlayerType;
			Cards = Record.Cards;
			PreviousChaal = Record.PreviousChaal;
			IsBot = Record.IsBot;
			PlayerData = Record.PlayerData;
			RestoreView();
		}

		/// <summary>
		/// Rebuilds the seat from a server user record. Dealer is set when PlayerType is "D". Cards
		/// and FinalCards are replaced only when the record has them, otherwise the previous values
		/// stay.
		/// </summary>
		public void RestorePlayer(model.UserData User)
		{
			PhotonID = User.ActorNr;
			GlobalPosition = User.Position;
			if (User.ActorDetail.PlayerType.Equals ("D"))
			{
				IsDealer = true;
			}
			else
			{
				IsDealer = false;
			}

			if (User.Cards != null)
			{
				Cards = User.Cards.ToArray ();
			}

			if (User.FinalCards != null)
			{
				FinalCards = User.FinalCards.ToArray ();
			}

			SetDealer (IsDealer);

			// Same net, truncated score as in SetData, written through SetScore so Chips and the
			// label agree.
			decimal score = User.Score;
			decimal diff = User.Difference;

			decimal newScore = score - diff;
			var scoreParts = newScore.ToString ().Split ('.');
			var FinalScore = scoreParts [0];
			newScore = Convert.ToDecimal (FinalScore);

			SetScore (newScore);
			Debug.Log (GetType ().Name + ">>>>>>>>>>>>>>>>>>>>>>Update Data On REstore");
			PlayerName.text = User.ActorDetail.UserName;
			// The net value Chips holds, as SetScore just wrote it, not the server's raw score.
			PlayerScore.text = CommonUtils.getCoinsInWord(Chips);
			Debug.Log("%%%%%%%%%%%%%%%%%%%%%%    Score    %%%%%%%%%%%%%%%%%%%%%%%%%%%     " + User.Score.ToString());
			if (!string.IsNullOrEmpty (User.ActorDetail.ProfilePicUrl))
			{
				SetProfileImage = User.ActorDetail.ProfilePicUrl;
				StartCoroutine (CommonUtils.SetImageFromURL (this, User.ActorDetail.ProfilePicUrl, PlayerImage));
			}
			SetHammers(Convert.ToInt32(User.Hammer));
			// State strings are matched exactly. "Active" shows the panel and state, "Pack" also
			// shows the pack marker and deactivates the seat, "InActive" shows the panel and
			// deactivates it, and any other value adds nothing.
			if (User.ActorDetail.PlayerState.Equals("Active"))
			{
				ShowCardsPanel();
				ShowState();
				if (User.ActorDetail.IsCardSeen)
				{

					// The local player sees its own cards drawn face up, while other seats only
					// get the seen marker.
					if (this is MyPlayerController)
					{
						HideSeeCardsButton();
						ChaalType = CHAAL;
						ShowCardsValues();//Using this to display mycards after reconnecting while player is seen 
					}
					else
					{
						ShowCardsSeenObject();
						ChaalType = CHAAL;
					}
				}
				else
				{
					if (this is MyPlayerController)
					{
						ShowSeeCardsButton();
					}
				}
			}
			else if (User.ActorDetail.PlayerState.Equals("Pack"))
			{
				ShowCardsPanel();
				ShowState();
				ShowPackObject();
				GetComponent<DisabledState>().DeActiveState();
			}
			else if (User.ActorDetail.PlayerState.Equals("InActive"))
			{
				ShowCardsPanel();
				GetComponent<DisabledState>().DeActiveState();
			}
			// Reads PlayerData, so PlayerData must already be set by SetData or a record before
			// this restore.
			StartCoroutine(CommonUtils.SetImageFromURL(this, PlayerData.ProfilePicUrl, PlayerImage));
		}

		/// <summary>
		/// Redraws the view from fields only. It needs a DisabledState component on the same object
		/// when PlayerType is 1 or 2.
		/// </summary>
		private void RestoreView()
		{
			PlayerScore.text = CommonUtils.getCoinsInWord(Chips);
			JsonData.JsonUtils.UserInfo jsonData = PlayerConfig.GetFullEntertainmentCommonData();
			JsonData.JsonUtils.UserModel[] UserProfile = jsonData.UserProfile;
			string TablePlayerName = UserProfile[0].UserName;
			PlayerName.text = PlayerData.UserName;
			if (ChaalType == CHAAL)
			{
				ShowCardsSeenObject();
			}

			if (PlayerType == 1)
			{
				ShowPackObject();
				GetComponent<DisabledState>().DeActiveState();
			}

			if (PlayerType == 2)
			{
				GetComponent<DisabledState>().DeActiveState();
			}
			StartCoroutine(CommonUtils.SetImageFromURL(this, PlayerData.ProfilePicUrl, PlayerImage));
		}
	}
}

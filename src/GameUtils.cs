/*
 * Static helpers shared by the game's scenes: popup and loader prefabs loaded from Resources, a
 * flat JSON parser, preference flags, card dealing and card-string encoding, Photon room and
 * player property writers, and coroutine animations. Dealing draws from one static 52-card deck
 * that shuffleCards reshuffles in place using a cryptographic random source, and that same source
 * picks the dealer. Cards travel as strings built by getFormattedStringFromCardArray and read back
 * by getCardArrayFromString or getCardPairFromString. The property setters resend the keys they
 * leave unchanged alongside the one they change. The IEnumerator methods must be run with
 * StartCoroutine by a MonoBehaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;
using ExitGames.Client.Photon;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Collections;
using System.Security.Cryptography;
using DG.Tweening;
using AssemblyCSharp;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public class GameUtils:IBaseGameScript {

	/// <summary>
	/// Four suits with thirteen numbers each (2 to 14), giving 52 entries. The array is shared by
	/// every caller and reordered in place by shuffle, so the order left by one deal is the
	/// starting order of the next.
	/// </summary>
	private static Card[] cards = {new Card(GameConstants.CARD_TYPE_CLUBS,2),new Card (GameConstants.CARD_TYPE_CLUBS,3),
		new Card (GameConstants.CARD_TYPE_CLUBS,4),new Card (GameConstants.CARD_TYPE_CLUBS,5),new Card (GameConstants.CARD_TYPE_CLUBS,6),
		new Card (GameConstants.CARD_TYPE_CLUBS,7),new Card (GameConstants.CARD_TYPE_CLUBS,8),new Card (GameConstants.CARD_TYPE_CLUBS,9),
		new Card (GameConstants.CARD_TYPE_CLUBS,10),new Card (GameConstants.CARD_TYPE_CLUBS,14),new Card (GameConstants.CARD_TYPE_CLUBS,13),
		new Card (GameConstants.CARD_TYPE_CLUBS,12),new Card (GameConstants.CARD_TYPE_CLUBS,11),new Card (GameConstants.CARD_TYPE_DIAMONDS,2),
		new Card (GameConstants.CARD_TYPE_DIAMONDS,3),new Card (GameConstants.CARD_TYPE_DIAMONDS,4),new Card (GameConstants.CARD_TYPE_DIAMONDS,5),
		new Card (GameConstants.CARD_TYPE_DIAMONDS,6),new Card (GameConstants.CARD_TYPE_DIAMONDS,7),new Card (GameConstants.CARD_TYPE_DIAMONDS,8),
		new Card (GameConstants.CARD_TYPE_DIAMONDS,9),new Card (GameConstants.CARD_TYPE_DIAMONDS,10),new Card (GameConstants.CARD_TYPE_DIAMONDS,14),
		new Card (GameConstants.CARD_TYPE_DIAMONDS,13),new Card (GameConstants.CARD_TYPE_DIAMONDS,12),new Card (GameConstants.CARD_TYPE_DIAMONDS,11),
		new Card (GameConstants.CARD_TYPE_HEARTS,2),new Card (GameConstants.CARD_TYPE_HEARTS,3), new Card (GameConstants.CARD_TYPE_HEARTS,4),
		new Card (GameConstants.CARD_TYPE_HEARTS,5),new Card (GameConstants.CARD_TYPE_HEARTS,6),new Card (GameConstants.CARD_TYPE_HEARTS,7),
		new Card (GameConstants.CARD_TYPE_HEARTS,8),new Card (GameConstants.CARD_TYPE_HEARTS,9),new Card (GameConstants.CARD_TYPE_HEARTS,10),
		new Card (GameConstants.CARD_TYPE_HEARTS,14),new Card (GameConstants.CARD_TYPE_HEARTS,13), new Card (GameConstants.CARD_TYPE_HEARTS,12),
		new Card (GameConstants.CARD_TYPE_HEARTS,11), new Card (GameConstants.CARD_TYPE_SPADES,2),new Card (GameConstants.CARD_TYPE_SPADES,3),
		new Card (GameConstants.CARD_TYPE_SPADES,4),new Card (GameConstants.CARD_TYPE_SPADES,5),new Card (GameConstants.CARD_TYPE_SPADES,6),
		new Card (GameConstants.CARD_TYPE_SPADES,7),new Card (GameConstants.CARD_TYPE_SPADES,8), new Card (GameConstants.CARD_TYPE_SPADES,9),
		new Card (GameConstants.CARD_TYPE_SPADES,10),new Card (GameConstants.CARD_TYPE_SPADES,14),new Card (GameConstants.CARD_TYPE_SPADES,13),
		                              new Card (GameConstants.CARD_TYPE_SPADES,12),new Card (GameConstants.CARD_TYPE_SPADES,11)};

	/// <summary>
	/// Instantiates the confirm prefab under parent and centres it there. The scale is reset to 1
	/// because SetParent keeps the world scale by default. Neither button closes the popup: both
	/// pass it to callback, which must hide or destroy it, for example with hideAlert.
	/// </summary>
	public static GameObject showConfirmAlert(GameObject parent,String message, IAlertResult callback)
	{
		GameObject popupView= Instantiate (Resources.Load ("alert-confirm-popup"))as GameObject;
		popupView.transform.SetParent (parent.transform);
		popupView.transform.position = new Vector2 (parent.transform.position.x, parent.transform.position.y);
		popupView.transform.localScale = new Vector3(1,1,1);
		AlertPopup alertViewScript = popupView.GetComponent<AlertPopup> ();
		alertViewScript.messageText.text = message;
		alertViewScript.btnOk.onClick.AddListener(()=>{
			callback.btnAlertOkClicked(popupView);
		});
		alertViewScript.btnCancel.onClick.AddListener(()=>{
			callback.btnAlertCancelClicked(popupView);

		});
		return popupView;
	}

	/// <summary>
	/// Places the popup the same way as showConfirmAlert, but OK deactivates and destroys it here.
	/// The returned object lets callers add more listeners, as ServerResultHandler does.
	/// </summary>
	public static GameObject showAlert(GameObject parent, String message)
	{
		GameObject popupView= Instantiate (Resources.Load ("alert-popup"))as GameObject;
		popupView.transform.SetParent (parent.transform);
		popupView.transform.position = new Vector2 (parent.transform.position.x, parent.transform.position.y);
		popupView.transform.localScale = new Vector3(1,1,1);
		AlertPopup alertViewScript = popupView.GetComponent<AlertPopup> ();
		alertViewScript.messageText.text = message;
		alertViewScript.btnOk.onClick.AddListener(()=>{
			popupView.SetActive(false);
			UnityEngine.Object.Destroy (popupView);
		});
		return popupView;
	}
	public static void hideAlert(GameObject alertView)
	{
		// Unity's bool test is false for null and for destroyed objects, so a second call, or a
		// call on a popup that OK already removed, does nothing; hideLoader uses the same test.
		if(alertView)
		{
			alertView.SetActive (false);
			UnityEngine.Object.Destroy (alertView);
		}
	}

	public static GameObject showLoader(GameObject parent)
	{
		GameObject loadingView= Instantiate (Resources.Load ("loading-view"))as GameObject;
		loadingView.transform.SetParent (parent.transform);
		loadingView.transform.position = new Vector2 (parent.transform.position.x, parent.transform.position.y);
		loadingView.transform.localScale = new Vector3(1,1,1);
		return loadingView;
	}

	public static void hideLoader(GameObject loadingView)
	{
		if (loadingView) {
			loadingView.SetActive (false);
			UnityEngine.Object.Destroy (loadingView);
		}
	}

	public static IEnumerator downloadAndSetImage(String pictureURL, Image imageView)
	{
		// An empty URL leaves the image unchanged. The new sprite reuses the current sprite's rect
		// and pivot, so imageView must already hold a sprite, and the downloaded texture is cut to
		// that rect.
		if(pictureURL.Length>0)
		{
			WWW www = new WWW(pictureURL);
			yield return www;
			Texture2D ui_texture = www.texture;

			if(ui_texture!=null)
			{
				Sprite sprite = Sprite.Create(ui_texture, imageView.sprite.textureRect, imageView.sprite.pivot);
				if(sprite!=null)
				{
					imageView.sprite=sprite;
				}
			}
		}
	}

    /// <summary>
    /// Flat objects only. A comma splits pairs only when a colon follows it before the next comma,
    /// so a value containing a comma stays whole; a repeated key makes Add throw.
    /// </summary>
    public static Dictionary<string, string> dictionaryFromJson(string jsonString)
	{
		jsonString = jsonString.Replace ("\"", string.Empty);
		jsonString = jsonString.Remove (0, 2);
		jsonString = jsonString.Remove (jsonString.Length - 2, 2);

		// For a:1,b:x,y,c:2 the pieces are a:1, b:x,y and c:2.
		String[] texts=Regex.Split(jsonString, ",(?=[^,:]*:)");
		Dictionary<string, string> result=new Dictionary<string, string>();
		for(int i=0;i<texts.Length;i++)
		{
			string text=texts[i];
			// This splits on either character, not on the two-character sequence. The quotes are
			// already gone, so it splits at colons. A value holding one colon, such as 10:30,
			// comes back as two pieces, which the branch below joins.
			String[] pairText=text.Split("\":".ToCharArray());
			string key=pairText[0].Replace("\"", string.Empty);
			string value=pairText[1].Replace("\"", string.Empty);
			if(pairText.Length>2)
			{
				value=value+":"+pairText[2].Replace("\"", string.Empty);
			}
			key=Regex.Unescape(key);
			value=Regex.Unescape(value);
			result.Add(key, value);
		}
		return  result;
	}

	/// <summary>
	/// The preference string is compared case-insensitively with true; any other text, including
	/// empty, gives false. The two methods below follow the same rule.
	/// </summary>
	public static bool isGuestUser()
	{
		string isGuestStr=GamePrefs.getIsGuest();

		if(isGuestStr.ToLower()=="true"){
			return true;
		}
		return false;
	}

	public static bool isSoundEnabled()
	{
		string isSoundEnabled=GamePrefs.getIsSound();
		if(isSoundEnabled.ToLower()=="true"){
			return true;
		}
		return false;
	}

	public static bool isVibrateEnabled()
	{
		string isVibrateEnabled=GamePrefs.getIsVibrate();
		if(isVibrateEnabled.ToLower()=="true"){
			return true;
		}
		return false;
	}

	/// <summary>
	/// Counts players whose PlayerState, stored by setPlayerState as the string of an int, equals
	/// the active constant. Every player must carry that property, and int.Parse throws on
	/// non-numeric text.
	/// </summary>
	public static int getActivePlayers(PhotonPlayer[] photonPlayerList)
	{
		int activePlayerCount=0;
		for (int i=0; i<photonPlayerList.Length; i++) {

			PhotonPlayer player=photonPlayerList[i];
			string state=player.customProperties["PlayerState"].ToString();
			if(int.Parse(state)==GameConstants.PLAYER_STATE_ACTIVE)
			{
				activePlayerCount+=1;
			}
		}
		return activePlayerCount;
	}

	/// <summary>
	/// Deals three cards per player from the top of the freshly shuffled shared deck; for example,
	/// 4 players take indexes 0 to 11. playerCount must be at most 17, because 18 players would
	/// need 54 of the 52 cards.
	/// </summary>
	public static Card[] shuffleCards(int playerCount)
	{
		int cardCount=playerCount*3;
		GameUtils.shuffle (cards);
		Card[] shuffleCardArray = new Card[cardCount];
		for(int i=0;i<cardCount;i++){
			shuffleCardArray[i]=cards[i];
		}
		return shuffleCardArray;
	}

	/// <summary>
	/// Writes each card as type,number and joins the cards with underscores. For example, types 1
	/// and 3 with numbers 14 and 2 give 1,14_3,2. An empty array gives an empty string.
	/// </summary>
	public static String getFormattedStringFromCardArray(Card[] arrCard)
	{
		String result=string.Empty;
		for (int i = 0; i<arrCard.Length; i++) {
			Card card=arrCard[i];
			result+=card.cardType+","+card.cardNumber;
			if(i<arrCard.Length-1){
				result+="_";
			}
		}
		return result;
	}

	/// <summary>
	/// RemoveEmptyEntries skips doubled or trailing underscores, so 1,14__3,2_ still yields two
	/// cards. Each piece must hold two integers, or int.Parse throws.
	/// </summary>
	public static Card[] getCardArrayFromString(String formattedCardString)
	{
		char[] arrChar=("_").ToCharArray();
		char[] arrSeparator=(",").ToCharArray();
		string[] arrCardString= formattedCardString.Split(arrChar,StringSplitOptions.RemoveEmptyEntries);
		Card[] arrCard=new Card[arrCardString.Length];
		for(int i=0;i<arrCardString.Length;i++)
		{
			string cardString=arrCardString[i];
			string[] arrSingleCardString=cardString.Split(arrSeparator,StringSplitOptions.RemoveEmptyEntries);
			Card card = new Card (int.Parse (arrSingleCardString [0]), int.Parse (arrSingleCardString [1]));
			arrCard[i]=card;
		}
		return arrCard;
	}
	/// <summary>
	/// Parses into a fixed three-slot array. Fewer than three entries leave trailing nulls, and
	/// more than three throw IndexOutOfRangeException.
	/// </summary>
	public static Card[] getCardPairFromString(String cardValue)
	{
		Card[] cardPair=new Card[3];
		String[] arrCardString= cardValue.Split("_".ToCharArray(),StringSplitOptions.RemoveEmptyEntries);
		for(int index = 0;index<arrCardString.Length; index++){

			String[] arrSingleCardString=arrCardString[index].Split(",".ToCharArray(),StringSplitOptions.RemoveEmptyEntries);
			Card card = new Card (int.Parse (arrSingleCardString [0]), int.Parse (arrSingleCardString [1]));
			cardPair[index]=card;
		}
		return cardPair;

	}

	/// <summary>
	/// Picks one player uniformly at random; the list must not be empty.
	/// </summary>
	public static PhotonPlayer getDealer(PhotonPlayer[] photonPlayerList)
	{
		int randomIndex=GameUtils.nextRandomIndex(photonPlayerList.Length);
		return photonPlayerList [randomIndex];
	}

	private static readonly RandomNumberGenerator randomSource = RandomNumberGenerator.Create();

	/// <summary>
	/// Rejection sampling removes modulo bias. For maxExclusive 52, uint.MaxValue % 52 is 47, so
	/// limit is 4294967248, which is 52 times 82595524. Draws at or above limit are retried,
	/// leaving each remainder 0 to 51 equally likely. maxExclusive must be positive, because 0
	/// divides by zero.
	/// </summary>
	private static int nextRandomIndex(int maxExclusive)
	{
		byte[] buffer = new byte[4];
		uint limit = uint.MaxValue - (uint.MaxValue % (uint)maxExclusive);
		uint value;
		do {
			randomSource.GetBytes(buffer);
			value = BitConverter.ToUInt32(buffer, 0);
		} while (value >= limit);
		return (int)(value % (uint)maxExclusive);
	}

	/// <summary>
	/// Fisher-Yates shuffle: walking down from the last index, each slot swaps with a random index
	/// from 0 up to and including itself, so every order is equally likely.
	/// </summary>
	private static void shuffle(Card[] arrCards)
	{
		for (int i = arrCards.Length - 1; i > 0; i--)
		{
			int j = GameUtils.nextRandomIndex (i + 1);
			Card temp = arrCards[i];
			arrCards[i] = arrCards[j];
			arrCards[j] = temp;
		}
	}

	/// <summary>
	/// The current GameDealer is copied from room so that both keys go out in one
	/// SetCustomProperties call. The write goes to PhotonNetwork.room.
	/// </summary>
	public static void setGameState(int gameState, Room room)
	{
		Hashtable properties = new Hashtable();
		object dealer=room.customProperties["GameDealer"];
		if (dealer!=null){
			properties.Add ("GameDealer", dealer.ToString());
		}
		properties.Add ("GameState", gameState.ToString ());
		PhotonNetwork.room.SetCustomProperties (properties);
	}

	/// <summary>
	/// Same pattern as setGameState: the existing GameState is copied alongside the new dealer id.
	/// </summary>
	public static void setGameDealer(String dealer_user_id, Room room)
	{
		Hashtable properties = new Hashtable();
		object gameState = room.customProperties["GameState"];
		if (gameState!=null){
			properties.Add ("GameState", gameState.ToString());
		}
		properties.Add ("GameDealer", dealer_user_id);
		PhotonNetwork.room.SetCustomProperties (properties);
	}


	/// <summary>
	/// Resends Name, Points, Pic, UserId and PlayerState with the new card value. All five must
	/// already be set, because ToString is called on each without a null check.
	/// </summary>
	public static void setPlayerCardValue(String cardValue,PhotonPlayer photonPlayer)
	{
		Hashtable properties = new Hashtable();
		String name = photonPlayer.customProperties["Name"].ToString();
		String points = photonPlayer.customProperties["Points"].ToString();
		String pic = photonPlayer.customProperties["Pic"].ToString();
		String userId = photonPlayer.customProperties["UserId"].ToString();
		String playerState = photonPlayer.customProperties["PlayerState"].ToString();
		properties.Add ("PlayerCard", cardValue);
		properties.Add ("Name", name);
		properties.Add ("Points", points);
		properties.Add ("Pic", pic);
		properties.Add ("UserId", userId);
		properties.Add ("PlayerState", playerState);
		photonPlayer.SetCustomProperties (properties);
	}
	/// <summary>
	/// Same resend pattern as setPlayerCardValue, but PlayerCard is optional. PlayerState is stored
	/// as a string, the form that getActivePlayers parses.
	/// </summary>
	public static void setPlayerState(int playerState,PhotonPlayer photonPlayer)
	{
		Hashtable properties = new Hashtable();
		String name = photonPlayer.customProperties["Name"].ToString();
		String points = photonPlayer.customProperties["Points"].ToString();
		String pic = photonPlayer.customProperties["Pic"].ToString();
		String userId = photonPlayer.customProperties["UserId"].ToString();
		object cardValue=photonPlayer.customProperties["PlayerCard"];
		if (cardValue!=null){
			properties.Add ("PlayerCard", cardValue.ToString());
		}
		properties.Add ("Name", name);
		properties.Add ("Points", points);
		properties.Add ("Pic", pic);
		properties.Add ("UserId", userId);
		properties.Add ("PlayerState", playerState.ToString());

		photonPlayer.SetCustomProperties (properties);
	}

	/// <summary>
	/// Fills the profile keys from GamePrefs for the local player and keeps any PlayerCard and
	/// PlayerState already set, so a profile refresh does not drop them.
	/// </summary>
	public static void updatePlayerProfileData()
	{
		Hashtable properties = new Hashtable();
		properties.Add ("Name", GamePrefs.getUserName());
		properties.Add ("Points", GamePrefs.getScore());
		properties.Add ("Pic", GamePrefs.getUserProfilePicUrl());
		properties.Add ("UserId", GamePrefs.getUserId());

		object cardValue=PhotonNetwork.player.customProperties["PlayerCard"];
		if (cardValue!=null){
			properties.Add ("PlayerCard", cardValue.ToString());
		}
		object playerState=PhotonNetwork.player.customProperties["PlayerState"];
		if (playerState!=null){
			properties.Add ("PlayerState", playerState.ToString());
		}
		PhotonNetwork.player.SetCustomProperties (properties, null, true);
	}

	public static String getFormattedCoinsText(long coins)
	{
		// Groups thousands, so 1234567 gives 1,234,567. Zero gives an empty string because the
		// format has no mandatory digit.
		return coins.ToString("##,#");
    }

	/// <summary>
	/// Speeds up by 5 each frame until the counter passes 360 (73 frames), then slows by 0.5 each
	/// frame from 360, which takes at least 720 more frames. Rotate takes degrees, so each step is
	/// speed times Deg2Rad, about 6.3 degrees at speed 360. The loop ends once speed reaches zero
	/// and the quaternion z is not positive, and the starting rotation is then restored.
	/// </summary>
	public static IEnumerator rotateImageEffect(GameObject obj)
	{
		Quaternion initialRotation=obj.transform.localRotation;
		float speed=0.0f;
		float speedIncrement=0.0f;
		float speedDecrement=360.0f;
		float rotation=1.0f;
		bool isRotation=true;
		while(isRotation)
		{
			obj.transform.Rotate(Vector3.forward,speed*Mathf.Deg2Rad);


			speedIncrement+=5.0f;
			speed=speedIncrement;

			rotation=obj.transform.localRotation.z;
			if(speedIncrement>360.0f)
			{
				speedDecrement-=0.5f;
				speed=speedDecrement;
				if(rotation<=0.0f && speedDecrement<=0.0f)
				{
					isRotation=false;
				}
			}
			yield return new WaitForEndOfFrame();
		}
		obj.transform.localRotation=initialRotation;
		yield return null;
	}

	/// <summary>
	/// Turns obj once around z over 0.5 seconds while scaling it toward 2. Once the lerped x
	/// reaches 1.5, the start becomes the current scale and the target becomes 1, so it shrinks
	/// back. Lerp clamps t/duration above 1.
	/// </summary>
	public static IEnumerator rotateAndScaleImageEffect(GameObject obj)
	{
		
		float duration = 0.5f;
		float startRotation = obj.transform.eulerAngles.z;
		float endRotation = startRotation + 360.0f;
		float t = 0.0f;
		Vector3 startScale = obj.transform.localScale;
		Vector3 endScale = new Vector3 (2, 2, 2);

		while (t < duration)
		{
			t += Time.deltaTime;
			float zRotation = Mathf.Lerp(startRotation, endRotation, t / duration) % 360.0f;
			Vector3 finalScale = Vector3.Lerp (startScale, endScale, t/duration);

			if (finalScale.x >= 1.5f) {
				startScale  = obj.transform.localScale;
				endScale = new Vector3(1,1,1);
			}

			obj.transform.eulerAngles = new Vector3(obj.transform.eulerAngles.x, obj.transform.eulerAngles.y, zRotation);
			obj.transform.localScale = finalScale;

			yield return null;
		}
	}

	/// <summary>
	/// Counts up by one thirtieth of game_score (at least 1), one step per frame, then shows the
	/// exact total. For 3000 the step is 100: it shows 0 to 3000 over 31 frames, then 3100 exceeds
	/// the total and the label is set to 3000.
	/// </summary>
	public static IEnumerator chipCountAnimation(Text chipsCountTxt, long game_score)
	{
		long score_increment_delta=game_score/30;
		if (score_increment_delta <= 0) {
			score_increment_delta = 1;
		}
		long incremental_score=0;
		bool isCountChip=true;
		while(isCountChip)
		{
			if (incremental_score <= game_score) {
				chipsCountTxt.text = GameUtils.getFormattedCoinsText (incremental_score);
				incremental_score += score_increment_delta;
			}else if (incremental_score > game_score) {
				chipsCountTxt.text = GameUtils.getFormattedCoinsText (game_score);
				isCountChip = false;
			}
			new WaitForSeconds (0.1f);
			yield return null;
		}
	}

	public static IEnumerator hammerPushAnimation(Image img)
	{
		float duration = 0.6f;
		float startRotation=img.transform.eulerAngles.z;
		float endRotation=startRotation-90.0f;
		float t = 0.0f;
		bool isStopAnim=false;
		bool isReverse = false;
		while(!isStopAnim)
		{
			// Turns img by minus 90 degrees about z over 0.6 seconds, lerping from its starting
			// angle.
			if (t < duration)
			{
				t += Time.deltaTime;
				float zRotation = Mathf.Lerp(startRotation, endRotation, t / duration) % 360.0f;
				img.transform.eulerAngles = new Vector3(img.transform.eulerAngles.x, img.transform.eulerAngles.y, zRotation);
			}
			yield return null;
		}
	}
}

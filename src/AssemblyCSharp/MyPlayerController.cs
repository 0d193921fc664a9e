/*
 * Drives the local player's seat in a three-card game. While enabled, it subscribes to
 * notifications that reveal the card faces and update the score, and it wires the see-card button
 * to post a notification. It overrides base hooks for seeing cards, scores, hammers, vibration and
 * turn timers. Hammer counts are written to stored player data, and both timer-expiry hooks
 * broadcast a time-up network event carrying the user ID and the table's pack time.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using JsonData;
using Pathfinding.Serialization.JsonFx;

namespace AssemblyCSharp
{
    public class MyPlayerController : PlayerController
    {

        public const string UPDATE_USER_SCORE = "UpdateUserScore";

        public MyPlayerController()
        {
        }

        private void OnEnable()
        {
            // Each subscription here has a matching removal in OnDisable, so a new notification
            // must be added to both methods.
            this.AddObserver(ShowCardWithNumber, "ShowCardNumber");
            this.AddObserver(UpdateScore, UPDATE_USER_SCORE);
        }

        private void OnDisable()
        {
            this.RemoveObserver(ShowCardWithNumber, "ShowCardNumber");
            this.RemoveObserver(UpdateScore, UPDATE_USER_SCORE);
        }

        public override void Start()
        {
           
            VLog.d("MyPlayerController:Start");
            base.Start();
            // The button does not reveal cards itself; it only posts CARD_SEE, and the observer of
            // that notification decides what happens.
            SeeCardButton.onClick.AddListener(delegate ()
            {
                this.PostNotification(CARD_SEE);
            });
        }


		public override void SeeCard()
		{
			// Only this path sets CardShowRunning; SeeCardJoker skips it.
			CardShowRunning = true;
			HideSeeCardsButton ();
			ChaalType = CHAAL;
			StartSeeCardAnimation();
		}

		public override void SeeCardJoker()
		{
			HideSeeCardsButton ();
			ChaalType = CHAAL;
			StartSeeCardJokerAnimation ();
		}

		public void ShowCardWithNumber(object sender,object args){
			// Each path is "cards/" plus the card's type and number joined by an underscore,
			// loaded from Resources; Cards needs at least three entries or the indexing throws.
			string Card1Name = "cards/" + Cards [0].cardType.ToString () + "_" + Cards [0].cardNumber.ToString ();
			string Card2Name = "cards/" + Cards [1].cardType.ToString () + "_" + Cards [1].cardNumber.ToString ();
			string Card3Name = "cards/" + Cards [2].cardType.ToString () + "_" + Cards [2].cardNumber.ToString ();
			VLog.d ("ShowCardWithNumber","Card1", Card1Name, "Card2", Card2Name, "Card3", Card3Name);
			Card1.sprite = Resources.Load<Sprite> (Card1Name);
			Card2.sprite = Resources.Load<Sprite> (Card2Name);
			Card3.sprite = Resources.Load<Sprite> (Card3Name);
		}

		public override void SetScore (decimal Score)
		{
			base.SetScore (Score);
			VLog.d ("Player Properties Changed".Colored(Colors.yellow), " PLAYER   "+Score);		
		}

        public void UpdateScore(object sender, object args)
        {
            // args must be a string holding a decimal: a non-string throws InvalidCastException
            // and unparsable text throws FormatException. Calling base.SetScore bypasses this
            // class's SetScore override and its log line.
            string score = (string)args;
            base.SetScore(decimal.Parse(score));
            VLog.d("SCORE DEALER CHANGE".Colored(Colors.brown), " PLAYER   " + score);

        }

        public override void SetHammers(long Hammers){
			base.SetHammers (Hammers);
			// The new count is stored as a string in the saved player data.
			PlayerDataModel player = PlayerConfig.GetPlayerData ();
			player.Hammer = Hammers.ToString ();
			PlayerConfig.SavePlayerData (player);
		}

		public override void Vibrate(){
			SoundManager.instance.vibrate ();
		}

		public override void TimeRunningOut(){
			SoundManager.instance.StartAudioTimeUpSound();
			// Table and score lookups read element 0, so an empty TableInfo or Score array throws
			// here. The payload carries only UserId and PackTime.
			JsonUtils.UserInfo data = PlayerConfig.GetFullEntertainmentCommonData();
			JsonUtils.TableModel[] tableInfo = data.TableInfo;
			JsonUtils.UserModel[] users = data.UserProfile;
			JsonUtils.CommonUserData commonUserData = PlayerConfig.GetCommonUserData();
			string UserName = commonUserData.Score[0].UserName;
			string PackTime = tableInfo[0].PackTime;
			string PackTimeEx =  tableInfo[0].PackTimeExtended;
			PlayerDataModel player = PlayerConfig.GetPlayerData();
			string UserID= player.UserID;
			
			Dictionary<string, string> packDic = new Dictionary<string, string>() {
				{ "UserId", UserID},
				{ "PackTime", PackTime}
			};
			string packJson = JsonWriter.Serialize (packDic);
			Debug.Log ("APPLE    " + packJson);
			RaiseEventOptions raiseEventOptions = new RaiseEventOptions();
			raiseEventOptions.Receivers = ReceiverGroup.All;
			
			// ReceiverGroup.All includes the sending client itself, and the true argument requests
			// reliable delivery.
			PhotonNetwork.RaiseEvent(PhotonEventCodes.TIME_UP_EVENT, packJson, true, raiseEventOptions);
			
		}

		public override void ExtendedTimeRunningOut() {
			// Builds and sends the same payload, with the same PackTime field and event code, as
			// TimeRunningOut.
			SoundManager.instance.StartAudioTimeUpSound();
			JsonUtils.UserInfo data = PlayerConfig.GetFullEntertainmentCommonData();
			JsonUtils.TableModel[] tableInfo = data.TableInfo;
			JsonUtils.UserModel[] users = data.UserProfile;
			JsonUtils.CommonUserData commonUserData = PlayerConfig.GetCommonUserData();
			string UserName = commonUserData.Score[0].UserName;
			string PackTime = tableInfo[0].PackTime;
			string PackTimeEx =  tableInfo[0].PackTimeExtended;
			PlayerDataModel player = PlayerConfig.GetPlayerData();
			string UserID= player.UserID;
			
			Dictionary<string, string> packDic = new Dictionary<string, string>() {
				{ "UserId", UserID},
				{ "PackTime", PackTime}
			};
			string packJson = JsonWriter.Serialize (packDic);
			Debug.Log ("APPLE    " + packJson);
			RaiseEventOptions raiseEventOptions = new RaiseEventOptions();
			raiseEventOptions.Receivers = ReceiverGroup.All;
			
			PhotonNetwork.RaiseEvent(PhotonEventCodes.TIME_UP_EVENT, packJson, true, raiseEventOptions);
			
		}

    }
}

/*
 * Wraps Photon PUN for a Teen Patti client. It connects to the Photon server, creates or joins
 * six-seat rooms in an SQL lobby, and forwards PUN callbacks to one attached IPhotonCallbacks
 * listener. Attach and Detach set that listener, and Connect2Server stores two actions that the
 * connection and join callbacks run later. Attach first, then connect, and join a room only after
 * OnConnectedToMaster. WebRPC calls go out through WebRPC and registerUser, and every reply
 * returns in OnWebRpcResponse, which picks a handler by searching the reply text for a keyword.
 * Each handler deserializes the reply, then posts a notification, raises one of the events, saves
 * through PlayerConfig or changes scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using static JsonData.JsonUtils;
using Pathfinding.Serialization.JsonFx;
using Photon;
using ExitGames.Client.Photon;
using System.Linq;
using Hashtable = ExitGames.Client.Photon.Hashtable;

namespace AssemblyCSharp
{
	
	/// <summary>
	/// Extends PunBehaviour, so PUN calls the overrides below on this component for network events.
	/// </summary>
	public class PhotonManager : Photon.PunBehaviour
	{
		/// <summary>
		/// Posted by the GetBot reply handler, with a PlayerDataModel filled from the bot data.
		/// </summary>
		public const string BOT_DATA_RECEIVED = "PhotonManager:Bot_data_received";
		/// <summary>
		/// Posted without data after a getuserdatanew reply has been saved through
		/// PlayerConfig.SaveCommonUserData.
		/// </summary>
		public const string SCORE_RECEIVED = "PhotonManager:ScoreReceived";
		/// <summary>
		/// Posted without data after table rules are saved, so receivers read them back from
		/// PlayerConfig.
		/// </summary>
		public const string INFO_DATA_RECEIVED = "PhotonManager.InfoDataReceived";
		/// <summary>
		/// Posted with the DealerChangeResponsePojo parsed from a dealerchange reply.
		/// </summary>
		public const string UPDATE_DEALER_IMAGE = "PhotonManager.UpdateDealerImage";
		/// <summary>
		/// Raised with the fixed text "success" when an updateplayername reply arrives.
		/// </summary>
		public delegate void DelegateDialogEditUserName(string msg);
		public event DelegateDialogEditUserName EventDialogEditUserName;

		/// <summary>
		/// Raised with the UserStats parsed from a getplayerstatic reply.
		/// </summary>
		public delegate void DelegateDialogUserStats(UserStats data);
		public event DelegateDialogUserStats EventDialogUserStats;

		/// <summary>
		/// Raised for both weekly and monthly leaderboard replies, so handlers cannot tell the two
		/// apart from the data alone.
		/// </summary>
		public delegate void DelegateLeaderboardDataReceived(List<LeaderBoard> data);
		public event DelegateLeaderboardDataReceived eventLeaderboardDataReceived;

		/// <summary>
		/// Raised with only the first Ranking of a rankingRules reply.
		/// </summary>
		public delegate void DelegateRankingDataReceived(Ranking data);
		public event DelegateRankingDataReceived eventRankingDataReceived;

		/// <summary>
		/// Raised with the list parsed from a getFriendList reply.
		/// </summary>
		public delegate void DelegateFriendListReceived(List<Friends> data);
		public event DelegateFriendListReceived eventFriendListReceived;

		/// <summary>
		/// Raised with the data parsed from an inviteFriend reply.
		/// </summary>
		public delegate void DelegateFriendRequestReceived(JoinOnRequestdata data);
		public event DelegateFriendRequestReceived eventFriendRequestReceived;
		

        /// <summary>
        /// Set by the first Awake and used as the shared access point for the other scripts.
        /// </summary>
        public static PhotonManager Instance = null;
		/// <summary>
		/// Holds a single listener. Each forwarding callback checks it for null, so nothing is
		/// forwarded while none is attached.
		/// </summary>
		private IPhotonCallbacks PhotonCallbacks = null;



		/// <summary>
		/// Keeps the first instance and destroys the GameObject of any later copy.
		/// DontDestroyOnLoad keeps the object across scene loads, so the listener and the stored
		/// actions survive scene changes.
		/// </summary>
		void Awake() 
		{
			if (PhotonManager.Instance == null) 
			{
				PhotonManager.Instance = this;
			}
			else if (PhotonManager.Instance != this) 
			{
				Destroy(gameObject);    
			}
			DontDestroyOnLoad(gameObject);
		}

		/// <summary>
		/// Replaces any earlier listener rather than adding to it. Passing null has the same effect
		/// as Detach.
		/// </summary>
		public void Attach(IPhotonCallbacks Callbacks)
		{
			PhotonCallbacks = Callbacks;
		}

		/// <summary>
		/// After this, PUN callbacks still log but reach no listener.
		/// </summary>
		public void Detach()
		{
			PhotonCallbacks = null;
		}

        /// <summary>
        /// OnReadyToCreateRoom runs from OnConnectedToMaster, and only in the TeenPattiGamePlay
        /// scene. OnRoomJoin runs on every OnJoinedRoom. This code never clears either one; only a
        /// later non-null argument to Connect2Server replaces it.
        /// </summary>
        System.Action OnReadyToCreateRoom;
        System.Action OnRoomJoin;

		/// <summary>
		/// A null argument leaves the action already stored in place. A call with no actions
		/// therefore keeps the ones from an earlier call.
		/// </summary>
		public bool Connect2Server(System.Action _OnReadyToCreateRoom = null, System.Action _OnRoomJoin = null)
		{
            if (_OnReadyToCreateRoom != null)
            {
                this.OnReadyToCreateRoom = _OnReadyToCreateRoom;
            }

            if (_OnRoomJoin != null)
            {
                this.OnRoomJoin = _OnRoomJoin;
            }

			// Do not join the lobby automatically.
			PhotonNetwork.autoJoinLobby = false;

			// Returns PUN's result for starting the connection. Success is reported later through
			// OnConnectedToPhoton and OnConnectedToMaster.
			return PhotonNetwork.ConnectUsingSettings ("v2");
		}

		/// <summary>
		/// Connects without touching the stored actions, so actions from an earlier call still run
		/// on the next master connection.
		/// </summary>
		public bool Connect2Server()
		{
			// Do not join the lobby automatically.
			PhotonNetwork.autoJoinLobby = false;

			return PhotonNetwork.ConnectUsingSettings ("v2");
		}

		/// <summary>
		/// Sends the profile as a CreateProfile WebRPC. A reply whose text contains "CreateProfile"
		/// is handled by the login branch of OnWebRpcResponse.
		/// </summary>
		public void registerUser(Dictionary<string,string> profile)
		{
			PhotonNetwork.WebRpc("CreateProfile",profile);
		}


		public bool IsMaster()
		{
			return PhotonNetwork.isMasterClient;
		}

		/// <summary>
		/// Takes every table setting as a string and stores them as room properties. Only the two
		/// pack times are parsed, and float.Parse throws on text that is not a number, before any
		/// request is sent.
		/// </summary>
		public bool CreateAndJoinGame(string LobbyName, 
			string RoomName, 
			string GameVariation = "",
			string TableId = "", 
			string BootAmount = "0",
			string AdminShare = "0",
			string MaxBlind = "0",
			string MaxChaal = "0",
			string MaxPot = "0",
			string DealerImage = "",
			string PackTime = "0",
			string PackTimeExtended = "0",
			string WaitingCharges = "0",
			string Forceslideshow = "0",
			string GameInterval = "0",
			string PrivateTableId = "",
			bool isPlayerFromLobby = false)
		{
			// The time property is the sum of both pack times, for example "15" and "5" give 20.
			// With the defaults it is 0.
			float packTime = float.Parse(PackTime) + float.Parse(PackTimeExtended);
			Debug.Log("enter in methode CreateAndJoinGame :: " + System.DateTime.Now.ToString());
			// An SqlLobby lets JoinRandomGame filter rooms by the lobby-visible property C0.
			TypedLobby lobby = new TypedLobby(LobbyName, LobbyType.SqlLobby);
            // An EmptyRoomTtl of 0 removes the room as soon as the last player leaves, and a
            // PlayerTtl of 2 ms keeps a dropped player's slot for almost no time.
            // CleanupCacheOnLeave false keeps a leaving player's cached events. MaxPlayers 6
            // matches the expected size in JoinRandomGame, and only C0 is exposed to lobby
            // queries.
            RoomOptions options = new RoomOptions()
			{
                Plugins = new string[]{"LatestTeenPatti"},
				PlayerTtl = 2, 
				IsOpen = true, 
				IsVisible = true, 
				EmptyRoomTtl = 0,
				CleanupCacheOnLeave = false, 
				MaxPlayers = 6, 
				CustomRoomPropertiesForLobby = new string[] 
				{ 
					"C0"
				}

			};

			// Room code reads these keys back by name, for example room_name in OnJoinedRoom and
			// game_id added by the StartGame reply handler.
			Hashtable customProps = new Hashtable();

			customProps.Add("room_name", RoomName);

			customProps.Add("game_name", "1");
			customProps.Add("admin_share", AdminShare);
			customProps.Add("boot_amount", BootAmount);
			customProps.Add("max_blind", MaxBlind);
			customProps.Add("max_chaal", MaxChaal);
			customProps.Add("max_pot", MaxPot);
			customProps.Add("DealerImage", DealerImage);
			customProps.Add("time", packTime);
			customProps.Add("waiting_charges", WaitingCharges);
			customProps.Add("PackTime", PackTime);
			customProps.Add("PackTimeExtended", PackTimeExtended);
			// The value 1 equals GAME_CHIPS in JoinRandomGame, so rooms created here match its "C0
			// = 1" filter.
			customProps.Add("C0", 1);
			customProps.Add("Forceslideshow", Forceslideshow);
			customProps.Add("GameInterval", GameInterval);
            customProps.Add("LobbyName", LobbyName);
            // GameVariation and Game_History come from PlayerPrefs. A missing key yields an empty
            // string.
            customProps.Add("GameVariation", PlayerPrefs.GetString("GAME_VARIATION"));
            customProps.Add("TableId", TableId);
            customProps.Add("Game_History", PlayerPrefs.GetString("GAME_HISTORY"));
            customProps.Add("PrivateTableId", PrivateTableId);
            // The static flag is copied and then reset, so it marks only this one room request.
            customProps.Add("isFromLobby", OpenCasinoItemHandler.IsPlayerComingFromLobby);
            OpenCasinoItemHandler.IsPlayerComingFromLobby = false;

            // Needs saved common user data with at least one Score entry. Otherwise indexing
            // Score[0] throws before the room request is sent.
            CommonUserData CommonUserData = PlayerConfig.GetCommonUserData();
           
            string PlayerTime = CommonUserData.Score[0].PlayerTime;
            customProps.Add("PlayerTime",PlayerTime);

            options.CustomRoomProperties = customProps;

            // Joins the room with this name if it exists and creates it with these options if not.
            // The options and properties take effect only on creation. The result arrives in
            // OnJoinedRoom or in one of the failure callbacks.
            return PhotonNetwork.JoinOrCreateRoom(RoomName, options, lobby);
		}

        

		/// <summary>
		/// Asks for any six-seat room in the named SQL lobby whose C0 equals 1. FillRoom fills
		/// rooms in order before using another. If no room matches, OnPhotonRandomJoinFailed tells
		/// the listener.
		/// </summary>
		public bool JoinRandomGame(string LobbyName)
		{
			
			TypedLobby lobby = new TypedLobby(LobbyName, LobbyType.SqlLobby);
			const int GAME_CHIPS = 1;
			// Builds the SQL filter text "C0 = 1".
			string sqlLobbyFilter = "C0 = " + GAME_CHIPS;

			Debug.Log("JoinRandomGame :: " + System.DateTime.Now.ToString());
			return PhotonNetwork.JoinRandomRoom (null, 6, MatchmakingMode.FillRoom, lobby, sqlLobbyFilter);
		}

		/// <summary>
		/// The string and byte-array overloads differ only in the value type. Both replies return
		/// through OnWebRpcResponse.
		/// </summary>
		public void WebRPC(string RPCName, Dictionary<string, string> data)
		{
			PhotonNetwork.WebRpc(RPCName, data);
		}

		public void WebRPC(string RPCName, Dictionary<string, byte[]> data)
		{
			PhotonNetwork.WebRpc(RPCName, data);
		}







		public bool IsConnected()
		{
			return PhotonNetwork.connected;
		}

		/// <summary>
		/// Forwards the first connection step. Requests that need the master server wait for
		/// OnConnectedToMaster.
		/// </summary>
		public override void OnConnectedToPhoton()
		{
            VLog.d("ConnectedToPhoton".Colored(Colors.red));
			if(PhotonCallbacks != null)
			{
				PhotonCallbacks.ServerConnected();
			}
		}

		/// <summary>
		/// With autoJoinLobby off, the client stays on the master server, where room requests can
		/// start. In the gameplay scene the stored room-creation action runs before the listener's
		/// ConnectedToMaster.
		/// </summary>
		public override void OnConnectedToMaster()
		{
            if (SceneManager.GetActiveScene().name == "TeenPattiGamePlay" && OnReadyToCreateRoom != null)
            {
                OnReadyToCreateRoom();
            }

            VLog.d("OnConnectedToMaster".Colored(Colors.red));
			if(PhotonCallbacks != null)
			{
				PhotonCallbacks.ConnectedToMaster();
			}
		}

		/// <summary>
		/// Only logs. The listener hears of the loss through ServerDisconnected in
		/// OnDisconnectedFromPhoton.
		/// </summary>
		public override void OnConnectionFail(DisconnectCause cause)
		{
			VLog.d("PhotonManager", "OnConnectionFail");
		}


		/// <summary>
		/// Only logs. PUN follows a successful create with OnJoinedRoom, so the creator also takes
		/// the join path.
		/// </summary>
		public override void OnCreatedRoom()
		{
            VLog.d("PhotonManager", "OnCreatedRoom");
		}
			
		/// <summary>
		/// The stored OnRoomJoin action runs before the listener's RoomJoined.
		/// </summary>
		public override void OnJoinedRoom()
		{
            if(OnRoomJoin != null)
            {
                OnRoomJoin();
            }
            
			string RoomName = PhotonNetwork.room.customProperties["room_name"] as string;
            VLog.d("PhotonManager", "OnJoinedRoom");

            if (PhotonCallbacks != null)
			{
                PhotonCallbacks.RoomJoined();
			}



		}

		public override void OnCustomAuthenticationFailed(string debugMessage)
		{
			VLog.d("PhotonManager", "OnCustomAuthenticationFailed");
		}

		public override void OnCustomAuthenticationResponse(Dictionary<string, object> data)
		{
			VLog.d("PhotonManager", "OnCustomAuthenticationResponse");
		}

		public override void OnDisconnectedFromPhoton()
		{
			VLog.d("PhotonManager", "OnDisconnectedFromPhoton");
			if(PhotonCallbacks != null)
			{
				PhotonCallbacks.ServerDisconnected();
			}
			
		}

		public override void OnJoinedLobby()
		{
			VLog.d("PhotonManager", "OnJoinedLobby");
		}

		public override void OnLeftLobby()
		{
			VLog.d("PhotonManager", "OnLeftLobby");
		}

		public override void OnLeftRoom()
		{
			VLog.d("PhotonManager", "OnLeftRoom");
		}

		public override void OnLobbyStatisticsUpdate()
		{
			VLog.d("PhotonManager", "OnLobbyStatisticsUpdate");
		}

		public override void OnPhotonCreateRoomFailed(object[] codeAndMsg) 
		{
			VLog.d("PhotonManager", "OnPhotonCreateRoomFailed");
		}

		/// <summary>
		/// Forwards only the changed keys to the listener, not the full property set. The game_id
		/// written by the StartGame reply handler comes back through here.
		/// </summary>
		public override void OnPhotonCustomRoomPropertiesChanged(Hashtable propertiesThatChanged)
		{
            Hashtable props = PhotonNetwork.room.customProperties;

            foreach (string key in props.Keys)
            {
                var HashTableValue = props[key];

            }


            if (PhotonCallbacks != null)
            {
                PhotonCallbacks.RoomPropertiesChanged(propertiesThatChanged);
            }
        }

		/// <summary>
		/// Covers a failed JoinOrCreateRoom. A failed random join goes to OnPhotonRandomJoinFailed
		/// instead.
		/// </summary>
		public override void OnPhotonJoinRoomFailed(object[] codeAndMsg) 
		{
			
            VLog.d("PhotonManager", "OnPhotonJoinRoomFailed");
            if (PhotonCallbacks != null)
			{
                PhotonCallbacks.RoomJoinFailed();
			}
		}

		public override void OnPhotonMaxCccuReached()
		{
			VLog.d("PhotonManager", "OnPhotonMaxCccuReached");
		}
			
		public override void OnPhotonPlayerConnected(PhotonPlayer newPlayer )
		{
			VLog.d("PhotonManager", "OnPhotonPlayerConnected");
			if(PhotonCallbacks != null)
			{
				PhotonCallbacks.PlayerConnected(newPlayer);
			}
		}

		public override void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer)
		{
			VLog.d("PhotonManager", "OnPhotonPlayerDisconnected");
			if(PhotonCallbacks != null)
			{
				PhotonCallbacks.PlayerDisconnected(otherPlayer);
			}
		}

		/// <summary>
		/// PUN passes the player at index 0 and the changed properties at index 1. The as casts
		/// yield null if either has another type.
		/// </summary>
		public override void OnPhotonPlayerPropertiesChanged(object[] playerAndUpdatedProps)
		{
			PhotonPlayer player = playerAndUpdatedProps[0] as PhotonPlayer;
			Hashtable props = playerAndUpdatedProps[1] as Hashtable;

			if (PhotonCallbacks != null)
			{
				PhotonCallbacks.PlayerPropertiesChanged(player, props);
			}
		}

		/// <summary>
		/// Lets the listener react when no room matched the JoinRandomGame filter.
		/// </summary>
		public override void OnPhotonRandomJoinFailed(object[] codeAndMsg) 
		{
			VLog.d("PhotonManager", "OnPhotonRandomJoinFailed");
			if (PhotonCallbacks != null) 
			{
				PhotonCallbacks.RandomRoomJoinFailed();
			}
		}

		public override void OnUpdatedFriendList()
		{
			VLog.d("PhotonManager", "OnUpdatedFriendList");
		}

		public override void OnMasterClientSwitched(PhotonPlayer newMasterClient)
		{
			VLog.d("PhotonManager", "OnMasterClientSwitched");
		}

		public override void OnOwnershipRequest(object[] viewAndPlayer)
		{
			VLog.d("PhotonManager", "OnOwnershipRequest");
		}

		public override void OnPhotonInstantiate(PhotonMessageInfo info)
		{
			VLog.d("PhotonManager", "OnPhotonInstantiate");
		}

		public override void OnReceivedRoomListUpdate()
		{
			VLog.d("PhotonManager", "OnReceivedRoomListUpdate");
		}



		/// <summary>
		/// Dispatches each successful reply by searching its raw text for keywords in a fixed
		/// order, and the first match wins. A reply containing "playingOnExistsTable", for example,
		/// never reaches the later kick branch. Most checks are case-sensitive. The branches that
		/// lowercase both sides (getscorewithsessionkeyappversion, StartGame, GetBot) match any
		/// case.
		/// </summary>
		public override void OnWebRpcResponse(OperationResponse response)
		{	
			// A failed call carries its return code and no return data.
			if (response.ReturnCode != 0)
			{
				Debug.Log ("WebRpc failed " + response.ReturnCode + " " + response.DebugMessage);
				return;
			}
			// The return data is cast to string, so it must be JSON text.
			string jsondata = (string) response.Parameters [ParameterCode.WebRpcReturnData];
			// Any reply containing "Status":"0" is treated as a login error, whatever call it
			// answers. The message is taken from UserProfile[0].Msg, a UserLogout WebRPC is
			// attempted, and exceptions from that attempt are ignored. LoginMessage is posted in
			// every case.
			if (jsondata.Contains ("\"Status\":\"0\"")) 
			{
				JsonData.JsonUtils.Error responseObj  = Pathfinding.Serialization.JsonFx.JsonReader.Deserialize<JsonData.JsonUtils.Error> (jsondata);
				string errorMsg = responseObj.UserProfile [0].Msg;
				Debug.Log ("ERROR MODEL " + errorMsg);
                try
                {
                    PlayerDataModel userInfo = PlayerConfig.GetPlayerData();
                    Dictionary<string, string> Hash = new Dictionary<string, string>();

                    Hash.Add("UserId", userInfo.PlayerId);
                    WebRPC("UserLogout", Hash);
                }
                catch (System.Exception)
                {

                }
				NotificationExtensions.PostNotification (this, "LoginMessage", errorMsg);
			} 
			else 
			{
				// Saves the data, then stops with the LogoutMsg when IsPlaying is "true" in any
				// case, before any player model is saved. Otherwise the listener receives the new
				// model before SavePlayerData runs. Any exception in this block clears all
				// PlayerPrefs and posts TableDeleted.
				if (jsondata.Contains ("CreateProfile")) {
					int jsondataLength = jsondata.Length;
                    UserInfo userInfo = JsonUtility.FromJson<UserInfo> (jsondata);

                    PlayerConfig.SaveFullEntertainmentCommonData(userInfo);

                    try
                    {
                        if (userInfo.UserProfile[0].IsPlaying.ToLower() == "true")
                        {
                            NotificationExtensions.PostNotification(this, "LoginMessage", userInfo.UserProfile[0].LogoutMsg);
                            return;
                        }

                        PlayerDataModel model = new PlayerDataModel();
                        model.SaveFromUserResponse(userInfo.UserProfile[0]);
                       

                        if (PhotonCallbacks != null)
                        {
                            PhotonCallbacks.OnLoginApiSuccess(model);
                        }

                        PlayerConfig.SavePlayerData(model);
                    }
                    catch (System.Exception)
                    {
                        PlayerPrefs.DeleteAll();
                        NotificationExtensions.PostNotification(this,"TableDeleted", userInfo);
                    }  
				} else if (jsondata.Contains ("UpdatePoints")) {
					int jsondataLength = jsondata.Length;
					// Removes the first and last characters so that a one-element array such as
					// [{"a":1}] becomes {"a":1}, which JsonUtility can read. Text shorter than two
					// characters makes Substring throw.
					jsondata = jsondata.Substring (1, jsondataLength - 2);

                    GetScorePojo scoreModel = JsonUtility.FromJson<GetScorePojo>(jsondata);

                } else if (jsondata.ToLower().Contains ("getscorewithsessionkeyappversion".ToLower ())) {
					
					int jsondataLength = jsondata.Length;
					jsondata = jsondata.Substring (1, jsondataLength - 2);
					GetScorePojo scoreModel = JsonUtility.FromJson<GetScorePojo> (jsondata);
				
				} else if (jsondata.Contains ("UpdateHammer")) {
					int jsondataLength = jsondata.Length;
					jsondata = jsondata.Substring (1, jsondataLength - 2);
				} else if (jsondata.ToLower ().Contains ("StartGame".ToLower ())) {
					
					int jsondataLength = jsondata.Length;
					jsondata = jsondata.Substring (1, jsondataLength - 2);

					StartGamePojo baseModel = JsonUtility.FromJson<StartGamePojo> (jsondata);

					string gameID = baseModel.GameId;
					ExitGames.Client.Photon.Hashtable thisGameState = PhotonNetwork.room.customProperties;
					if (thisGameState.ContainsKey ("game_id")) {
						thisGameState ["game_id"] = gameID;
					} else {
						thisGameState.Add ("game_id", gameID);
					}

					PhotonNetwork.room.SetCustomProperties (thisGameState);

				} else if (jsondata.Contains ("GameChalnew".ToLower ())) {
					
					int jsondataLength = jsondata.Length;
					jsondata = jsondata.Substring (1, jsondataLength - 2);
					GetScorePojo baseModel = UnityEngine.JsonUtility.FromJson<GetScorePojo> (jsondata);

					// ExitToSeen is posted only when ValidChal is exactly "invalid".
					if (!string.IsNullOrEmpty (baseModel.ValidChal) && baseModel.ValidChal.Equals ("invalid")) {
						NotificationExtensions.PostNotification (this, "ExitToSeen");
					}
				} else if (jsondata.Contains ("GameHammer")) {
					
					int jsondataLength = jsondata.Length;
					jsondata = jsondata.Substring (1, jsondataLength - 2);
					GetScorePojo baseModel = JsonUtility.FromJson<GetScorePojo> (jsondata);
					

				} else if (jsondata.Contains ("gamewinnernew")) {
					
					int jsondataLength = jsondata.Length;
					jsondata = jsondata.Substring (1, jsondataLength - 2);

					GetScorePojo baseModel =JsonUtility.FromJson<GetScorePojo> (jsondata);

				} else if (jsondata.ToLower ().Contains ("GetBot".ToLower ())) {
					int jsondataLength = jsondata.Length;
					jsondata = jsondata.Substring (1, jsondataLength - 2);

					BotPojo baseModel =JsonUtility.FromJson<BotPojo> (jsondata);

					PlayerDataModel model = new PlayerDataModel ();

					model.CopyBotData (baseModel);

					NotificationExtensions.PostNotification(this,BOT_DATA_RECEIVED, model);
				} else if (jsondata.Contains ("getplanlist")) {
					
					int jsondataLength = jsondata.Length;
					// Reads the reply whole, without trimming brackets, and posts the same object
					// under two notification names.
					PlanPurchagePojo planPurchase =JsonUtility.FromJson<PlanPurchagePojo> (jsondata);
					NotificationExtensions.PostNotification (this, "GetBuyList", planPurchase);
					NotificationExtensions.PostNotification (this, "IAPPlanList", planPurchase);
				
				} else if (jsondata.Contains ("planpurchase")) {
					
					int jsondataLength = jsondata.Length;
					jsondata = jsondata.Substring (1, jsondataLength - 2);

                    GetScorePojo baseModel =JsonUtility.FromJson<GetScorePojo> (jsondata);

                    // Posts the purchase result, then saves a newly constructed IAPDataPojo with
                    // default values through PlayerConfig.
                    NotificationExtensions.PostNotification(this, "UpdateUserData", baseModel);
                    IAPDataPojo Model = new IAPDataPojo();
                    PlayerConfig.SaveIAPData(Model);
                } else if (jsondata.Contains ("createtable")) {
					
					int jsondataLength = jsondata.Length;
					jsondata = jsondata.Substring (1, jsondataLength - 2);
				
					// A created private table is posted under the same name as a successful join,
					// so both lead to the same handling.
					CreatePrivateTable createPrivateTable = UnityEngine.JsonUtility.FromJson<CreatePrivateTable> (jsondata);
                    NotificationExtensions.PostNotification(this, "PrivateTableData", createPrivateTable);
					
				}else if (jsondata.Contains ("jointable")) {
					int jsondataLength = jsondata.Length;
					jsondata = jsondata.Substring (1, jsondataLength - 2);
					CreatePrivateTable createPrivateTable = UnityEngine.JsonUtility.FromJson<CreatePrivateTable> (jsondata);
					// Exists must be exactly "true". If it is null, Equals throws.
					if (createPrivateTable.Exists.Equals ("true")) {
						
                        NotificationExtensions.PostNotification(this, "PrivateTableData", createPrivateTable);

                    } else {
						NotificationExtensions.PostNotification (this, "PrivateTablePopupScript.CodeInvalid");
					}
				}else if (jsondata.Contains ("redeemreferral")) {
					
					int jsondataLength = jsondata.Length;
					jsondata = jsondata.Substring (1, jsondataLength - 2);
					RefrralCodeData referralCodePojo =UnityEngine.JsonUtility.FromJson<RefrralCodeData> (jsondata);
					NotificationExtensions.PostNotification (this, "EnterCodeTableResponse", referralCodePojo);
				
				} else if (jsondata.Contains ("notificationlist")) {
					int jsondataLength = jsondata.Length;
					// Wraps the array as {"Items":[...]} so JsonHelper can read a top-level array,
					// for example two entries give an array of two.
					jsondata = "{\"Items\":" + jsondata + "}";
					
					InboxData[] messageModel =JsonHelper.FromJson<InboxData>(jsondata);

                    NotificationExtensions.PostNotification (this, "GetNotificationList", messageModel);
				} else if (jsondata.Contains ("readnotification")) {
					
					// A reply containing "notificationlist" is taken by the branch above, so only
					// other texts with "readnotification" get here.
					int jsondataLength = jsondata.Length;
					jsondata = jsondata.Substring (1, jsondataLength - 2);
					RefrralCodeData notificationId =UnityEngine.JsonUtility.FromJson<RefrralCodeData> (jsondata);
					NotificationExtensions.PostNotification (this, "ReciveInboxResponse", notificationId);
				}else if (jsondata.Contains ("invitedata")) {
					
					int jsondataLength = jsondata.Length;
					jsondata = jsondata.Substring (1, jsondataLength - 2);
					InviteData baseModel =UnityEngine.JsonUtility.FromJson<InviteData> (jsondata);
					NotificationExtensions.PostNotification (this, "InviteData", baseModel);
				}   
				else if(jsondata.Contains("getbonustime")){
					int jsondataLength = jsondata.Length;
					jsondata = jsondata.Substring(1, jsondataLength - 2);
					
					BonusData timeModel =UnityEngine.JsonUtility.FromJson<BonusData>(jsondata);
					NotificationExtensions.PostNotification(this,"GetBonusTime",timeModel);
				}
                else if (jsondata.Contains("redeembonus"))
                {
                    int jsondataLength = jsondata.Length;
                    jsondata = jsondata.Substring(1, jsondataLength - 2);

                    // The text "redeemvideobonus" does not contain "redeembonus", so video bonus
                    // replies pass on to their own branch.
                    BonusData responseData = UnityEngine.JsonUtility.FromJson<BonusData>(jsondata);
                    NotificationExtensions.PostNotification(this, "RedeemBonus", responseData);
                }
                else if(jsondata.Contains("SignUpBenefit"))
					{
						int jsondataLength=jsondata.Length;
						jsondata=jsondata.Substring(1,jsondataLength-2);

						SignUpBenefit messageData=UnityEngine.JsonUtility.FromJson<SignUpBenefit>(jsondata);
						NotificationExtensions.PostNotification(this,"SignUpBenefit",messageData);
					}
				else if(jsondata.Contains("GetChatMessage")){
					int jsondataLength = jsondata.Length;
					jsondata = "{\"Items\":" + jsondata + "}";
					
					// Uses the same Items wrapping, then stores the chat messages through
					// PlayerConfig without posting anything.
					ChattingMessagemain chattingmessageModel =UnityEngine.JsonUtility.FromJson<ChattingMessagemain>(jsondata);
					

					PlayerConfig.SaveMessageData(chattingmessageModel);
				}
				else if(jsondata.Contains("getGameTableRules"))
                {
					int jsondataLength = jsondata.Length;
					jsondata = "{\"Items\":" + jsondata + "}"; 
					TablePotInfo infoModel =UnityEngine.JsonUtility.FromJson<TablePotInfo>(jsondata);
					

					// Saves the rules first, so receivers of INFO_DATA_RECEIVED can read them
					// back.
					PlayerConfig.SaveTableData (infoModel);
                    NotificationExtensions.PostNotification(this, PhotonManager.INFO_DATA_RECEIVED);
                }
				else if(jsondata.Contains("updatedevicetoken"))
					{
						int jsondataLength=jsondata.Length;
						jsondata=jsondata.Substring(1,jsondataLength-2);
				
						UpdateDeviceToken deviceModel=UnityEngine.JsonUtility.FromJson<UpdateDeviceToken>(jsondata);
					
					}
				else if(jsondata.Contains("RedeemOffer"))
					{
						int jsondataLength=jsondata.Length;
						jsondata=jsondata.Substring(1,jsondataLength-2);
				
						// RedeemOffer and getstageplan replies both post OfferData with a
						// GiftPojo.
						GiftPojo GiftModel=UnityEngine.JsonUtility.FromJson<GiftPojo>(jsondata);
						
						
						NotificationExtensions.PostNotification(this,"OfferData",GiftModel);
						
						
					}
				else if(jsondata.Contains("getstageplan"))
					{
						int jsondataLength=jsondata.Length;
						jsondata=jsondata.Substring(1,jsondataLength-2);
						
						GiftPojo GiftModel=UnityEngine.JsonUtility.FromJson<GiftPojo>(jsondata);
						
						
						NotificationExtensions.PostNotification(this,"OfferData",GiftModel);
						
						
					}

					else if(jsondata.Contains("GetAvatarImage"))
					{
						int jsondataLength=jsondata.Length;
						// AVATAR is written as "user" here and as "dealer" by the dealerlist
						// branch, so it records which image list arrived last.
						PlayerPrefs.SetString("AVATAR","user");
						jsondata="{\"Items\":"+jsondata+"}";
						AvtarData avtarModel=UnityEngine.JsonUtility.FromJson<AvtarData>(jsondata);
						
						
						NotificationExtensions.PostNotification(this,"GetAvtarList",avtarModel);
						
						
					}
					else if(jsondata.Contains("updateprofilepic"))
					{
						int jsondataLength=jsondata.Length;
						jsondata=jsondata.Substring(1,jsondataLength-2);
				
						AvtarPojo messageModel=UnityEngine.JsonUtility.FromJson<AvtarPojo>(jsondata);
						NotificationExtensions.PostNotification(this,"UpdateImageProfilePic",messageModel);
					}

					else if(jsondata.Contains("defaultuserdata"))
					{
					
						int jsondataLength=jsondata.Length;
				
						// Reads the reply whole and saves it. SignUpBenefit is then posted without
						// data, the same name the SignUpBenefit branch posts with data.
						CommonUserDataPojo commondataObject=UnityEngine.JsonUtility.FromJson<CommonUserDataPojo>(jsondata);
						PlayerConfig.SaveCommonData(commondataObject);
                        NotificationExtensions.PostNotification(this,"SignUpBenefit");
					}
				   else if(jsondata.Contains("getuserdatanew"))
					{
					try
					{
						int jsondataLength=jsondata.Length;

						// A parse or save failure logs the user out through GameController, using
						// the saved player id.
						CommonUserData userdata=UnityEngine.JsonUtility.FromJson<CommonUserData>(jsondata);
						PlayerConfig.SaveCommonUserData(userdata);

                        NotificationExtensions.PostNotification(this, SCORE_RECEIVED);
                    }
                    catch (System.Exception)
					{
							PlayerDataModel userInfo = PlayerConfig.GetPlayerData();
							GameController.Instance.UserLogout(userInfo.PlayerId);
					}
					}
				
				
				else if(jsondata.Contains("redeemvideobonus"))
					{
						int jsondataLength=jsondata.Length;
						jsondata=jsondata.Substring(1,jsondataLength-2);
				
						BonusData timeModel=UnityEngine.JsonUtility.FromJson<BonusData>(jsondata);
					}
					
				else if(jsondata.Contains("withdrawalrequest"))
					{
						int jsondataLength=jsondata.Length;
                    // Drives the lobby popup directly, so ChooseGameSceneScript.Instance must be
                    // set when this reply arrives.
                    WithdrawPojo model = UnityEngine.JsonUtility.FromJson<WithdrawPojo>(jsondata);
						
						ChooseGameSceneScript.Instance.InfoPopup.SetActive(true);
						ChooseGameSceneScript.Instance.MsgText.text="Withdraw Request Submitted Successfully ! We will get back to you soon.";
						ChooseGameSceneScript.Instance.InputFieldAmount.text=string.Empty;
						ChooseGameSceneScript.Instance.InputFieldPaytmNo.text=string.Empty;
						
						
						
					}
					
				else if(jsondata.Contains("dealerlist"))
					{
					PlayerPrefs.SetString("AVATAR","dealer");
						int jsondataLength=jsondata.Length;
						
						// JsonFx reads the top-level array as a list, with no bracket trimming or
						// wrapping.
						List<JsonData.JsonUtils.DealerPojo> DealerList=JsonReader.Deserialize<List<JsonData.JsonUtils.DealerPojo>> (jsondata);

						NotificationExtensions.PostNotification(this,"GetDealerImageList",DealerList);
					
						
						
					}
					
				else if(jsondata.Contains("dealerchange"))
					{
						int jsondataLength=jsondata.Length;
                    // Reads the reply whole, with no trimming.
                    DealerChangeResponsePojo model = UnityEngine.JsonUtility.FromJson<DealerChangeResponsePojo>(jsondata);
						
						NotificationExtensions.PostNotification(this,UPDATE_DEALER_IMAGE,model);
						
						
					}
					
				else if(jsondata.Contains("changepassword"))
					{
					// Any exception skips the remaining lines. The ChooseGameSceneScript popups
					// are changed only while the lobby is loaded, so at the table the
					// TableController popups are reached.
					try
					{
						if (ChooseGameSceneScript.Instance != null) {
							ChooseGameSceneScript.Instance.ChangePasswordPopupFullBg.SetActive(false);
							ChooseGameSceneScript.Instance.ChangePasswordPopup.SetActive(false);
							ChooseGameSceneScript.Instance.PasswordChangeResponsePopup.SetActive(true);
						}
						TableController.Instance.ChangePasswordPopupFullBg.SetActive(false);
						TableController.Instance.ChangePasswordPopup.SetActive(false);
						TableController.Instance.PasswordChangeResponsePopup.SetActive(true);
					}
					catch(System.Exception ex)
					{
						Debug.Log("EXCEPTION "+ex);
					}

						
						
						
					}
					
					
					else if(jsondata.Contains("UserLogout"))
					{
					// PlayerPrefs are cleared before disconnecting, and the disconnect reaches the
					// listener through OnDisconnectedFromPhoton. The flag is set before the login
					// scene loads, so that scene can read it.
					PlayerPrefs.DeleteAll();
                    PhotonNetwork.Disconnect();
						
						GameController.IsForcefullyLogout = true;

						SceneManager.LoadScene("login_scene");
					}

					else if (jsondata.Contains("getplayontable"))
					{
                        // JsonFx reads the top-level table list, which is posted for the open
                        // casino popup.
                        List<OpencasinoTable> model = JsonReader.Deserialize<List<OpencasinoTable>>(jsondata);

                        NotificationExtensions.PostNotification(this, "OpenCasinoPopupHandler.OpenCasino", model);
                    }
				else if (jsondata.Contains("getprivatecasinolist"))
				{
					List<OpencasinoTable> model = JsonReader.Deserialize<List<OpencasinoTable>>(jsondata);
					// Same parsing as the play-on-table list, posted under the private casino
					// name.
					NotificationExtensions.PostNotification(this, "PrivateCasinoPopupHandler.PrivateCasino", model);
				}
					
				else if(jsondata.Contains ("playingOnExistsTable")) {
				}

				else if(jsondata.Contains("updateplayername"))
                {
                    // The reply content is not read. Any matching reply is reported as success.
                    if(EventDialogEditUserName != null)
                    {
                        EventDialogEditUserName("success");
                    }
				}
				 else  if(jsondata.Contains("getplayerstatic"))
				   {
						int jsondataLength=jsondata.Length;
					    // The whole reply is parsed into UserStats. No subscriber means the data
					    // is dropped.
					    UserStats model = UnityEngine.JsonUtility.FromJson<UserStats>(jsondata);
                        if(EventDialogUserStats != null)
                        {
                            EventDialogUserStats(model);
                        }
					 
				   }
                //kick 
			   else if(jsondata.Contains("kick"))
			    {
				   // Matches any reply containing "kick" that no earlier branch took. It sets the
				   // flag and loads the login scene without disconnecting here.
				   GameController.UserKicked = true;
				   SceneManager.LoadScene("login_scene");
			    }

			   else if (jsondata.Contains("getLeaderBoardDataWeekly"))
			   {
				    
					// Weekly and monthly replies are parsed the same way and raise the same event.
					List<LeaderBoard> LeaderBoardList = JsonReader.Deserialize<List<LeaderBoard>>(jsondata);
				                
					if (eventLeaderboardDataReceived != null)
					{
						eventLeaderboardDataReceived(LeaderBoardList);
					}
				
				}
			   else if (jsondata.Contains("getLeaderBoardDataMonthly"))
			   {
							
				    List<LeaderBoard> LeaderBoardList = JsonReader.Deserialize<List<LeaderBoard>>(jsondata);

					if (eventLeaderboardDataReceived != null)
					{
						eventLeaderboardDataReceived(LeaderBoardList);
					}
						
					}
				else if (jsondata.Contains("rankingRules"))
			    {
					
					// Only the first rule set is passed on. An empty list makes the index throw.
					List<Ranking> RankingRules = JsonReader.Deserialize<List<Ranking>>(jsondata);

					if (eventRankingDataReceived != null)
					{
						eventRankingDataReceived(RankingRules[0]);
					}

			   }
			else if (jsondata.Contains("getFriendList"))
				{

					// The whole friend list is passed to subscribers.
					List<Friends> FriendsData = JsonReader.Deserialize<List<Friends>>(jsondata);

					if (eventFriendListReceived != null)
					{
						eventFriendListReceived(FriendsData);
					}

				}

			else if (jsondata.Contains("inviteFriend"))
				{

					// The invite is parsed as a single object, not a list.
					JoinOnRequestdata FriendsRequestData = JsonReader.Deserialize<JoinOnRequestdata>(jsondata);

					if (eventFriendRequestReceived != null)
					{
						eventFriendRequestReceived(FriendsRequestData);
					}

				}
			}
		}
    }
}

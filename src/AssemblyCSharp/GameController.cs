/*
 * Sends the client's server requests and relays Photon callbacks through one persistent
 * PhotonManager. Most public methods build a string dictionary of request fields, usually starting
 * with the UserId from PlayerConfig's stored player data, and send it as a named WebRPC. Room play
 * goes through the private JoinGame. It takes the lobby from the first table in the stored
 * entertainment data and either joins a random room or creates one; a failed random join falls
 * back to creating a room. Photon callbacks arrive here and are passed to the IBaseScene set by
 * AttachScene and cleared by DetachScene. Start must run before AttachScene or any request,
 * because PhotonInstance is assigned there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using model;
using JsonData;
namespace AssemblyCSharp
{
	public class GameController : MonoBehaviour,IGameController,IPhotonCallbacks
	{
		/// <summary>
		/// Cleared, along with ForcefullyDeactivated, by GuestLogin just before its CreateProfile
		/// request.
		/// </summary>
		public static bool ForcefullyLoggedout;
		public static bool UserKicked = false;
		public static bool IsLastTableOpen;
		public static bool IsForcefullyLogout;
		public static bool ForcefullyDeactivated = false;
		public static bool IsLastTablePType;
		public static GameController Instance;
		/// <summary>
		/// This scene receives the forwarded Photon callbacks. It is null after DetachScene and
		/// before the first AttachScene, and while null those callbacks are dropped.
		/// </summary>
		IBaseScene Scene;
		PhotonManager PhotonInstance;
		GameType Type;
		public GameType TypeOfGame{ get { return Type; } set{ Type = value; } }
		public static bool IsCasinoMode = false;
		public static bool IsPlayingExists; // It is for Social table
		/// <summary>
		/// Keeps one controller. The first to wake becomes Instance, a later copy destroys its own
		/// GameObject, and DontDestroyOnLoad lets the controller outlive scene changes.
		/// </summary>
		void Awake () {
			if(Instance == null){
				Instance = this;
			}else if(Instance != this){
				Destroy(gameObject);
			}
			DontDestroyOnLoad(gameObject);
		}
			//It will instantiate the PhotonManager instance
		void Start () {
			// PhotonInstance is assigned only here, so AttachScene, ConnectToServer and every
			// WebRPC method throw NullReferenceException if called before Start.
			PhotonInstance = PhotonManager.Instance;
			PhotonInstance.Attach (this);
		}
		//It will Attaching scene to play or register for callbacks
		public void AttachScene(IBaseScene BaseScene) {
			// Besides storing the scene for the callback methods below, this calls Attach on
			// PhotonInstance again, as Start already did.
			Scene = BaseScene;
			PhotonInstance.Attach (this);
		}
		//It will detaching scene
		public void DetachScene() {
			Scene = null;
		}

		/** It will connect to Server */
		public void ConnectToServer(){
			PhotonInstance.Connect2Server ();
		}
		/// <summary>
		/// Read by JoinGame(true). For a PRIVATE_TABLE with a non-empty value, it replaces the
		/// generated Photon room name.
		/// </summary>
		public string RoomName;
		/// <summary>
		/// Within this class, MexBet, BetValue, MaxPotValue and Id are written only by the
		/// OpencasinoTable overload of JoinPrivateGame.
		/// </summary>
		public string MexBet;
		public string BetValue;
		public string MaxPotValue;
		public string Id;
		public string TableType;
		/*
        It will get user stats
         */
		public void getUserStats(string UserId){
			// Takes the UserId from its argument rather than from stored player data, so any
			// user's stats can be requested.
			Dictionary<string, string> Hash = new Dictionary<string, string>();
				Hash.Add ("UserId", UserId);
				this.PhotonInstance.WebRPC ("getplayerstatic", Hash);
		}
		/// <summary>
		/// Logout from the service
		/// </summary>
		public void UserLogout(string UserId){
			// Like getUserStats, the UserId comes from the argument, not from PlayerConfig.
			Dictionary<string, string> Hash = new Dictionary<string, string>();
			Hash.Add ("UserId", UserId);
			this.PhotonInstance.WebRPC ("UserLogout", Hash);
		}

		public void GuestLogin(string remember){
			// The platform label stays empty on anything other than Android or iPhone, such as the
			// editor, and is still sent as DeviceType.
			string DeviceId = SystemInfo.deviceUniqueIdentifier;
			string myPlatform = string.Empty;
			if(Application.platform == RuntimePlatform.Android)
			{
				myPlatform = "Android";
			}
			else if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				myPlatform = "IPhone";
			}
			// Name and IsGuest are read from a freshly constructed PlayerDataModel, so the request
			// carries that model's default values for them.
			PlayerDataModel Data = new PlayerDataModel ();
			Data.UniqueDeviceIdentifier = DeviceId;
			Data.PlatformName = myPlatform;
			Dictionary<string,string> CreateProfilehash =new Dictionary<string, string>();
			CreateProfilehash.Add ("Name", Data.UserName);
			CreateProfilehash.Add ("IsGuest", Data.IsGuest);
			CreateProfilehash.Add ("Email",string.Empty);
			CreateProfilehash.Add ("Pic", string.Empty);
			CreateProfilehash.Add ("DeviceId", DeviceId);
			CreateProfilehash.Add ("DeviceType", myPlatform);
			// Reads PlayerPrefs under FE_USERNAME and FE_PASSWORD; a missing key gives an empty
			// string.
			CreateProfilehash.Add ("FacebookId", PlayerPrefs.GetString("FE_USERNAME"));
            CreateProfilehash.Add("Password", PlayerPrefs.GetString("FE_PASSWORD"));
            CreateProfilehash.Add("DeviceToken", PlayerConfig.GetDeviceToken());
            CreateProfilehash.Add("Remember", remember);
            // Both forced-logout flags are reset before the request, so a new login does not start
            // with them still set.
            ForcefullyDeactivated = false;
           ForcefullyLoggedout = false;
            this.PhotonInstance.WebRPC ("CreateProfile", CreateProfilehash);
		}
		public void FacebookLogin(string FacebookId,string UserName,string Email,string ProfilePic)
		{
			string DeviceId = SystemInfo.deviceUniqueIdentifier;
			string myPlatform = string.Empty;
			if(Application.platform == RuntimePlatform.Android)
			{
				myPlatform = "Android";
			}
			else if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				myPlatform = "IPhone";
			}
			PlayerDataModel Data = new PlayerDataModel ();
			// Null or empty inputs become empty strings before going into the request. DeviceId
			// and DeviceType are still added below from the raw locals.
			Data.UniqueDeviceIdentifier = string.IsNullOrEmpty (DeviceId)?string.Empty: DeviceId;
			Data.PlatformName = string.IsNullOrEmpty(myPlatform)?string.Empty:myPlatform;
			Data.FacebookID = string.IsNullOrEmpty (FacebookId)?string.Empty:FacebookId;
			Data.UserName = string.IsNullOrEmpty (UserName)?string.Empty:UserName;
			Data.UserEmail = string.IsNullOrEmpty (Email)?string.Empty:Email;
			Data.ProfilePicUrl = string.IsNullOrEmpty (ProfilePic)?string.Empty:ProfilePic;
			// Marks the account as non-guest explicitly, whereas GuestLogin leaves IsGuest at the
			// model default.
			Data.IsGuest = "0";
			Dictionary<string,string> CreateProfilehash =new Dictionary<string, string>();
			CreateProfilehash.Add ("Name", Data.UserName);
			CreateProfilehash.Add ("IsGuest", Data.IsGuest);
			CreateProfilehash.Add ("Email", Data.UserEmail);
			CreateProfilehash.Add ("Pic", Data.ProfilePicUrl);
			CreateProfilehash.Add ("DeviceId", DeviceId);
			CreateProfilehash.Add ("DeviceType", myPlatform);
			CreateProfilehash.Add ("FacebookId", Data.FacebookID);
            CreateProfilehash.Add("DeviceToken", PlayerConfig.GetDeviceToken());
            this.PhotonInstance.WebRPC ("CreateProfile", CreateProfilehash);
		}
		/*
        It will get Score
         */
		public void GetScore(){
			// Like most methods below, reads UserId and SessionKey from stored player data, so
			// player data must already be saved, for example by OnLoginApiSuccess.
			PlayerDataModel Data = PlayerConfig.GetPlayerData();
			string UserId = Data.UserID;
			string version = Application.version;
			Dictionary<string, string> Hash = new Dictionary<string, string>();
			Hash.Add ("UserId", UserId);
			Hash.Add ("AppVersion", version);
			Hash.Add("SessionKey",Data.SessionKey);
			this.PhotonInstance.WebRPC ("getscorewithsessionkeyappversion", Hash);
		}
		/*
        It will get Updated Chips
         */
		public void UpdateChips(){
			PlayerDataModel Data = PlayerConfig.GetPlayerData();
			string UserId = Data.UserID;
			Dictionary<string, string> Hash = new Dictionary<string, string>();
			Hash.Add ("UserId", UserId);
			Hash.Add ("Points", "0");
			this.PhotonInstance.WebRPC ("UpdatePoints", Hash);
		}
		/*
        It will update Hammer
        */
		public void UpdateHammer(){
			PlayerDataModel Data = PlayerConfig.GetPlayerData();
			string UserId = Data.UserID;
			Dictionary<string, string> Hash = new Dictionary<string, string>();
			Hash.Add ("UserId", UserId);
			Hash.Add ("Hammer", "100");
			this.PhotonInstance.WebRPC ("UpdateHammer", Hash);
		}
		/// <summary>
		/// Same effect as setting TypeOfGame; neither starts a join.
		/// </summary>
		public void SetGameType(GameType Type) {
			this.Type = Type;
		}
		/// <summary>
		/// Public join: sets the type, then tries a random room. If that fails,
		/// RandomRoomJoinFailed creates a room instead.
		/// </summary>
		public void JoinGame(GameType Type) {
			this.Type = Type;
			JoinGame (false);
		}
		/// <summary>
		/// RoomName is stored before the user is saved to Photon and the room is created, so
		/// JoinGame(true) can use it for a PRIVATE_TABLE.
		/// </summary>
		public void JoinPrivateGame(GameType Type,string RoomName) {
			this.Type = Type;
			this.RoomName = RoomName;
            //save all user Constants
            PhotonUtils.SaveUserInPhoton();
            JoinGame (true);
		}
		/// <summary>
		/// Copies the chosen open casino table into the public fields, with its GameType stored as
		/// RoomName, then saves the user. No join or server call is made in this method.
		/// </summary>
		public void JoinPrivateGame(JsonUtils.OpencasinoTable OpencasinoTable, GameType Type) {
			this.Type = Type;
			this.RoomName = OpencasinoTable.GameType;
			this.BetValue = OpencasinoTable.InitialBet;
			this.MexBet = OpencasinoTable.MaxBet;
			this.MaxPotValue = OpencasinoTable.MaxPot;
			this.Id = OpencasinoTable.Id;
            //save all user Constants
            PhotonUtils.SaveUserInPhoton();
        }
		/*
        It will get BuyPlane Data
        version=CurrentVersion,Type=PlanFor
         */
		public void GetBuyPlane(string Type, string version) {
			// The Type argument is sent as PlanFor and version as CurrentVersion.
			Dictionary<string, string> Hash = new Dictionary<string, string>();
			Hash.Add ("CurrentVersion", version);
			Hash.Add ("PlanFor", Type);
			this.PhotonInstance.WebRPC ("getplanlist", Hash);
		}
		/*
        It wiIl change dealer image
        DealerId
         */
		public void ChangeDealerImage(string DealerId){
			PlayerDataModel Data = PlayerConfig.GetPlayerData();
			string UserId = Data.UserID;
			Dictionary<string, string> Hash = new Dictionary<string, string>();
			Hash.Add ("UserId", UserId);
			Hash.Add ("DealerId", DealerId);
			Hash.Add ("TableId", "0");
			this.PhotonInstance.WebRPC ("dealerchange", Hash);
		}
		/*
         It will Change the Password
         password
         */
		public void ChangePassword(string password){
			PlayerDataModel Data = PlayerConfig.GetPlayerData();
			string UserId = Data.UserID;
			Dictionary<string, string> Hash = new Dictionary<string, string>();
			Hash.Add ("UserId", UserId);
			Hash.Add ("Password", password);
			this.PhotonInstance.WebRPC ("changepassword", Hash);
		}
		/*
		It will send planDetails
		PlanId,
		Receipt ID
		 */
		public void SendBuyPlane(string PlanId,string Receipt) {
			// The receipt string is sent unchanged together with the plan id and UserId.
			PlayerDataModel Data = PlayerConfig.GetPlayerData();
			string UserId = Data.UserID;
			Dictionary<string,string> PlanPurchase=new Dictionary<string, string>();
			PlanPurchase.Add ("UserId", UserId);
			PlanPurchase.Add ("PlanId", PlanId);
			PlanPurchase.Add ("Receipt", Receipt);
			this.PhotonInstance.WebRPC ("planpurchase", PlanPurchase);
		}
		/*
		It will create private table
		 */
		public void CreatePrivateTable(){
			PlayerDataModel Data = PlayerConfig.GetPlayerData();
			string UserId = Data.UserID;
			Dictionary<string,string> CreatePrivateTable=new Dictionary<string, string>();
			CreatePrivateTable.Add ("UserId", UserId);
			this.PhotonInstance.WebRPC ("createtable", CreatePrivateTable);
		}
		/*
		It will Send Referral Code
		code
		 */
		public void SendReferalCode(string code){
			PlayerDataModel Data = PlayerConfig.GetPlayerData();
			string UserId = Data.UserID;
			Dictionary<string,string> Hash=new Dictionary<string, string>();
			Hash.Add ("UserId", UserId);
			Hash.Add ("ReferralCode", code);
			this.PhotonInstance.WebRPC ("redeemreferral", Hash);
		}
		/*
		 It will Get Inbox Message
		 */
		public void GetInbox(){
			PlayerDataModel Data = PlayerConfig.GetPlayerData();
			string UserId = Data.UserID;
			Dictionary<string,string> Hash=new Dictionary<string, string>();
			Hash.Add ("UserId", UserId);
			this.PhotonInstance.WebRPC ("notificationlist", Hash);
		}
		/*
		It will Update Inbox Data
		id
		 */
		public void UpdateInboxStatus(string Id){
			PlayerDataModel Data = PlayerConfig.GetPlayerData();
			string UserId = Data.UserID;
			Dictionary<string,string> Hash=new Dictionary<string, string>();
			Hash.Add ("UserId", UserId);
			Hash.Add ("Id", Id);
			this.PhotonInstance.WebRPC ("readnotification", Hash);
		}
		public void GetInviteData(){
			PlayerDataModel Data = PlayerConfig.GetPlayerData();
			string UserId = Data.UserID;
			Dictionary<string,string> Hash=new Dictionary<string, string>();
			Hash.Add ("UserId", UserId);
			this.PhotonInstance.WebRPC ("invitedata", Hash);
		}
		public void GetBonusTime(){
			PlayerDataModel Data = PlayerConfig.GetPlayerData();
			string UserId = Data.UserID;
			Dictionary<string,string> Hash=new Dictionary<string, string>();
			Hash.Add ("UserId", UserId);
			this.PhotonInstance.WebRPC ("getbonustime", Hash);
		}
		public void GetRedeemBonus(){
			PlayerDataModel Data = PlayerConfig.GetPlayerData();
			string UserId = Data.UserID;
			Dictionary<string,string> Hash=new Dictionary<string, string>();
			Hash.Add ("UserId", UserId);
			this.PhotonInstance.WebRPC ("redeembonus", Hash);
		}

		public void SignUpBenefit(){
			// This request and GetChatMessage carry no fields; the request name alone is sent.
			Dictionary<string,string> SignUpBenefit=new Dictionary<string, string>();
			this.PhotonInstance.WebRPC ("SignUpBenefit", SignUpBenefit);
		}
		public void GetChatMessage(){
			Dictionary<string,string> Hash=new Dictionary<string, string>();
			this.PhotonInstance.WebRPC ("GetChatMessage", Hash);
		}
		public void GetGameTableRules(){
			PlayerDataModel Data = PlayerConfig.GetPlayerData();
		
			Dictionary<string,string> GetGameTableRules=new Dictionary<string, string>();
		
			this.PhotonInstance.WebRPC ("getGameTableRules", GetGameTableRules);
		}
		/// <summary>
		/// Sends the token passed in, whereas the login methods read the device token from
		/// PlayerConfig.
		/// </summary>
		public void UpdateDeviceToken(string token){
			PlayerDataModel Data = PlayerConfig.GetPlayerData();
			string UserId = Data.UserID;
			Dictionary<string,string> Hash=new Dictionary<string, string>();
			Hash.Add ("UserId", UserId);
            Hash.Add("DeviceToken",token);
			this.PhotonInstance.WebRPC ("updatedevicetoken", Hash);
		}
		public void GetGiftData(){
			PlayerDataModel Data = PlayerConfig.GetPlayerData();
			string UserId = Data.UserID;
			Dictionary<string,string> Hash=new Dictionary<string, string>();
			Hash.Add ("UserId", UserId);
			this.PhotonInstance.WebRPC ("RedeemOffer", Hash);
		}
		public void GetRangeData(){
			PlayerDataModel Data = PlayerConfig.GetPlayerData();
			string UserId = Data.UserID;
			Dictionary<string,string> Hash=new Dictionary<string, string>();
			this.PhotonInstance.WebRPC ("getstageplan", Hash);
		}
		public void GetDealerAvtarImage(){
			PlayerDataModel Data = PlayerConfig.GetPlayerData();
			string UserId = Data.UserID;
			Dictionary<string,string> Hash=new Dictionary<string, string>();
			Hash.Add ("UserId", UserId);
			this.PhotonInstance.WebRPC ("dealerlist", Hash);
		}
		public void GetAvtarImage(){
			PlayerDataModel Data = PlayerConfig.GetPlayerData();
			string UserId = Data.UserID;
			Dictionary<string,string> Hash=new Dictionary<string, string>();
			Hash.Add ("UserId", UserId);
			this.PhotonInstance.WebRPC ("GetAvatarImage", Hash);
		}
		public void UpdateUserImage(string ImgUrl){
			PlayerDataModel Data = PlayerConfig.GetPlayerData();
			string UserId = Data.UserID;
			Dictionary<string,string> Hash=new Dictionary<string, string>();
			Hash.Add ("UserId", UserId);
			Hash.Add ("PicUrl", ImgUrl);
			this.PhotonInstance.WebRPC ("updateprofilepic", Hash);
		}
		/// <summary>
		/// Sends only the device platform, using the same Android, IPhone or empty mapping as the
		/// login methods.
		/// </summary>
		public void GetCommonData(){
			PlayerDataModel Data = PlayerConfig.GetPlayerData();
			string myPlatform = string.Empty;
			if(Application.platform == RuntimePlatform.Android)
			{
				myPlatform = "Android";
			}
			else if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				myPlatform = "IPhone";
			}
			Dictionary<string,string> Hash=new Dictionary<string, string>();
			Hash.Add ("DeviceType", myPlatform);
			this.PhotonInstance.WebRPC ("defaultuserdata", Hash);
		}
		/// <summary>
		/// Sends the stored PlayerPrefs password with UserId, session key and app version; Response
		/// is always the string True.
		/// </summary>
		public void GetUserData(){
			string version = Application.version;
			PlayerDataModel Data = PlayerConfig.GetPlayerData();
			string UserId = Data.UserID;
			Dictionary<string,string> Hash=new Dictionary<string, string>();
			Hash.Add ("UserId", UserId);
			Hash.Add ("AppVersion", version);
			Hash.Add ("SessionKey", Data.SessionKey);
			Hash.Add ("Password", PlayerPrefs.GetString("FE_PASSWORD"));
            Hash.Add ("Response", "True");
            this.PhotonInstance.WebRPC ("getuserdatanew", Hash);
		}
		public void GetVideoBonus(){
			PlayerDataModel Data = PlayerConfig.GetPlayerData();
			string UserId = Data.UserID;
			Dictionary<string,string> Hash=new Dictionary<string, string>();
			Hash.Add ("UserId", UserId);
			this.PhotonInstance.WebRPC ("redeemvideobonus", Hash);
		}
		public void editUserName(string userName)
		{
			PlayerDataModel Data = PlayerConfig.GetPlayerData();
			string UserId = Data.UserID;
			Dictionary<string,string> Hash=new Dictionary<string, string>();
			Hash.Add ("UserId", UserId);
			Hash.Add ("UserName", userName);
			this.PhotonInstance.WebRPC ("updateplayername", Hash);
		}
		/// <summary>
		/// Appends the configured boot amount to a lobby name: LobbyName Classic with boot amount
		/// 100 returns Classic_100.
		/// </summary>
		private string CustomBootAmount(string LobbyName){
			LobbyName = LobbyName +"_"+PlayerConfig.GetCustomBootAmount ();
			return LobbyName;
		}
		public void GetOpenCasinoList(){
			Dictionary<string,string> Hash=new Dictionary<string, string>();
			this.PhotonInstance.WebRPC ("getplayontable", Hash);
		}
		public void GetPrivateCasinoList(){
			Dictionary<string,string> Hash=new Dictionary<string, string>();
			Hash.Add("UserId",PlayerConfig.GetPlayerData().UserID);
			this.PhotonInstance.WebRPC ("getprivatecasinolist", Hash);
		}
		/// <summary>
		/// Shared join path. CreateRoom true creates and joins a room, or only starts a connection
		/// if Photon is not ready; false joins a random room in the chosen lobby.
		/// </summary>
		private void JoinGame(bool CreateRoom) {
			string BootAmount = PlayerConfig.GetCustomBootAmount ();
			JsonUtils.CommonUserDataPojo CommonUserData = PlayerConfig.GetCommonData ();
			// adminshare and TableInfo must each hold at least one entry. Element 0 is read
			// directly, and an empty array throws IndexOutOfRangeException before anything is
			// sent.
			JsonUtils.Adminshare[] adminshares = CommonUserData.adminshare;
			string AdminShare = adminshares [0].AdminShare;
			JsonUtils.UserInfo EntertainmentData = PlayerConfig.GetFullEntertainmentCommonData ();
			JsonUtils.TableModel[] AvailableTable= EntertainmentData.TableInfo;
			String TableFor = string.Empty;
			// Each listed game type picks the lobby name of the first table; any other type leaves
			// TableFor empty.
			if(Type== GameType.NORMAL_TABLE){
				TableFor=AvailableTable [0].LobbyName;
			} else if(Type== GameType.OPEN_TABLE){
				TableFor=AvailableTable [0].LobbyName;
			} else if(Type== GameType.PRIVATE_TABLE){
				TableFor=AvailableTable [0].LobbyName;
			}else if(Type== GameType.JOKER_TABLE){
				TableFor=AvailableTable [0].LobbyName;
			}else if(Type== GameType.MUFLIS_TABLE){
				TableFor=AvailableTable [0].LobbyName;
			}
			string MaxPlayer = AvailableTable[0].TableId;
			string MaxBlind = AvailableTable [0].MaxBlind;
			string MaxBootAmount = AvailableTable[0].BootAmt;
			string MaxChal =AvailableTable[0].MaxChal;
            string MaxPot = AvailableTable[0].MaxPotValue;
			string TableName = AvailableTable[0].TableName ;

			if (CreateRoom) {
				// When Photon is not connected and ready, this call only starts a connection and
				// attempts no room creation.
				if (PhotonNetwork.connectedAndReady) {
					string CustomUserId = PlayerConfig.GetPlayerData ().UserID;
					// The default room name is UserId, an underscore, then local time to
					// ten-thousandths of a second. For example, user 42 gets 42_ followed by 18
					// digits.
					string CustomRoomName = CustomUserId + "_" + 
						DateTime.Now.ToString ("yyyyMMddHHmmssffff");
					// A private table reuses the stored RoomName when one is set.
					if (Type == GameType.PRIVATE_TABLE &&
						!string.IsNullOrEmpty (RoomName)) {
						CustomRoomName = RoomName;
					}

					string BetChaal = "0";
					string CustomUserpic =string.Empty;

					// Passes the custom boot amount and first admin share, fixed "0" and empty
					// values for the remaining arguments, and a trailing false.
					PhotonInstance.CreateAndJoinGame (TableFor, CustomRoomName, CustomUserpic, BetChaal,BootAmount
						,AdminShare, "0", "0", "0", string.Empty,"0","0","0","0","0"
                       ,string.Empty, false);
				} else {
					PhotonManager.Instance.Connect2Server ();
				}
			} else {
				// When not connected, the random join is skipped and nothing is reported back.
				if (PhotonInstance.IsConnected ()) {
					PhotonInstance.JoinRandomGame (TableFor);
				}
			}
		}
        /*
        It wil join Private Table Number
        TableNumber
         */
        public void JoinPrivateTable(string TableNumber)
        {
            // Unlike JoinPrivateGame, this only sends the jointable request; no Photon room join
            // happens here.
            PlayerDataModel Data = PlayerConfig.GetPlayerData();
            string UserId = Data.UserID;
            Dictionary<string, string> Hash = new Dictionary<string, string>();
            Hash.Add("UserId", UserId);
            Hash.Add("TableNo", TableNumber);
            this.PhotonInstance.WebRPC("jointable", Hash);
        }
        /** 
		 It wil Update the Custom Profile Pic
		 */
        public void UpdateCustomUserPic(byte[] ImageString) {
			PlayerDataModel Pojo = PlayerConfig.GetPlayerData ();
			string UserId = Pojo.UserID;
			// The byte dictionary needs UserId as bytes. ASCII encoding turns any non-ASCII
			// character into '?', and a null UserId throws ArgumentNullException.
			byte[] UserIdBytes = System.Text.Encoding.ASCII.GetBytes(UserId);
			Dictionary<string, byte[]> Hash = new Dictionary<string, byte[]>();
			Hash.Add ("UserId", UserIdBytes);
			// The caller's bytes are forwarded unchanged under the Base64Image key.
			Hash.Add ("Base64Image", ImageString);
			PhotonInstance.WebRPC ("profilepic", Hash);
		}
		/** Delegate methods **/
		public void ServerConnected(){
		}
		/// <summary>
		/// ConnectedToMaster, not the empty ServerConnected, tells the scene it is connected. It
		/// and the other forwarding callbacks below notify the scene only when one is attached.
		/// </summary>
		public void ConnectedToMaster(){
			if(Scene != null) { 
				Scene.ServerConnected();
			}
		}
		public void ServerDisconnected() {
			if(Scene != null) { 
				Scene.ServerDisconnected();
			}
		}
		public void RoomJoined() {
			if (Scene != null) {	
				Scene.RoomJoinSuccess ();
			}
		}
		public void RoomCreated() {
		}
		/// <summary>
		/// A failed random join falls back to creating a room with the same game type; if Photon is
		/// not ready, that becomes only a connection attempt.
		/// </summary>
		public void RandomRoomJoinFailed() {
			VLog.d (new[]{ "GameContrller", "RandomRoomJoinFailed" });
			JoinGame (true);
		}
		public void RoomJoinFailed() {
			if (Scene != null) {	
				Scene.RoomJoinFailure ();
			}
		}
		public void PlayerPropertiesChanged(PhotonPlayer Player, ExitGames.Client.Photon.Hashtable Properties) {
		}
		public void RoomPropertiesChanged(ExitGames.Client.Photon.Hashtable Properties) {
		}
		public void PlayerConnected(PhotonPlayer Player) {
		}
		public void PlayerDisconnected(PhotonPlayer Player) {
		}
		/// <summary>
		/// Player data is saved before the scene is told, so PlayerConfig already holds the new
		/// data when the scene's LoginSuccessfully runs.
		/// </summary>
		public void OnLoginApiSuccess(PlayerDataModel PlayerData) {
			PlayerConfig.SavePlayerData(PlayerData);

			if (Scene != null) {
				Scene.LoginSuccessfully ();
			}
		}

	}
}

/*
 * Receives connection, API and game-event callbacks and forwards each one to the scene script held
 * in the static currentScene. Start registers this object as all three delegates with
 * GameNetworkManager, so currentScene must be set before any callback arrives. A connection
 * failure also shows a popup. Its OK button either leaves a table scene for choose_scene or
 * retries the connection, with an optional loader.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using AssemblyCSharp;
using ExitGames.Client.Photon;
using UnityEngine.SceneManagement;

public class ServerResultHandler: MonoBehaviour, IServerConnectionResult,IApiResult,IGameEvent{

	/// <summary>
	/// Set by the active scene. Every forwarding method dereferences it without a null check.
	/// </summary>
	public static IBaseGameScript currentScene;
	/// <summary>
	/// When true, a retry after a failed connection shows a loader. That loader is kept in
	/// loadingView and hidden when OK is pressed after the next failure.
	/// </summary>
	public static bool showLoader=false;
	GameObject loadingView;

	// Use this for initialization
	void Start () {
		GameNetworkManager.setDelegate (this, this, this);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public static void connectToServer()
	{
		GameNetworkManager.conncectToServer ();
	}

	void IServerConnectionResult.serverConnectionSuccessCallBack(bool connected)
	{
		currentScene.serverResult (null, GameConstants.RESULT_SERVER_CONNECTION, false, string.Empty,0);
	}

	void IServerConnectionResult.clientJoinedGame(bool success, string msg,int errorCode)
	{
		// success is inverted into the error flag; msg and errorCode pass through either way.
		if(success)
		currentScene.serverResult (null, GameConstants.RESULT_JOINED_ROOM, false, msg,errorCode);
		else
        {
			currentScene.serverResult (null, GameConstants.RESULT_JOINED_ROOM, true, msg, errorCode);
		}
	}

	void IServerConnectionResult.serverConnectionFailedCallBack(String message)
	{
		// The popup is skipped only while PhotonNetwork reports both connecting and connected.
		if (!PhotonNetwork.connecting || !PhotonNetwork.connected)
        {
			GameObject alertView=GameUtils.showAlert(currentScene.gameObject,message);
			AlertPopup alertViewScript = alertView.GetComponent<AlertPopup> ();
			alertViewScript.btnOk.onClick.AddListener(()=>{
				if(loadingView!=null){
					GameUtils.hideLoader(loadingView);
				}
				alertView.SetActive(false);
				UnityEngine.Object.Destroy (alertView);

				// Compares the full name of the runtime type, so this branch applies only to a
				// class named TeenPattiScene in the global namespace. That scene leaves the room
				// and loads choose_scene instead of reconnecting.
				if (currentScene.GetType().FullName == "TeenPattiScene")
                {
					PhotonNetwork.LeaveRoom ();
					SceneManager.LoadScene ("choose_scene");
					UnityEngine.Object.Destroy (currentScene.gameObject);

				}
				else {
					if(showLoader){
						loadingView=GameUtils.showLoader(currentScene.gameObject);
						LoadingView loadingViewScript=loadingView.GetComponent<LoadingView> ();
						loadingViewScript.loadingText.text = "connecting to server,please wait...";
					}
					ServerResultHandler.connectToServer();
				}
			});
			// Reports the failure to the scene at once, before the user presses OK.
			currentScene.serverResult (null, GameConstants.RESULT_SERVER_CONNECTION, true, string.Empty,0);
		}
	}

	void IApiResult.loginResultCallBack(Dictionary<string, string> result, bool error)
	{
		currentScene.serverResult (result, GameConstants.RESULT_CREATE_PROFILE_API, error, string.Empty,0);
	}
	void IGameEvent.receivedStartMatchingPlayersEvent(byte eventCode, object content, int senderID) {
		currentScene.receivedStartMatchingPlayersEvent (eventCode, content, senderID);
	}
	
	void IGameEvent.receivedSetGamePlayersEvent(byte eventCode, object content, int senderID)
	{
		currentScene.receivedSetGamePlayersEvent (eventCode, content, senderID);
	}

	void IGameEvent.receivedStartGamePlayEvent(byte eventCode, object content, int senderID)
	{
		currentScene.receivedStartGamePlayEvent (eventCode, content, senderID);
	}

	void IGameEvent.receivedPlayerJoinedGameEvent(byte eventCode, object content, int senderID)
	{
		currentScene.receivedPlayerJoinedGameEvent (eventCode, content, senderID);
	}

	void IGameEvent.receivedPlayerLeftGameEvent(byte eventCode, object content, int senderID)
	{
		currentScene.receivedPlayerLeftGameEvent (eventCode, content, senderID);
	}

	void IGameEvent.receivedPlayerTurnEvent(byte eventCode, object content, int senderID)
	{ 
		currentScene.receivedPlayerTurnEvent (eventCode, content, senderID);
	}

	void IGameEvent.receivedPlayerPackEvent(byte eventCode, object content, int senderID)
	{
		currentScene.receivedPlayerPackEvent (eventCode, content, senderID);
	}
	void IGameEvent.receivedShuffleCardEvent(byte eventCode, object content, int senderID)
	{
		currentScene.receivedShuffleCardEvent (eventCode, content, senderID);
	}
}

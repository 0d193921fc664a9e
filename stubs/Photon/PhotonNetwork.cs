// Stand-in for PUN classic's PhotonNetwork and PhotonHandler: the client API over the in-process PhotonServer, answered on later frames.
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using UnityEngine;

public static class PhotonNetwork
{
	public delegate void EventCallback(byte eventCode, object content, int senderId);
	public static EventCallback OnEventCall;

	internal enum State { Disconnected, Connecting, Master, Joining, Joined, Leaving, Disconnecting }
	internal static State state;
	// Operations the server takes up and messages it sends back, run by the pump on the next frame in order.
	internal static readonly Queue<Action> queue = new Queue<Action>();
	static PhotonHandler handler;
	static bool quitting;
	// PhotonPeer's DisconnectTimeout (10 s by default): an unanswered connect fails after it.
	const float ConnectTimeout = 10f;

	public static bool autoJoinLobby { get; set; } = true;
	public static PhotonPlayer player { get; private set; } = new PhotonPlayer(-1, new Hashtable());
	public static Room room { get; private set; }
	public static bool connected { get { return state != State.Disconnected && state != State.Connecting && state != State.Disconnecting; } }
	public static bool connectedAndReady { get { return state == State.Master || state == State.Joined; } }
	public static bool connecting { get { return state == State.Connecting; } }
	public static bool isMasterClient { get { return room != null && room.server.MasterActor == player.ID; } }

	public static bool ConnectUsingSettings(string gameVersion)
	{
		return Reconnect();
	}

	public static bool Reconnect()
	{
		if (state != State.Disconnected)
			return false;
		state = State.Connecting;
		Attempt(Time.time + ConnectTimeout);
		return true;
	}

	// A connect attempt goes through on the first frame the server can be reached; one that gets no answer fails
	// after ConnectTimeout. The player ends without waiting for it.
	static void Attempt(float until)
	{
		Post(() =>
		{
			if (state != State.Connecting || quitting)
				return;
			if (!PhotonServer.Reachable)
			{
				if (Time.time < until)
				{
					Attempt(until);
					return;
				}
				state = State.Disconnected;
				Send(b => b.OnDisconnectedFromPhoton());
				return;
			}
			state = State.Master;
			Send(b => b.OnConnectedToPhoton());
			AtMaster();
		});
	}

	static void AtMaster()
	{
		Send(b => b.OnConnectedToMaster());
		if (autoJoinLobby)
			Send(b => b.OnJoinedLobby());
	}

	public static void Disconnect()
	{
		if (state == State.Disconnected || state == State.Disconnecting)
			return;
		state = State.Disconnecting;
		Post(() =>
		{
			Drop();
			Send(b => b.OnDisconnectedFromPhoton());
		});
	}

	// The connection is gone: the server drops the actor from its room.
	static void Drop()
	{
		LeaveServerRoom(true);
		state = State.Disconnected;
	}

	static void LeaveServerRoom(bool disconnected)
	{
		if (room == null)
			return;
		room.server.Leave(player.ID, disconnected);
		room = null;
		player.ID = -1;
	}

	public static bool JoinOrCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
	{
		if (state != State.Master)
			return false;
		state = State.Joining;
		Post(() =>
		{
			if (state != State.Joining)
				return;
			ServerRoom r = PhotonServer.Find(roomName);
			if (r == null)
			{
				Join(PhotonServer.Create(roomName, roomOptions ?? new RoomOptions(), typedLobby), true);
				return;
			}
			string why = !r.IsOpen ? "Game closed" : r.MaxPlayers > 0 && r.Actors.Count >= r.MaxPlayers ? "Game full" : null;
			if (why == null)
			{
				Join(r, false);
				return;
			}
			state = State.Master;
			object[] codeAndMsg = { (short)(r.IsOpen ? 32765 : 32764), why };
			Send(b => b.OnPhotonJoinRoomFailed(codeAndMsg));
		});
		return true;
	}

	public static bool JoinRandomRoom(Hashtable expectedCustomRoomProperties, byte expectedMaxPlayers, MatchmakingMode matchingType, TypedLobby typedLobby, string sqlLobbyFilter, string[] expectedUsers = null)
	{
		if (state != State.Master)
			return false;
		state = State.Joining;
		Post(() =>
		{
			if (state != State.Joining)
				return;
			ServerRoom r = PhotonServer.Match(expectedCustomRoomProperties, expectedMaxPlayers, typedLobby, sqlLobbyFilter);
			if (r != null)
			{
				Join(r, false);
				return;
			}
			state = State.Master;
			Send(b => b.OnPhotonRandomJoinFailed(new object[] { (short)32760, "No match found" }));
		});
		return true;
	}

	static void Join(ServerRoom r, bool created)
	{
		player.ID = r.Add(Merge(new Hashtable(), player.customProperties));
		room = new Room(r);
		state = State.Joined;
		if (created)
			Send(b => b.OnCreatedRoom());
		Send(b => b.OnJoinedRoom());
	}

	// Leaving the game server brings the client back to the master server, as PUN does.
	public static bool LeaveRoom(bool becomeInactive = true)
	{
		if (room == null || state != State.Joined)
			return false;
		state = State.Leaving;
		Post(() =>
		{
			if (state != State.Leaving)
				return;
			LeaveServerRoom(false);
			state = State.Master;
			Send(b => b.OnLeftRoom());
			AtMaster();
		});
		return true;
	}

	// The room's plugin sees the event first; the server then forwards it (Others leaves out the sender, who is the only client here).
	public static bool RaiseEvent(byte eventCode, object eventContent, bool sendReliable, RaiseEventOptions options)
	{
		if (room == null || state != State.Joined)
			return false;
		Room r = room;
		int sender = player.ID;
		ReceiverGroup to = options == null ? ReceiverGroup.Others : options.Receivers;
		Post(() =>
		{
			if (room != r)
				return;
			ServerRoom s = r.server;
			if (s.PluginInstance != null)
				s.PluginInstance.OnRaiseEvent(s, sender, eventCode, eventContent);
			if (to == ReceiverGroup.All)
				Deliver(eventCode, eventContent, sender);
		});
		return true;
	}

	internal static void Deliver(byte eventCode, object content, int senderId)
	{
		if (OnEventCall != null && !quitting)
			OnEventCall(eventCode, content, senderId);
	}

	public static bool WebRpc(string name, object parameters)
	{
		if (!connected)
			return false;
		Post(() =>
		{
			OperationResponse response = new OperationResponse { OperationCode = 219, Parameters = new Dictionary<byte, object>() };
			try
			{
				if (PhotonServer.WebRpcHandler == null)
					throw new InvalidOperationException("no WebRPC handler");
				response.Parameters[ParameterCode.WebRpcReturnData] = PhotonServer.WebRpcHandler(name, parameters);
			}
			catch (Exception e)
			{
				Debug.LogError("WebRpc " + name + " failed: " + e);
				response.ReturnCode = 32744;
				response.DebugMessage = e.Message;
			}
			Send(b => b.OnWebRpcResponse(response));
		});
		return true;
	}

	internal static void Post(Action message)
	{
		if (handler == null)
		{
			GameObject go = new GameObject("PhotonMono");
			UnityEngine.Object.DontDestroyOnLoad(go);
			handler = go.AddComponent<PhotonHandler>();
		}
		if (quitting)
			message();
		else
			queue.Enqueue(message);
	}

	// A callback goes to every PunBehaviour on an active object, like PUN's SendMonoMessage.
	internal static void Send(Action<Photon.PunBehaviour> callback)
	{
		if (quitting)
			return;
		foreach (Photon.PunBehaviour b in UnityEngine.Object.FindObjectsOfType<Photon.PunBehaviour>())
			callback(b);
	}

	internal static void Pump()
	{
		if (!PhotonServer.Reachable && connected)
		{
			queue.Clear();
			Drop();
			Post(() =>
			{
				Send(b => b.OnConnectionFail(DisconnectCause.DisconnectByServerTimeout));
				Send(b => b.OnDisconnectedFromPhoton());
			});
		}
		// A throwing callback leaves the rest of the queue for the next frame, as PUN's dispatch does; the server ticks anyway.
		try
		{
			for (int n = queue.Count; n > 0 && queue.Count > 0; n--)
				queue.Dequeue()();
		}
		finally
		{
			PhotonServer.Tick(Time.deltaTime);
		}
	}

	// The player quits: what was sent, before or while quitting, reaches the server; no reply comes back.
	internal static void Quit()
	{
		quitting = true;
		while (queue.Count > 0)
			queue.Dequeue()();
	}

	internal static void ResetClient()
	{
		quitting = false;
		state = State.Disconnected;
		queue.Clear();
		room = null;
		player = new PhotonPlayer(-1, new Hashtable());
		autoJoinLobby = true;
	}

	// A copy that keeps null values (they mean "remove" to Merge).
	internal static Hashtable Copy(Hashtable source)
	{
		Hashtable copy = new Hashtable();
		foreach (KeyValuePair<object, object> kv in source)
			copy[kv.Key] = kv.Value;
		return copy;
	}

	internal static Hashtable Merge(Hashtable target, Hashtable changes)
	{
		if (changes != null)
			foreach (KeyValuePair<object, object> kv in changes)
			{
				if (kv.Value == null)
					target.Remove(kv.Key);
				else
					target[kv.Key] = kv.Value;
			}
		return target;
	}
}

public class PhotonHandler : MonoBehaviour
{
	void Update()
	{
		PhotonNetwork.Pump();
	}

	void OnApplicationQuit()
	{
		PhotonNetwork.Quit();
	}
}

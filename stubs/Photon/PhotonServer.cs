// Stand-in for the Photon server (PhotonServer, ServerRoom, IRoomPlugin): rooms, actors, SQL-lobby matchmaking, WebRPC and room plugins in-process; not a Photon library API.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using ExitGames.Client.Photon;

public static class PhotonServer
{
	public static Func<string, object, string> WebRpcHandler;
	public static Func<string, ServerRoom, IRoomPlugin> PluginFactory;
	public static bool Reachable = true;
	static readonly List<ServerRoom> rooms = new List<ServerRoom>();

	public static IEnumerable<ServerRoom> Rooms { get { return rooms; } }

	public static void Reset()
	{
		rooms.Clear();
		Reachable = true;
		PhotonNetwork.ResetClient();
	}

	internal static ServerRoom Find(string name)
	{
		return rooms.FirstOrDefault(r => r.Name == name);
	}

	internal static ServerRoom Create(string name, RoomOptions options, TypedLobby lobby)
	{
		ServerRoom room = new ServerRoom
		{
			Name = name,
			Properties = PhotonNetwork.Merge(new Hashtable(), options.CustomRoomProperties),
			LobbyProperties = options.CustomRoomPropertiesForLobby ?? new string[0],
			MaxPlayers = options.MaxPlayers,
			IsOpen = options.IsOpen,
			IsVisible = options.IsVisible,
			Plugin = options.Plugins != null && options.Plugins.Length > 0 ? options.Plugins[0] : null,
			lobby = LobbyKey(lobby)
		};
		rooms.Add(room);
		if (room.Plugin != null && PluginFactory != null)
			room.PluginInstance = PluginFactory(room.Plugin, room);
		if (room.PluginInstance != null)
			room.PluginInstance.OnCreate(room);
		return room;
	}

	internal static void Remove(ServerRoom room)
	{
		rooms.Remove(room);
	}

	// A lobby with an empty name is the default lobby, whatever its type.
	static string LobbyKey(TypedLobby lobby)
	{
		return lobby == null || string.IsNullOrEmpty(lobby.Name) ? "" : lobby.Name + "/" + lobby.Type;
	}

	// The first open, visible room of the lobby with a free place that meets every condition.
	internal static ServerRoom Match(Hashtable expected, byte expectedMaxPlayers, TypedLobby lobby, string sqlFilter)
	{
		string key = LobbyKey(lobby);
		return rooms.FirstOrDefault(r => r.lobby == key && r.IsOpen && r.IsVisible
			&& (r.MaxPlayers == 0 || r.Actors.Count < r.MaxPlayers)
			&& (expectedMaxPlayers == 0 || r.MaxPlayers == expectedMaxPlayers)
			&& (expected == null || expected.All(kv => Equals(r.Properties[kv.Key], kv.Value)))
			&& SqlMatch(r, sqlFilter));
	}

	// Terms "key = value" joined by AND; keys name lobby properties, values compare as text.
	static bool SqlMatch(ServerRoom room, string filter)
	{
		if (string.IsNullOrWhiteSpace(filter))
			return true;
		foreach (string term in Regex.Split(filter.Trim(), @"\s+AND\s+", RegexOptions.IgnoreCase))
		{
			string[] parts = term.Split('=');
			if (parts.Length != 2)
				return false;
			string key = parts[0].Trim(), value = parts[1].Trim().Trim('\'', '"');
			object actual = Array.IndexOf(room.LobbyProperties, key) < 0 ? null : room.Properties[key];
			if (actual == null || Convert.ToString(actual, CultureInfo.InvariantCulture) != value)
				return false;
		}
		return true;
	}

	internal static void Tick(float deltaTime)
	{
		foreach (ServerRoom room in rooms.ToList())
			if (rooms.Contains(room) && room.PluginInstance != null)
				room.PluginInstance.Update(room, deltaTime);
	}
}

public interface IRoomPlugin
{
	void OnCreate(ServerRoom room);
	void OnJoin(ServerRoom room, int actorNr);
	// disconnected: the connection ended without a leave.
	void OnLeave(ServerRoom room, int actorNr, bool disconnected);
	void OnRaiseEvent(ServerRoom room, int actorNr, byte code, object content);
	// targetActor 0: room properties changed, else that actor's properties.
	void OnSetProperties(ServerRoom room, int actorNr, Hashtable changed, int targetActor);
	void Update(ServerRoom room, float deltaTime);
}

public class ServerRoom
{
	public string Name;
	public Hashtable Properties;
	public string[] LobbyProperties;
	public byte MaxPlayers;
	public bool IsOpen, IsVisible;
	public string Plugin;
	public IRoomPlugin PluginInstance;
	public Dictionary<int, Hashtable> Actors = new Dictionary<int, Hashtable>();
	public int MasterActor;
	internal string lobby;
	int lastActor;

	internal int Add(Hashtable props)
	{
		int actorNr = ++lastActor;
		Actors[actorNr] = props;
		if (MasterActor == 0)
			MasterActor = actorNr;
		if (PluginInstance != null)
			PluginInstance.OnJoin(this, actorNr);
		return actorNr;
	}

	// The room goes when its last actor has left.
	internal void Leave(int actorNr, bool disconnected)
	{
		Actors.Remove(actorNr);
		if (MasterActor == actorNr)
			MasterActor = Actors.Count > 0 ? Actors.Keys.Min() : 0;
		if (PluginInstance != null)
			PluginInstance.OnLeave(this, actorNr, disconnected);
		if (Actors.Count == 0)
			PhotonServer.Remove(this);
	}

	// Server -> clients (null: all actors); the local client gets it through OnEventCall on the next frame.
	public void RaiseEvent(byte code, object content, int senderActor = 0, int[] targetActors = null)
	{
		PhotonNetwork.Post(() =>
		{
			Room r = PhotonNetwork.room;
			if (r != null && r.server == this && (targetActors == null || Array.IndexOf(targetActors, PhotonNetwork.player.ID) >= 0))
				PhotonNetwork.Deliver(code, content, senderActor);
		});
	}

	// A server-side change of room properties; clients get OnPhotonCustomRoomPropertiesChanged.
	public void SetProperties(Hashtable props)
	{
		Hashtable changed = PhotonNetwork.Copy(props);
		PhotonNetwork.Merge(Properties, changed);
		PhotonNetwork.Post(() =>
		{
			Room r = PhotonNetwork.room;
			if (r == null || r.server != this)
				return;
			PhotonNetwork.Merge(r.customProperties, changed);
			PhotonNetwork.Send(b => b.OnPhotonCustomRoomPropertiesChanged(changed));
		});
	}
}

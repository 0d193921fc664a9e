// Stand-in for PUN classic's player, room and option types (PhotonPlayer, RoomInfo, Room, RoomOptions, TypedLobby, RaiseEventOptions, codes).
using System.Collections.Generic;
using ExitGames.Client.Photon;

public class PhotonPlayer
{
	public int ID { get; internal set; }
	public bool isInactive { get; set; }
	public Hashtable customProperties { get; internal set; }

	internal PhotonPlayer(int id, Hashtable props)
	{
		ID = id;
		customProperties = props;
	}

	// The players of the current room, the local one included.
	public static PhotonPlayer Find(int ID)
	{
		return PhotonNetwork.room == null ? null : PhotonNetwork.room.Player(ID);
	}

	// Merged locally at once; the server, its plugin and the room's clients hear of it on the next frame.
	public void SetCustomProperties(Hashtable propertiesToSet, Hashtable expectedValues = null, bool webForward = false)
	{
		// expectedValues and webForward are ignored, so every set applies; in PUN, expectedValues
		// makes the server apply it only if the current values match.
		if (propertiesToSet == null)
			return;
		Hashtable changed = PhotonNetwork.Copy(propertiesToSet);
		PhotonNetwork.Merge(customProperties, changed);
		Room r = PhotonNetwork.room;
		if (r == null)
			return;
		int id = ID, sender = PhotonNetwork.player.ID;
		PhotonNetwork.Post(() =>
		{
			ServerRoom s = r.server;
			if (PhotonNetwork.room != r || !s.Actors.ContainsKey(id))
				return;
			PhotonNetwork.Merge(s.Actors[id], changed);
			if (s.PluginInstance != null)
				s.PluginInstance.OnSetProperties(s, sender, changed, id);
			PhotonNetwork.Send(b => b.OnPhotonPlayerPropertiesChanged(new object[] { this, changed }));
		});
	}
}

public class RoomInfo
{
	public string name { get; internal set; }
	public Hashtable customProperties { get; internal set; }
}

// The client's view of a server room: its own copy of the properties, the rest read from the server.
public class Room : RoomInfo
{
	internal ServerRoom server;
	readonly Dictionary<int, PhotonPlayer> players = new Dictionary<int, PhotonPlayer>();

	internal Room(ServerRoom server)
	{
		this.server = server;
		name = server.Name;
		customProperties = PhotonNetwork.Merge(new Hashtable(), server.Properties);
	}

	internal PhotonPlayer Player(int id)
	{
		if (id == PhotonNetwork.player.ID)
			return PhotonNetwork.player;
		Hashtable props;
		if (!server.Actors.TryGetValue(id, out props))
			return null;
		PhotonPlayer p;
		if (!players.TryGetValue(id, out p))
			players[id] = p = new PhotonPlayer(id, props);
		p.customProperties = props;
		return p;
	}

	public void SetCustomProperties(Hashtable propertiesToSet, Hashtable expectedValues = null, bool webForward = false)
	{
		// Here too expectedValues and webForward are ignored.
		if (propertiesToSet == null)
			return;
		Hashtable changed = PhotonNetwork.Copy(propertiesToSet);
		PhotonNetwork.Merge(customProperties, changed);
		int sender = PhotonNetwork.player.ID;
		PhotonNetwork.Post(() =>
		{
			if (PhotonNetwork.room != this)
				return;
			PhotonNetwork.Merge(server.Properties, changed);
			if (server.PluginInstance != null)
				server.PluginInstance.OnSetProperties(server, sender, changed, 0);
			PhotonNetwork.Send(b => b.OnPhotonCustomRoomPropertiesChanged(changed));
		});
	}
}

public class RoomOptions
{
	public Hashtable CustomRoomProperties;
	public string[] CustomRoomPropertiesForLobby;
	public byte MaxPlayers;
	/// <summary>
	/// PlayerTtl, EmptyRoomTtl and CleanupCacheOnLeave are not read here; an emptied room goes at
	/// once rather than after EmptyRoomTtl.
	/// </summary>
	public int PlayerTtl;
	public int EmptyRoomTtl;
	public string[] Plugins;
	public bool IsOpen { get; set; } = true;
	public bool IsVisible { get; set; } = true;
	public bool CleanupCacheOnLeave { get; set; } = true;
}

public enum LobbyType { SqlLobby }

public enum MatchmakingMode { FillRoom }

public class TypedLobby
{
	public string Name;
	public LobbyType Type;

	public TypedLobby(string name, LobbyType type)
	{
		Name = name;
		Type = type;
	}
}

public enum ReceiverGroup { Others, All }

public class RaiseEventOptions
{
	public ReceiverGroup Receivers;
}

public class ParameterCode
{
	public const byte WebRpcReturnData = 187;
}

public enum DisconnectCause { DisconnectByServerTimeout }

public struct PhotonMessageInfo
{
}

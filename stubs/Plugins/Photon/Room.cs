// Stand-in for Photon PUN: rooms as listed in the lobby (RoomInfo) and the room joined (Room), kept in this process.
using System.Collections.Generic;

public class RoomInfo
{
	public string name;
	public int maxPlayers;
	public bool open = true, visible = true;
	public readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
	internal int lastID;
	public int playerCount { get { return players.Count; } }
}

public class Room : RoomInfo
{
	public Room(string name, int maxPlayers, bool open, bool visible)
	{
		this.name = name; this.maxPlayers = maxPlayers; this.open = open; this.visible = visible;
	}
}

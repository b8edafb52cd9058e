// Stand-in for Photon PUN: the network, kept in this process (no server). Connecting completes a frame later;
// rooms are created, joined and left at once; PUN's callbacks follow a frame later, sent by name to every script
// in the scene.
// The Host* calls let the host act as the other players.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class PhotonNetwork
{
	public static readonly List<Room> Rooms = new List<Room>();
	// RPCs that went to other clients: view id, method, targets, arguments.
	public static readonly List<(int viewID, string method, PhotonTargets target, object[] args)> SentRPCs
		= new List<(int, string, PhotonTargets, object[])>();
	public static int Ping = 40;
	public static PeerState connectionStateDetailed = PeerState.Uninitialized;
	public static Room room { get; private set; }
	public static PhotonPlayer player { get; private set; } = new PhotonPlayer(true, -1, "");

	public static bool connected { get { return connectionState == ConnectionState.Connected; } }
	public static ConnectionState connectionState
	{
		get
		{
			switch (connectionStateDetailed)
			{
				case PeerState.Uninitialized: case PeerState.Disconnected: return ConnectionState.Disconnected;
				case PeerState.Connecting: return ConnectionState.Connecting;
				default: return ConnectionState.Connected;
			}
		}
	}
	public static string playerName { get { return player.name; } set { player.name = value; } }
	public static PhotonPlayer masterClient { get { return room == null ? null : room.players.OrderBy(p => p.ID).FirstOrDefault(); } }
	public static bool isMasterClient { get { return masterClient == player; } }
	public static PhotonPlayer[] playerList { get { return room == null ? new PhotonPlayer[0] : room.players.ToArray(); } }
	public static PhotonPlayer[] otherPlayers { get { return room == null ? new PhotonPlayer[0] : room.players.Where(p => p != player).ToArray(); } }
	public static int GetPing() { return Ping; }

	public static bool ConnectUsingSettings(string gameVersion)
	{
		if (connectionState != ConnectionState.Disconnected) return false;
		connectionStateDetailed = PeerState.Connecting;
		NextFrame.Later(() =>
		{
			if (connectionStateDetailed != PeerState.Connecting) return;
			connectionStateDetailed = PeerState.JoinedLobby;
			Send("OnConnectedToPhoton");
			Send("OnJoinedLobby");
			Send("OnReceivedRoomListUpdate");
		});
		return true;
	}

	public static void Disconnect()
	{
		if (connectionState == ConnectionState.Disconnected) return;
		LeaveLocally();
		connectionStateDetailed = PeerState.Disconnected;
		NextFrame.Later(() => Send("OnDisconnectedFromPhoton"));
	}

	// The rooms the lobby shows (visible ones).
	public static RoomInfo[] GetRoomList() { return Rooms.Where(r => r.visible).ToArray(); }

	public static void CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers)
	{
		if (!InLobby("CreateRoom")) return;
		if (string.IsNullOrEmpty(roomName)) roomName = Guid.NewGuid().ToString();
		if (Rooms.Any(r => r.name == roomName)) { NextFrame.Later(() => Send("OnPhotonCreateRoomFailed")); return; }
		Room room = new Room(roomName, maxPlayers, isOpen, isVisible);
		Rooms.Add(room);
		Enter(room);
		NextFrame.Later(() => { Send("OnCreatedRoom"); Send("OnJoinedRoom"); });
	}

	public static void JoinRoom(string roomName) { Join(Rooms.FirstOrDefault(x => x.name == roomName), "OnPhotonJoinRoomFailed"); }

	public static void JoinRandomRoom() { Join(Rooms.FirstOrDefault(x => x.visible && CanJoin(x)), "OnPhotonRandomJoinFailed"); }

	// The room is entered at once (player and room are set); the callbacks come a frame later.
	static void Join(Room r, string failure)
	{
		if (!InLobby("JoinRoom")) return;
		if (r == null || !CanJoin(r)) { NextFrame.Later(() => Send(failure)); return; }
		Enter(r);
		NextFrame.Later(() => Send("OnJoinedRoom"));
	}

	public static void LeaveRoom()
	{
		if (room == null) return;
		LeaveLocally();
		connectionStateDetailed = PeerState.JoinedLobby;
		NextFrame.Later(() => Send("OnLeftRoom"));
	}

	// ---- Host calls: the other players ----

	// A remote player joins the current room; returns its ID (-1 when not in a room).
	public static int HostPlayerJoin(string name)
	{
		if (room == null) { Debug.LogWarning("Photon: not in a room"); return -1; }
		PhotonPlayer p = new PhotonPlayer(false, ++room.lastID, name);
		room.players.Add(p);
		Send("OnPhotonPlayerConnected", p);
		return p.ID;
	}

	public static void HostPlayerLeave(int id)
	{
		PhotonPlayer p = room == null ? null : room.players.FirstOrDefault(x => x.ID == id && x != player);
		if (p == null) { Debug.LogWarning("Photon: no remote player " + id); return; }
		PhotonPlayer oldMaster = masterClient;
		room.players.Remove(p);
		Send("OnPhotonPlayerDisconnected", p);
		if (oldMaster == p) Send("OnMasterClientSwitched", masterClient);
	}

	// An RPC from a remote player: runs the [RPC] method on every view in the scene whose object has it.
	// The text becomes the method's argument; for several parameters it is split at '|', and a string[]
	// parameter takes a comma-separated list.
	public static void HostRPC(int fromId, string method, string arg)
	{
		if (room == null || !room.players.Any(p => p.ID == fromId && p != player)) { Debug.LogWarning("Photon: no remote player " + fromId); return; }
		foreach (PhotonView view in UnityEngine.Object.FindObjectsOfType(typeof(PhotonView)))
			foreach (UnityEngine.MonoBehaviour mb in view.GetComponents<UnityEngine.MonoBehaviour>())
			{
				MethodInfo m = PhotonView.FindRPC(mb, method);
				if (m == null) continue;
				ParameterInfo[] ps = m.GetParameters();
				string[] texts = ps.Length == 1 ? new[] { arg } : (arg ?? "").Split('|');
				object[] args = new object[ps.Length];
				for (int i = 0; i < ps.Length; i++) args[i] = FromText(i < texts.Length ? texts[i] : "", ps[i].ParameterType);
				m.Invoke(mb, args);
			}
	}

	// A room made by another player, listed in the lobby.
	public static void HostAddRoom(string name, int playerCount, int maxPlayers, bool open = true)
	{
		Room r = new Room(name, maxPlayers, open, true);
		for (int i = 0; i < playerCount; i++) r.players.Add(new PhotonPlayer(false, ++r.lastID, "Player" + r.lastID));
		Rooms.Add(r);
		if (connected && room == null) Send("OnReceivedRoomListUpdate");
	}

	public static void HostSetPing(int ms) { Ping = ms; }

	// For tests: disconnected, no rooms, nothing sent.
	public static void Reset()
	{
		Rooms.Clear(); SentRPCs.Clear(); NextFrame.Reset(); room = null; Ping = 40;
		connectionStateDetailed = PeerState.Uninitialized;
		player = new PhotonPlayer(true, -1, "");
	}

	// ---- inside ----

	static bool InLobby(string what)
	{
		if (connected && room == null) return true;
		Debug.LogError("Photon: " + what + " needs a connection and no room");
		return false;
	}

	static bool CanJoin(Room r) { return r.open && (r.maxPlayers <= 0 || r.playerCount < r.maxPlayers); }

	static void Enter(Room r)
	{
		room = r;
		player.ID = ++r.lastID;
		r.players.Add(player);
		connectionStateDetailed = PeerState.Joined;
	}

	static void LeaveLocally()
	{
		if (room == null) return;
		room.players.Remove(player);
		if (room.players.Count == 0) Rooms.Remove(room);
		room = null;
		player.ID = -1;
	}

	static object FromText(string text, Type t)
	{
		if (t == typeof(string)) return text;
		if (t == typeof(string[])) return text.Split(',');
		if (t.IsEnum) return Enum.Parse(t, text, true);
		return Convert.ChangeType(text, t, CultureInfo.InvariantCulture);
	}

	// Sends a PUN callback to every script in the scene that has a method of that name.
	static void Send(string callback, params object[] args)
	{
		foreach (UnityEngine.MonoBehaviour mb in UnityEngine.Object.FindObjectsOfType(typeof(UnityEngine.MonoBehaviour)))
		{
			MethodInfo m = mb.GetType().GetMethod(callback, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			int n = m == null ? -1 : m.GetParameters().Length;
			if (n == 0) m.Invoke(mb, null);
			else if (n == args.Length) m.Invoke(mb, args);
		}
	}
}

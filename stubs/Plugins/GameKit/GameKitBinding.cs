// Stand-in for the Prime31 GameKit plug-in (a device's local session): the calls the scripts make.
// The host connects peers and delivers their data; what the game sends is recorded in Sent.
using System.Collections.Generic;
using UnityEngine;

public static class GameKitBinding
{
	public static string LocalPeerId = "1000";   // GameKit peer ids are numbers in text (the scripts parse them)
	public static string SessionId;          // null while no session is open
	public static GameKitSessionMode SessionMode = GameKitSessionMode.Peer;
	public static bool AutoConnectPeers;
	public static readonly Dictionary<string, string> PeerNames = new Dictionary<string, string>();
	// What the game sent: to (null = all peers), object, method, data.
	public static readonly List<(string[] to, string obj, string method, string data)> Sent = new List<(string[], string, string, string)>();

	public static string getPeerId() { return LocalPeerId; }
	public static void setSessionMode(GameKitSessionMode mode) { SessionMode = mode; }
	public static void setAutoConnectPeers(bool autoConnect) { AutoConnectPeers = autoConnect; }
	public static void initializeSessionForOnlineOnly(string sessionId, string displayName) { SessionId = sessionId; }

	public static void invalidateSession()
	{
		SessionId = null;
		GameKitManager.connectedPeers.Clear();
		PeerNames.Clear();
	}

	public static void sendData(string obj, string method, string data, bool reliable) { Sent.Add((null, obj, method, data)); }
	public static void sendMessageToPeers(string[] peerIds, string obj, string method, string data, bool reliable) { Sent.Add((peerIds, obj, method, data)); }
	public static void sendRawMessageToAllPeers(string obj, string method, byte[] bytes, bool reliable)
	{
		Sent.Add((null, obj, method, System.Text.Encoding.UTF8.GetString(bytes)));
	}

	// Host: a peer joins the open session.
	public static void HostConnectPeer(string peerId, string name)
	{
		if (SessionId == null) { Debug.LogWarning("GameKit: no session open, peer " + peerId + " not connected"); return; }
		if (GameKitManager.connectedPeers.Contains(peerId)) return;
		GameKitManager.connectedPeers.Add(peerId);
		PeerNames[peerId] = name;
		GameKitManager.RaiseConnected(peerId);
	}

	// Host: a peer leaves.
	public static void HostDisconnectPeer(string peerId)
	{
		if (!GameKitManager.connectedPeers.Remove(peerId)) return;
		PeerNames.Remove(peerId);
		GameKitManager.RaiseDisconnected(peerId);
	}

	// Host: data from a peer, delivered as the plug-in does: the sender names the object and method.
	public static void HostReceive(string fromPeerId, string obj, string method, string data)
	{
		if (!GameKitManager.connectedPeers.Contains(fromPeerId)) { Debug.LogWarning("GameKit: " + fromPeerId + " is not connected"); return; }
		GameObject go = GameObject.Find(obj);
		if (go == null) { Debug.LogWarning("GameKit: no object " + obj); return; }
		go.SendMessage(method, data, SendMessageOptions.DontRequireReceiver);
	}

	// For tests: back to no session, nothing sent.
	public static void Reset() { invalidateSession(); Sent.Clear(); SessionMode = GameKitSessionMode.Peer; AutoConnectPeers = false; }
}

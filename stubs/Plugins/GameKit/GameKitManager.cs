// Stand-in for the Prime31 GameKit plug-in (a device's local session): the session's events and state.
using System;
using System.Collections.Generic;

public static class GameKitManager
{
	public static event Action<string> peerConnected, peerDisconnected, peerBecameAvailable, peerBecameUnavailable,
		receivedConnectionRequestFromPeer, peerConnectedForVoiceChat, peerDisconnectedFromVoiceChat;
	public static event Action peerPickerCancelled;

	// Ids of the peers connected to the local session.
	public static List<string> connectedPeers = new List<string>();

	public static bool isConnected() { return connectedPeers.Count > 0; }

	internal static void RaiseConnected(string peerId) { peerConnected?.Invoke(peerId); }
	internal static void RaiseDisconnected(string peerId) { peerDisconnected?.Invoke(peerId); }
}

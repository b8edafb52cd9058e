/*
 * The online room list. Shows one entry (a copy of roomEntryPrefab under grid, with child labels "Name"
 * and "Players") for each Photon room whose max players lie between the smallest and largest value of
 * playerLimitArray (set by RoomFilterCheckBox). A tapped entry joins its room; once joined, the map named
 * after the room's first '_' (see MultiplayerSelectDirector) is loaded. A refused join shows a tip.
 */
using UnityEngine;
using System.Collections.Generic;

public class CNRConnectMenu : MonoBehaviour {

	public int[] playerLimitArray = {1, MultiplayerSelectDirector.MAX_PLAYERS};
	public GameObject roomEntryPrefab;
	public GameObject grid;
	public GameObject viewCamera;
	public UILabel tipLabel;

	private List<GameObject> roomObjs = new List<GameObject>();
	private Vector3 viewCameraStartPos;
	private string joiningRoom = null;

	void Start () {
		if (viewCamera != null)
			viewCameraStartPos = viewCamera.transform.localPosition;
		ShowRoomList();
	}

	void OnReceivedRoomListUpdate () {
		RemoveAllRoomObjs();
		ShowRoomList();
	}

	public bool PassFilter (int maxPlayers) {
		int min = int.MaxValue, max = int.MinValue;
		foreach (int n in playerLimitArray) { min = Mathf.Min(min, n); max = Mathf.Max(max, n); }
		return maxPlayers >= min && maxPlayers <= max;
	}

	public void ShowRoomList () {
		if (!PhotonNetwork.connected || roomEntryPrefab == null) return;
		foreach (RoomInfo room in PhotonNetwork.GetRoomList()) {
			if (!room.visible || !PassFilter(room.maxPlayers)) continue;
			GameObject entry = (GameObject)Instantiate(roomEntryPrefab);
			entry.name = room.name;
			if (grid != null) {
				entry.transform.parent = grid.transform;
				entry.transform.localPosition = new Vector3(0, -60 * roomObjs.Count, 0);
			}
			SetLabel(entry, "Name", ShownName(room.name));
			SetLabel(entry, "Players", room.playerCount + "/" + room.maxPlayers);
			RoomEntry script = entry.GetComponent<RoomEntry>();
			if (script == null) script = entry.AddComponent<RoomEntry>();
			script.menu = this;
			script.roomName = room.name;
			roomObjs.Add(entry);
		}
	}

	public void RemoveAllRoomObjs () {
		foreach (GameObject go in roomObjs)
			if (go != null) Destroy(go);
		roomObjs.Clear();
	}

	// Brings the list back to its top, then lists the rooms again under the current filter.
	public void ResetViewCameraPos () {
		if (viewCamera != null)
			viewCamera.transform.localPosition = viewCameraStartPos;
		RemoveAllRoomObjs();
		ShowRoomList();
	}

	public void JoinRoom (string roomName) {
		joiningRoom = roomName;
		PhotonNetwork.JoinRoom(roomName);
	}

	void OnJoinedRoom () {
		if (joiningRoom == null) return;
		string map = MapOfRoom(joiningRoom);
		joiningRoom = null;
		if (MultiplayerSelectDirector.mInstance != null)
			MultiplayerSelectDirector.mInstance.LoadMap(map);
		else
			Application.LoadLevel(map);
	}

	void OnPhotonJoinRoomFailed () {
		if (joiningRoom == null) return;
		joiningRoom = null;
		Debug.Log("The room is full or closed!");
		if (tipLabel != null)
			tipLabel.text = "The room is full or closed!";
	}

	public static string MapOfRoom (string roomName) {
		int i = roomName.IndexOf('_');
		return i < 0 ? roomName : roomName.Substring(i + 1);
	}

	public static string ShownName (string roomName) {
		int i = roomName.IndexOf('_');
		return i < 0 ? roomName : roomName.Substring(0, i);
	}

	private static void SetLabel (GameObject entry, string child, string text) {
		Transform t = entry.transform.Find(child);
		if (t != null && t.GetComponent<UILabel>() != null)
			t.GetComponent<UILabel>().text = text;
	}

	// Sits on each room entry: a tap joins that room.
	public class RoomEntry : MonoBehaviour {
		public CNRConnectMenu menu;
		public string roomName;

		void OnClick () {
			if (menu != null) menu.JoinRoom(roomName);
		}
	}
}

/*
 * The multiplayer select screen: Local / WorldWide choice, the local Wi-Fi map choice and the online room
 * creation (map, max players, round time). MapSelectButtonEvent reaches it through mInstance.
 * An online room is named "<saved room name>_<map>", so whoever joins it knows which map to load
 * (room names typed by the player have their '_' removed).
 * Local maps are FreeRunN, online maps FreeRunN_1 and CRScene2 (cops and robbers online): each map
 * scene's managers are set to its mode.
 */
using UnityEngine;

public class MultiplayerSelectDirector : MonoBehaviour {
	public const int MIN_PLAYERS = 2;
	public const int MAX_PLAYERS = 20;
	public const int MIN_ROUND_MINUTES = 5;
	public const int MAX_ROUND_MINUTES = 30;
	public const int ROUND_MINUTES_STEP = 5;

	/// <summary>
	/// Set in Awake; OnDestroy clears it only while it still points here, so an older instance's
	/// destroy cannot clear a newer one.
	/// </summary>
	public static MultiplayerSelectDirector mInstance;

	/// <summary>
	/// Map names, also used as sprite names; both indexes wrap round through Step.
	/// </summary>
	public string[] lwfMaps = {"FreeRun3", "FreeRun4", "FreeRun5", "FreeRun6", "FreeRun7", "FreeRun8", "FreeRun9", "FreeRun10"};
	public string[] wwMaps = {"FreeRun3_1", "FreeRun4_1", "FreeRun5_1", "FreeRun6_1", "FreeRun7_1", "FreeRun8_1", "FreeRun9_1", "FreeRun10_1", "CRScene2"};

	public GameObject choicePanel;
	public GameObject localPanel;
	public GameObject worldWidePanel;
	public GameObject loadingPanel;
	public GameObject roomChoicePanel;
	public GameObject roomCreatePanel;

	public UILabel lwfMapLabel;
	public UISprite lwfMapSprite;
	public UILabel wwMapLabel;
	public UISprite wwMapSprite;
	public UILabel wwMaxPlayersLabel;
	public UILabel wwRoundTimeLabel;
	public UILabel loadingLabel;
	public UILabel tipLabel;

	public int lwfMapIndex = 0;
	public int wwMapIndex = 0;
	/// <summary>
	/// Defaults inside the ranges above: 8 of 2 to 20 players, 15 of 5 to 30 minutes.
	/// </summary>
	public int wwMaxPlayers = 8;
	public int wwRoundMinutes = 15;

	public MSD_SubScene curSubScene = MSD_SubScene.Choice;
	/// <summary>
	/// The map of this screen's own pending room creation; the join and create-failed callbacks act
	/// only while it is set, and clear it before acting.
	/// </summary>
	private string creatingMap = null;

	void Awake () {
		mInstance = this;
	}

	void OnDestroy () {
		if (mInstance == this)
			mInstance = null;
	}

	void Start () {
		ToSubScene(MSD_SubScene.Choice);
		UpdateLabels();
	}

	/// <summary>
	/// Only the chosen sub-scene's panel stays active; entering WorldWide opens the room list and
	/// connects to Photon when not yet connected.
	/// </summary>
	public void ToSubScene (MSD_SubScene scene) {
		curSubScene = scene;
		Show(choicePanel, scene == MSD_SubScene.Choice);
		Show(localPanel, scene == MSD_SubScene.Local);
		Show(worldWidePanel, scene == MSD_SubScene.WorldWide);
		Show(loadingPanel, scene == MSD_SubScene.Loading);
		if (scene == MSD_SubScene.WorldWide) {
			ToSubSceneInWorldWide(MSD_SubSceneInWorldWide.RoomChoice);
			if (!PhotonNetwork.connected)
				PhotonNetwork.ConnectUsingSettings("1.0");
		}
	}

	/// <summary>
	/// Labels refresh so the create panel shows the current values.
	/// </summary>
	public void ToSubSceneInWorldWide (MSD_SubSceneInWorldWide scene) {
		Show(roomChoicePanel, scene == MSD_SubSceneInWorldWide.RoomChoice);
		Show(roomCreatePanel, scene == MSD_SubSceneInWorldWide.RoomCreate);
		UpdateLabels();
	}

	public void ChoiceBack () {
		Application.LoadLevel("MainMenu");
	}

	public void LocalBack () {
		ToSubScene(MSD_SubScene.Choice);
	}

	/// <summary>
	/// Leaving online play drops the Photon connection.
	/// </summary>
	public void WorldwideBack () {
		if (PhotonNetwork.connected)
			PhotonNetwork.Disconnect();
		ToSubScene(MSD_SubScene.Choice);
	}

	public void ToLWFPreMap () { lwfMapIndex = Step(lwfMapIndex, -1, lwfMaps.Length); UpdateLabels(); }
	public void ToLWFNextMap () { lwfMapIndex = Step(lwfMapIndex, 1, lwfMaps.Length); UpdateLabels(); }
	public void ToWWPreMap () { wwMapIndex = Step(wwMapIndex, -1, wwMaps.Length); UpdateLabels(); }
	public void ToWWNextMap () { wwMapIndex = Step(wwMapIndex, 1, wwMaps.Length); UpdateLabels(); }

	/// <summary>
	/// Clamped, not wrapped: 20 players plus one stays 20, and 30 minutes plus 5 stays 30.
	/// </summary>
	public void WWMaxPlayersAdd () { wwMaxPlayers = Mathf.Min(wwMaxPlayers + 1, MAX_PLAYERS); UpdateLabels(); }
	public void WWMaxPlayersSub () { wwMaxPlayers = Mathf.Max(wwMaxPlayers - 1, MIN_PLAYERS); UpdateLabels(); }
	public void WWMaxTimeAdd () { wwRoundMinutes = Mathf.Min(wwRoundMinutes + ROUND_MINUTES_STEP, MAX_ROUND_MINUTES); UpdateLabels(); }
	public void WWMaxTimeSub () { wwRoundMinutes = Mathf.Max(wwRoundMinutes - ROUND_MINUTES_STEP, MIN_ROUND_MINUTES); UpdateLabels(); }

	public void LWFStart () {
		LoadMap(lwfMaps[lwfMapIndex]);
	}

	/// <summary>
	/// Without a connection only a tip shows and nothing is saved.
	/// </summary>
	public void WWCreateRoomNStart () {
		if (!PhotonNetwork.connected) {
			ShowTip("Not connected to the server, please try again!");
			return;
		}
		// GetRoundTimeSetting is read back in minutes by the cops-and-robbers online manager (CRScene2);
		// the shooter's online manager (CNRMultiplayerManager) keeps its fixed 600 s round.
		UserDataController.SetRoundTimeSetting(wwRoundMinutes);
		// Remembered so OnJoinedRoom knows which map to load once the room exists.
		creatingMap = wwMaps[wwMapIndex];
		ToSubScene(MSD_SubScene.Loading);
		// Saved room name Fun with map FreeRun3_1 makes the room Fun_FreeRun3_1; a joiner splits
		// at the first _ and loads FreeRun3_1.
		PhotonNetwork.CreateRoom(UserDataController.GetMyRoomName() + "_" + creatingMap, true, true, wwMaxPlayers);
	}

	/// <summary>
	/// Creating a room also joins it, so this is where the creator loads the map.
	/// </summary>
	void OnJoinedRoom () {
		if (creatingMap == null) return;
		string map = creatingMap;
		creatingMap = null;
		LoadMap(map);
	}

	/// <summary>
	/// Back on the create panel with a tip; the chosen map, player count and time are kept.
	/// </summary>
	void OnPhotonCreateRoomFailed () {
		if (creatingMap == null) return;
		creatingMap = null;
		ToSubScene(MSD_SubScene.WorldWide);
		ToSubSceneInWorldWide(MSD_SubSceneInWorldWide.RoomCreate);
		ShowTip("Create room failed, please use another room name!");
	}

	/// <summary>
	/// CNRConnectMenu also calls this after joining a room. Without a loadingLabel set, an object
	/// named LoadingLabel is used if one exists.
	/// </summary>
	public void LoadMap (string map) {
		ToSubScene(MSD_SubScene.Loading);
		UILabel label = loadingLabel;
		if (label == null && GameObject.Find("LoadingLabel") != null)
			label = GameObject.Find("LoadingLabel").GetComponent<UILabel>();
		if (label != null)
			label.text = "Loading...";
		Application.LoadLevel(map);
	}

	public void ShowTip (string tip) {
		Debug.Log(tip);
		if (tipLabel != null)
			tipLabel.text = tip;
	}

	/// <summary>
	/// Refreshes both map pickers and the room settings; any unset label is skipped.
	/// </summary>
	private void UpdateLabels () {
		SetMap(lwfMapLabel, lwfMapSprite, lwfMaps[lwfMapIndex]);
		SetMap(wwMapLabel, wwMapSprite, wwMaps[wwMapIndex]);
		if (wwMaxPlayersLabel != null) wwMaxPlayersLabel.text = wwMaxPlayers.ToString();
		if (wwRoundTimeLabel != null) wwRoundTimeLabel.text = wwRoundMinutes + " min";
	}

	private static void SetMap (UILabel label, UISprite sprite, string map) {
		if (label != null) label.text = map;
		if (sprite != null) sprite.spriteName = map;
	}

	/// <summary>
	/// Wraps both ways: index 0 with delta -1 over 8 maps gives (0 - 1 + 8) % 8 = 7, and index 7
	/// with +1 gives 0.
	/// </summary>
	private static int Step (int index, int delta, int count) {
		return (index + delta + count) % count;
	}

	private static void Show (GameObject panel, bool show) {
		if (panel != null) panel.SetActive(show);
	}
}

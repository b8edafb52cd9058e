/*
 * Ends the round when a robber reaches this trigger during play. It records a robber win and a cop
 * loss with the multiplayer manager and marks the local player as finished. It also sets the local
 * player's result code according to their own side.
 */
using UnityEngine;

public class CREscape : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// win
	/// </summary>
	/// <param name="other">Other.</param>
	void OnTriggerEnter(Collider other)
	{
		// Fires only for a collider carrying CRPlayer whose type is robber, and only while CRGame
		// is InGame.
		if (other.gameObject.GetComponent<CRPlayer>() != null && other.gameObject.GetComponent<CRPlayer>().m_Playertype == CRPlayerType.PlayerRobber &&CRGame.mInstance.m_Gamestate == CRGameState.InGame) {
			CRMultiplayerManager.mInstance.SetRobberWinOrLoseState(true);
			CRMultiplayerManager.mInstance.SetCopWinOrLoseState(false);

			// Sets the result fields of the local player, not of the robber who entered, so every
			// client stores its own outcome.
			CRMultiplayerManager.mInstance.myPlayerInfo.mConnnectStatus = CRConnectStatus.EndGame;
			if (CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerCop){
				CRMultiplayerManager.mInstance.myPlayerInfo.mWinOrLose = 1;
			}else if(CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerRobber){
				CRMultiplayerManager.mInstance.myPlayerInfo.mWinOrLose = 0;
			}

			}
	}

}

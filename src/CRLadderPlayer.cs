/*
 * Lets the local player climb: while it is inside the trigger of a shown ladder (CRLadder with
 * isVisible), latchedToLadder is true and climbDirection is that ladder's up axis, which
 * CRJoyStickController uses to move the player along it. Leaving the ladder, the ladder being
 * hidden, or dying lets go.
 */
using UnityEngine;

public class CRLadderPlayer : MonoBehaviour {
	public bool latchedToLadder = false;
	public Vector3 climbDirection = Vector3.up;

	CRLadder m_Ladder = null;

	void OnTriggerEnter (Collider other) {
		CRLadder ladder = other.gameObject.GetComponent<CRLadder>();

		if (ladder != null && ladder.isVisible) {
			m_Ladder = ladder;
			climbDirection = ladder.transform.up;
			latchedToLadder = true;
		}
	}

	void OnTriggerExit (Collider other) {
		if (m_Ladder != null && other.gameObject == m_Ladder.gameObject) {
			m_Ladder = null;
			latchedToLadder = false;
		}
	}

	void Update () {
		if (latchedToLadder && (m_Ladder == null || !m_Ladder.isVisible
			|| (CRPlayer.mInstance != null && CRPlayer.mInstance.getLifeState () != CRLifeState.Live))) {
			m_Ladder = null;
			latchedToLadder = false;
		}
	}
}

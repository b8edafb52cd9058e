/*
 * Stores animation clip names, playback speeds and object references for a weapon; its Awake does
 * nothing.
 */
using UnityEngine;

public class CRWeaponAnimation : MonoBehaviour {

	string Idle="Idle";
	string Reload="Reload";
	string Shoot="Fire";
	string TakeIn="TakeIn";
	string TakeOut="TakeOut";
	float FireAnimationSpeed=1;
	float TakeInOutSpeed=1;

	private string PlayThis;
	private GameObject player;
	private GameObject qiang1;

	void Awake () {
	}
}

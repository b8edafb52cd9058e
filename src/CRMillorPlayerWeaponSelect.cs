/*
 * Shows the weapon a mirrored (remote) player holds. CRCop / CRRobber set weaponSelectName from
 * the streamed weapon type ("hand", "sword", "bow", "club", "ladder", "valve"); when it changes,
 * the weapon model of that name is shown and the others hidden.
 */
using UnityEngine;

public class CRMillorPlayerWeaponSelect : MonoBehaviour {
	public string weaponSelectName = "hand";
	public GameObject[] weapons;

	string m_ShownName = null;

	void Update () {
		if (weaponSelectName == m_ShownName || weapons == null) {
			return;
		}

		m_ShownName = weaponSelectName;

		foreach (GameObject weapon in weapons) {
			if (weapon != null) {
				weapon.SetActive(weapon.name == weaponSelectName);
			}
		}
	}
}

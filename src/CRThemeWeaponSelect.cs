/*
 * At startup, hides either the Christmas or the regular bow, club and sword models, depending on
 * the current theme from GrowthManagerKit; any other theme leaves both sets visible.
 */
using UnityEngine;
public class CRThemeWeaponSelect : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Only renderers are turned off, so the hidden models stay active in the hierarchy; each
        // path must match the scene exactly, or Find returns null and the access throws.
        if (GrowthManagerKit.GetCurTheme() == CRThemeType.ThemeNormal)
        {
            transform.Find("LookObject/Main Camera/Weapon Camera/WeaponManager/Bow/handother1/handright1/bowChristmas").gameObject.renderer.enabled = false;
            transform.Find("LookObject/Main Camera/Weapon Camera/WeaponManager/Club/handother1/handright1/mugunChristmas").gameObject.renderer.enabled = false;
            transform.Find("LookObject/Main Camera/Weapon Camera/WeaponManager/Sword/handother1/handright1/jianChristmas").gameObject.renderer.enabled = false;
        }
        else if (GrowthManagerKit.GetCurTheme() == CRThemeType.ThemeChristmas)
        {

            transform.Find("LookObject/Main Camera/Weapon Camera/WeaponManager/Bow/handother1/handright1/bow").gameObject.renderer.enabled = false;
            transform.Find("LookObject/Main Camera/Weapon Camera/WeaponManager/Club/handother1/handright1/mugun").gameObject.renderer.enabled = false;
            transform.Find("LookObject/Main Camera/Weapon Camera/WeaponManager/Sword/handother1/handright1/jian").gameObject.renderer.enabled = false;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

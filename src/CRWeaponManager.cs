/*
 * Keeps one weapon from allWeapons active and swaps it when input asks for another by name. Awake
 * deactivates every child and weapon, then activates the one at index. Update mirrors that weapon
 * into SelectedWeapon, flags the matching player prop slot and handles switch requests. PlayerDie
 * and PlayerRebirth, received as messages, block and re-allow switching.
 */
using UnityEngine;
using System.Collections.Generic;

public class CRWeaponManager : MonoBehaviour {
	bool canSwitch;
	public CRWeaponScript SelectedWeapon;
	float SwitchTime=0.5f;
	public int index;
	public List<CRWeaponScript> allWeapons = new List<CRWeaponScript>();
	GameObject defaultPrimaryWeap;
	GameObject defaultSecondaryWeap;
	public AudioClip takeInAudio;

	private Camera cam;
	private RaycastHit hit;
	private GameObject UIRoot;
	private bool playerDieFlag;
    private CRSTProp m_Props;
    #region
    string iconName=string.Empty;
    #endregion
	void Awake () {
        m_Props=new CRSTProp();
		for(int i=0;i<transform.childCount;i++){
			transform.GetChild(i).gameObject.SetActive(false);
		}
		for(int j=0;j<allWeapons.Count;j++){
			allWeapons[j].gameObject.SetActive(false);
		}
		// index must be a valid position in allWeapons here, or this throws.
		TakeFirstWeapon (allWeapons [index].gameObject);
		UIRoot=GameObject.Find("UIRoot");
	}

	void Update () {
		// Does nothing while the game is effectively paused.
		if (Time.timeScale<0.01){
			return;
		}
		SelectedWeapon=allWeapons[index];
        // Assumes at least six prop slots; the bare hand never marks a slot as selected.
        for (int j = 0; j < 6 ; j++)
        {
            CRPlayer.mInstance.m_STProps[j].PropSelected = false;
            if (SelectedWeapon.weaponName == CRPlayer.mInstance.m_STProps[j].PropIconName&&SelectedWeapon.weaponName!="hand")
            {
                    CRPlayer.mInstance.m_STProps[j].PropSelected = true;
            }
            
        }
			if (allWeapons.Count < 2)
				return;
			if (canSwitch && !playerDieFlag && CRInput.mInstance.m_bSwitch) {
				// The request is cleared so it is handled once; a name matching no weapon leaves
				// index unchanged.
				CRInput.mInstance.m_bSwitch=false;
				iconName=CRInput.mInstance.m_PropIconName;
				for(int i=0;i<allWeapons.Count;i++){
					if(allWeapons[i].weaponName.Equals(iconName)){
						if(i!=index){
							SwitchWeapons(allWeapons[index].gameObject,allWeapons[i].gameObject);
						}
						index=i;
					}
				}
			}
    }

  void TakeFirstWeapon (GameObject nextWeapon) {
         audio.clip = takeInAudio;
         audio.Play();
         nextWeapon.SetActive(true);
         nextWeapon.SendMessage ("selectWeapon");
         canSwitch = true;
 	}

    public void SwitchWeapons (GameObject currentWeapon, GameObject nextWeapon) {
        canSwitch = false;
        if (currentWeapon.active)
            currentWeapon.SendMessage ("deselectWeapon");
        audio.clip = takeInAudio;
        audio.Play();
        currentWeapon.SetActive(false);
        nextWeapon.SetActive(true);
        nextWeapon.SendMessage ("selectWeapon");
        canSwitch = true;
    }

	void PlayerDie(){
		playerDieFlag=true;
	}

	void PlayerRebirth(){
		playerDieFlag=false;
	}
}

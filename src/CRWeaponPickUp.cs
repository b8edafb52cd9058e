using System.Collections.Generic;
using UnityEngine;

#region Script Description
// <summary>
//  This script is the pick up logic for weapons in this particular framework.
//	Whenever the player owns a prop (sword, bow, club, ladder or valve) that is not yet
//	in hand, the matching weapon is added to the CRWeaponManager and selected (Add mode).
//	The use input either knocks on a valve door, installs a valve or a ladder,
//	or throws the selected item on the ground when the door is open.
// </summary>
#endregion

public class CRWeaponPickUp : MonoBehaviour {
	#region Variables
	/// <summary>
	/// Pick up style which we set in the inspector.
	/// </summary>
	public PickUpStyle pickUpStyle;

	/// <summary>
	/// Spawn throw object from here to deal with near wall or ceiling issue.
	/// </summary>
	public Transform spawnObject;

	/// <summary>
	/// Float which represents how fast the weapon will be thrown
	/// forward when dropped. Sets velocity in the Rigidbody
	/// </summary>
	public float throwForce = 150.0f;

	/// <summary>
	/// Limit of actions to display.
	/// </summary>
	int actionsToDisplay = 5;

	/// <summary>
	/// After five seconds the storage for new actions is cleared.
	/// </summary>
	float messageTimeOut = 5.0f;

	/// <summary>
	/// Represents all of the weapons possible to interact with. Weapons are
	/// set in the inspector.
	/// </summary>
	public List<GameObject> weapons = new List<GameObject>();

	/// <summary>
	/// Represents all of the weapons in CRPlayer. Weapons are
	/// setted when player picked weapons.
	/// </summary>
	public List<CRWeaponScript> playerWeapons = new List<CRWeaponScript>();

	/// <summary>
	/// Prefabs spawned when the selected item is thrown away.
	/// </summary>
	public GameObject sword;
	public GameObject swordChristmas;
	public GameObject bow;
	public GameObject bowChristmas;
	public GameObject club;
	public GameObject clubChristmas;
	public GameObject ladder;
	public GameObject valve;

	/// <summary>
	/// String name for every weapon that is picked up.
	/// </summary>
	string weapName;

	/// <summary>
	/// Game object for when the weapon is thrown away.
	/// </summary>
	GameObject weaponToThrow;

	/// <summary>
	/// Holder for newly aquired weapon
	/// </summary>
	CRWeaponScript newWeapon;

	/// <summary>
	/// Holder for the old weapon in order to remove it and holster it.
	/// </summary>
	CRWeaponScript oldWeapon;

	/// <summary>
	/// The GameObject that the player is currently standing on.
	/// </summary>
	GameObject WeaponToPick;

	/// <summary>
	/// Reference to our CRWeaponManager script
	/// </summary>
	CRWeaponManager weapManager;

	float color;

	/// <summary>
	/// String holder for storage of new action to be displayed.
	/// </summary>
	string text;

	/// <summary>
	/// List of all actions set to be displayed.
	/// </summary>
	List<string> actionsList = new List<string>();

	/// <summary>
	/// Keeps track of how long actions have been displayed
	/// </summary>
	List<float> timer = new List<float>();
	
	/// <summary>
	/// Multiplier for how much ammo to pick up.
	/// </summary>
	int pickAmmoMultiply = 1;
	
	/// <summary>
	/// Reserve ammo limit for weapons. Players can stockpile how
	/// many reserve ammo sets there are for a given weapon.
	/// </summary>
	int reserveAmmoLimit = 3;

	CharacterController controller;

	float prevHeight;

	bool pickWeaponFlag = false;

	string pickWeaponName = string.Empty;
	string throwWeaponName = string.Empty;

	GameObject UIRoot;
	Camera cam;
	GameObject jidi;

	bool swordFlag = false;
	bool bowFlag = false;
	bool clubFlag = false;
	bool ladderFlag = false;
	bool handFlag = false;
	bool valveFlag = false;

	RaycastHit hit;

	#region audio
	public AudioClip doorSound;

	AudioSource toosAudioSource;

	bool onceTime = false;

	#endregion
	#endregion

	void Awake()
	{
		toosAudioSource = GetComponent<AudioSource>();
		weapManager = GameObject.FindWithTag("WeaponManager").GetComponent<CRWeaponManager>();
		controller = GetComponent<CharacterController>();
		prevHeight = controller.height;
		this.UIRoot = GameObject.Find("UIRoot");
		jidi = GameObject.Find("jidi");
		mainCamera = GameObject.Find("Main Camera");
		weaponCameraDirection = this.transform.Find("LookObject/Main Camera/Weapon Camera/Direction");
	}	
	
	void Update() {
		if (prevHeight != controller.height)
		{
			WeaponToPick = null;
			prevHeight = controller.height;
		}

		onceTime = false;

		for (int i = 0; i < CRPlayer.mInstance.m_STProps.Length; i++) {
			if(onceTime)
			{
				break;
			}

			if (CRPlayer.mInstance.m_STProps[i].PropNum != 0) {
				if (CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropSword && !swordFlag) {
					onceTime = true;
					swordFlag = true;
					pickWeaponFlag = true;
					pickWeaponName = "sword";

					if(pickWeaponFlag){

						for (int j = 0; j < playerWeapons.Count; j++) {
							if (pickWeaponName.Equals(playerWeapons[j].weaponName)) {
								newWeapon = playerWeapons[j];
							}
						}

						if(pickUpStyle == PickUpStyle.Add)
						{
							if(weapManager.allWeapons.Contains(newWeapon))
							{
								pickWeaponFlag = false;
								return;
							} else {
								weapManager.allWeapons.Add(newWeapon);
								weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject, weapManager.allWeapons[weapManager.allWeapons.Count-1].gameObject);
								weapManager.index = weapManager.allWeapons.Count-1;

								//Reset Variables
								pickWeaponFlag = false;
								pickWeaponName = string.Empty;
							}
						}
					}
				}

				if (CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropBow && !bowFlag) {
					onceTime = true;
					bowFlag = true;
					pickWeaponFlag = true;
					pickWeaponName = "bow";
					
					if(pickWeaponFlag){
						
						for (int j = 0; j < playerWeapons.Count; j++) {
							if (pickWeaponName.Equals(playerWeapons[j].weaponName)) {
								newWeapon = playerWeapons[j];
							}
						}
						
						if(pickUpStyle == PickUpStyle.Add)
						{
							if(weapManager.allWeapons.Contains(newWeapon))
							{
								pickWeaponFlag = false;
								return;
							} else {
								weapManager.allWeapons.Add(newWeapon);
								weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject, weapManager.allWeapons[weapManager.allWeapons.Count-1].gameObject);
								weapManager.index = weapManager.allWeapons.Count-1;
								
								//Reset Variables
								pickWeaponFlag = false;
								pickWeaponName = string.Empty;
							}
						}
					}
				}

				if (CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropClub && !clubFlag) {
					onceTime = true;
					clubFlag = true;
					pickWeaponFlag = true;
					pickWeaponName = "club";

					if(pickWeaponFlag){
						
						for (int j = 0; j < playerWeapons.Count; j++) {
							if (pickWeaponName.Equals(playerWeapons[j].weaponName)) {
								newWeapon = playerWeapons[j];
							}
						}
						
						if(pickUpStyle == PickUpStyle.Add)
						{
							if(weapManager.allWeapons.Contains(newWeapon))
							{
								pickWeaponFlag = false;
								return;
							} else {
								weapManager.allWeapons.Add(newWeapon);
								weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject, weapManager.allWeapons[weapManager.allWeapons.Count-1].gameObject);
								weapManager.index = weapManager.allWeapons.Count-1;
								
								//Reset Variables
								pickWeaponFlag = false;
								pickWeaponName = string.Empty;
							}
						}
					}
				}

				if (CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropLadder && !ladderFlag) {
					onceTime = true;
					ladderFlag = true;
					pickWeaponFlag = true;
					pickWeaponName = "ladder";
					
					if(pickWeaponFlag){
						
						for (int j = 0; j < playerWeapons.Count; j++) {
							if (pickWeaponName.Equals(playerWeapons[j].weaponName)) {
								newWeapon = playerWeapons[j];
							}
						}
						
						if(pickUpStyle == PickUpStyle.Add)
						{
							if(weapManager.allWeapons.Contains(newWeapon))
							{
								pickWeaponFlag = false;
								return;
							} else {
								weapManager.allWeapons.Add(newWeapon);
								weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject, weapManager.allWeapons[weapManager.allWeapons.Count-1].gameObject);
								weapManager.index = weapManager.allWeapons.Count-1;
								
								//Reset Variables
								pickWeaponFlag = false;
								pickWeaponName = string.Empty;
							}
						}
					}
				}

				if (CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropValve && !valveFlag) {
					onceTime = true;
					valveFlag = true;
					pickWeaponFlag = true;
					pickWeaponName = "valve";
					
					if(pickWeaponFlag){
						
						for (int j = 0; j < playerWeapons.Count; j++) {
							if (pickWeaponName.Equals(playerWeapons[j].weaponName)) {
								newWeapon = playerWeapons[j];
							}
						}
						
						if(pickUpStyle == PickUpStyle.Add)
						{
							if(weapManager.allWeapons.Contains(newWeapon))
							{
								pickWeaponFlag = false;
								return;
							} else {
								weapManager.allWeapons.Add(newWeapon);
								weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject, weapManager.allWeapons[weapManager.allWeapons.Count-1].gameObject);
								weapManager.index = weapManager.allWeapons.Count-1;
								
								//Reset Variables
								pickWeaponFlag = false;
								pickWeaponName = string.Empty;
							}
						}
					}
				}
			}
		}

		if(CRInput.mInstance.m_bUse) {
			CRInput.mInstance.m_bUse = false;

			RaycastHit hit;
			Vector3 pos = mainCamera.camera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, mainCamera.camera.nearClipPlane));
			Vector3 fwd = this.transform.Find("LookObject/Main Camera/Weapon Camera/Direction").TransformDirection(Vector3.forward);

			if (Physics.Raycast(pos, fwd, out hit, 3.0f)){
				int layer = hit.collider.gameObject.layer;

				if (layer == 15) { // valve door
					CRSynEvent.mInstance.GenValveKnockEvent (hit.collider.gameObject.GetComponentInChildren<CRValve> ().m_ValveID);
					toosAudioSource.clip = doorSound;
					toosAudioSource.Play ();
				} else if (layer == 16) { // install valve
					if (weapManager.SelectedWeapon.weaponName.Equals ("valve")) {
						throwWeaponName = "valve";

						CRSynEvent.mInstance.GenValveEnableEvent (hit.collider.gameObject.GetComponentInChildren<CRValve> ().m_ValveID);

						for(int i = 0; i < CRPlayer.mInstance.m_STProps.Length; i++)
						{
							if(CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropValve)
							{
								CRPlayer.mInstance.m_STProps[i].PropNum--;

								if(CRPlayer.mInstance.m_STProps[i].PropNum == 0)
								{
									valveFlag = false;

									//Replace the current weapon if no weapon in hand
									for (int j = 0; j < playerWeapons.Count; j++) {
										if (throwWeaponName.Equals(playerWeapons[j].weaponName)) {
											oldWeapon = playerWeapons[j];
										}
									}
									
									weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject, weapManager.allWeapons[0].gameObject);
									weapManager.allWeapons.Remove(oldWeapon);
									weapManager.index = 0;
								}
							}
						}
					}
				} else if (layer == 17) { // install ladder
					if (weapManager.SelectedWeapon.weaponName.Equals ("ladder")) {
						throwWeaponName = "ladder";

						CRSynEvent.mInstance.GenLadderEnableEvent(hit.collider.gameObject.GetComponent<CRLadder>().m_LadderID);
						
						hit.collider.gameObject.GetComponent<CRProp>().m_Propstate = CRPropState.PropInWall;
						hit.collider.gameObject.GetComponent<MeshRenderer>().enabled = true;

						for(int i = 0; i < CRPlayer.mInstance.m_STProps.Length; i++)
						{
							if(CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropLadder)
							{
								CRPlayer.mInstance.m_STProps[i].PropNum--;
								
								if(CRPlayer.mInstance.m_STProps[i].PropNum == 0)
								{
									ladderFlag = false;
									
									//Replace the current weapon if no weapon in hand
									for (int j = 0; j < playerWeapons.Count; j++) {
										if (throwWeaponName.Equals(playerWeapons[j].weaponName)) {
											oldWeapon = playerWeapons[j];
										}
									}
									
									weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject, weapManager.allWeapons[0].gameObject);
									weapManager.allWeapons.Remove(oldWeapon);
									weapManager.index = 0;
								}
							}
						}
					}
				} else if (CRMultiplayerManager.mInstance.mEDoorOpenOrClose == 1) {
					ThrowSelectedWeapon(spawnObject.rotation);
				}
			}
			else if (CRMultiplayerManager.mInstance.mEDoorOpenOrClose == 1)
			{
				ThrowSelectedWeapon(this.transform.rotation);
			}
		}
	}

	/// <summary>
	/// Puts every picked-up weapon away and holds the hand, once the props are emptied (CRPlayer.InitProp).
	/// </summary>
	public void DropAllWeapons()
	{
		swordFlag = bowFlag = clubFlag = ladderFlag = valveFlag = false;

		if (weapManager == null || weapManager.allWeapons.Count < 2) {
			return;
		}

		weapManager.SwitchWeapons(weapManager.allWeapons[weapManager.index].gameObject, weapManager.allWeapons[0].gameObject);
		weapManager.allWeapons.RemoveRange(1, weapManager.allWeapons.Count - 1);
		weapManager.index = 0;
	}

	#region Check name and valid anything
	GameObject tempGo1;
	GameObject tempGo2;
	GameObject mainCamera;

	RaycastHit hitForCheck;
	Vector3 tempPosForCheck;
	Vector3 fwdForCheck;
	Transform weaponCameraDirection;

	/// <summary>
	/// Throws the selected item on the ground, announces it to the other players
	/// and removes it from the weapon list once none of it is left.
	/// </summary>
	void ThrowSelectedWeapon(Quaternion ladderRotation)
	{
		if (weapManager.SelectedWeapon.weaponName.Equals("sword")) {
			throwWeaponName = "sword";
			GameObject obj;
			
			if(GrowthManagerKit.GetCurTheme() == CRThemeType.ThemeNormal)
			{
				obj = Instantiate(sword, spawnObject.position, spawnObject.rotation) as GameObject;
				obj.rigidbody.AddForce(-spawnObject.transform.up * throwForce);
				obj.GetComponent<CRProp>().m_Propstate = CRPropState.PropInGround;
				CRSynEvent.mInstance.GenPropCreateEvent(obj.GetComponent<CRProp>());
			} else if(GrowthManagerKit.GetCurTheme() == CRThemeType.ThemeChristmas)
			{
				obj = Instantiate(swordChristmas, spawnObject.position, spawnObject.rotation) as GameObject;
				obj.rigidbody.AddForce(-spawnObject.transform.up * throwForce);
				obj.GetComponent<CRProp>().m_Propstate = CRPropState.PropInGround;
				CRSynEvent.mInstance.GenPropCreateEvent(obj.GetComponent<CRProp>());
			}

			for(int i = 0; i < CRPlayer.mInstance.m_STProps.Length; i++)
			{
				if(CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropSword)
				{
					CRPlayer.mInstance.m_STProps[i].PropNum--;
					
					if(CRPlayer.mInstance.m_STProps[i].PropNum == 0)
					{
						swordFlag = false;
						
						//Replace the current weapon if no weapon in hand
						for (int j = 0; j < playerWeapons.Count; j++) {
							if (throwWeaponName.Equals(playerWeapons[j].weaponName)) {
								oldWeapon = playerWeapons[j];
							}
						}
						
						weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject, weapManager.allWeapons[0].gameObject);
						weapManager.allWeapons.Remove(oldWeapon);
						weapManager.index = 0;
					}
				}
			}
		}
		
		if (weapManager.SelectedWeapon.weaponName.Equals("bow")) {
			throwWeaponName = "bow";
			GameObject obj;
			
			if(GrowthManagerKit.GetCurTheme() == CRThemeType.ThemeNormal)
			{
				obj = Instantiate(bow, spawnObject.position, spawnObject.rotation) as GameObject;
				obj.rigidbody.AddForce(-spawnObject.transform.up * throwForce);
				obj.GetComponent<CRProp>().m_Propstate = CRPropState.PropInGround;
				CRSynEvent.mInstance.GenPropCreateEvent(obj.GetComponent<CRProp>());
			} else if(GrowthManagerKit.GetCurTheme() == CRThemeType.ThemeChristmas)
			{
				obj = Instantiate(bowChristmas, spawnObject.position, spawnObject.rotation) as GameObject;
				obj.rigidbody.AddForce(-spawnObject.transform.up * throwForce);
				obj.GetComponent<CRProp>().m_Propstate = CRPropState.PropInGround;
				CRSynEvent.mInstance.GenPropCreateEvent(obj.GetComponent<CRProp>());
			}

			for(int i = 0; i < CRPlayer.mInstance.m_STProps.Length; i++)
			{
				if(CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropBow)
				{
					CRPlayer.mInstance.m_STProps[i].PropNum--;
					
					if(CRPlayer.mInstance.m_STProps[i].PropNum == 0)
					{
						bowFlag = false;
						
						//Replace the current weapon if no weapon in hand
						for (int j = 0; j < playerWeapons.Count; j++) {
							if (throwWeaponName.Equals(playerWeapons[j].weaponName)) {
								oldWeapon = playerWeapons[j];
							}
						}
						
						weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject, weapManager.allWeapons[0].gameObject);
						weapManager.allWeapons.Remove(oldWeapon);
						weapManager.index = 0;
					}
				}
			}
		}
		
		if (weapManager.SelectedWeapon.weaponName.Equals("club")) {
			throwWeaponName = "club";
			GameObject obj;
			
			if(GrowthManagerKit.GetCurTheme() == CRThemeType.ThemeNormal)
			{
				obj = Instantiate(club, spawnObject.position, spawnObject.rotation) as GameObject;
				obj.rigidbody.AddForce(-spawnObject.transform.up * throwForce);
				obj.GetComponent<CRProp>().m_Propstate = CRPropState.PropInGround;
				CRSynEvent.mInstance.GenPropCreateEvent(obj.GetComponent<CRProp>());
			} else if(GrowthManagerKit.GetCurTheme() == CRThemeType.ThemeChristmas)
			{
				obj = Instantiate(clubChristmas, spawnObject.position, spawnObject.rotation) as GameObject;
				obj.rigidbody.AddForce(-spawnObject.transform.up * throwForce);
				obj.GetComponent<CRProp>().m_Propstate = CRPropState.PropInGround;
				CRSynEvent.mInstance.GenPropCreateEvent(obj.GetComponent<CRProp>());
			}

			for(int i = 0; i < CRPlayer.mInstance.m_STProps.Length; i++)
			{
				if(CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropClub)
				{
					CRPlayer.mInstance.m_STProps[i].PropNum--;
					
					if(CRPlayer.mInstance.m_STProps[i].PropNum == 0)
					{
						clubFlag = false;
						
						//Replace the current weapon if no weapon in hand
						for (int j = 0; j < playerWeapons.Count; j++) {
							if (throwWeaponName.Equals(playerWeapons[j].weaponName)) {
								oldWeapon = playerWeapons[j];
							}
						}
						
						weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject, weapManager.allWeapons[0].gameObject);
						weapManager.allWeapons.Remove(oldWeapon);
						weapManager.index = 0;
					}
				}
			}
		}

		if (weapManager.SelectedWeapon.weaponName.Equals("ladder")) {
			throwWeaponName = "ladder";
			GameObject obj;

			obj = Instantiate(ladder, spawnObject.position, ladderRotation) as GameObject;
			obj.rigidbody.AddForce(-spawnObject.transform.up * throwForce);
			obj.GetComponent<CRProp>().m_Propstate = CRPropState.PropInGround;
			CRSynEvent.mInstance.GenPropCreateEvent(obj.GetComponent<CRProp>());

			for(int i = 0; i < CRPlayer.mInstance.m_STProps.Length; i++)
			{
				if(CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropLadder)
				{
					CRPlayer.mInstance.m_STProps[i].PropNum--;
					
					if(CRPlayer.mInstance.m_STProps[i].PropNum == 0)
					{
						ladderFlag = false;
						
						//Replace the current weapon if no weapon in hand
						for (int j = 0; j < playerWeapons.Count; j++) {
							if (throwWeaponName.Equals(playerWeapons[j].weaponName)) {
								oldWeapon = playerWeapons[j];
							}
						}
						
						weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject, weapManager.allWeapons[0].gameObject);
						weapManager.allWeapons.Remove(oldWeapon);
						weapManager.index = 0;
					}
				}
			}
		}

		if (weapManager.SelectedWeapon.weaponName.Equals("valve")) {
			throwWeaponName = "valve";
			GameObject obj;
			
			obj = Instantiate(valve, spawnObject.position, spawnObject.rotation) as GameObject;
			obj.rigidbody.AddForce(-spawnObject.transform.up * throwForce);
			obj.GetComponent<CRProp>().m_Propstate = CRPropState.PropInGround;
			CRSynEvent.mInstance.GenPropCreateEvent(obj.GetComponent<CRProp>());
			
			for(int i = 0; i < CRPlayer.mInstance.m_STProps.Length; i++)
			{
				if(CRPlayer.mInstance.m_STProps[i].proptype == CRPropType.PropValve)
				{
					CRPlayer.mInstance.m_STProps[i].PropNum--;
					
					if(CRPlayer.mInstance.m_STProps[i].PropNum == 0)
					{
						valveFlag = false;
						
						//Replace the current weapon if no weapon in hand
						for (int j = 0; j < playerWeapons.Count; j++) {
							if (throwWeaponName.Equals(playerWeapons[j].weaponName)) {
								oldWeapon = playerWeapons[j];
							}
						}
						
						weapManager.SwitchWeapons(weapManager.SelectedWeapon.gameObject, weapManager.allWeapons[0].gameObject);
						weapManager.allWeapons.Remove(oldWeapon);
						weapManager.index = 0;
					}
				}
			}
		}
	}
	#endregion

	public enum PickUpStyle {
		Replace, Add
	}
}

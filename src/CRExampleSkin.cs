/*
 * Sets the shared hand material's texture to the current skin's robber hand at start. The first
 * frame the door state is 1 and the local player is a cop, it switches once to the cop hand
 * texture.
 */
using UnityEngine;

public class CRExampleSkin : MonoBehaviour {

	public static CRExampleSkin mInstance;
	
	public bool characterChoose = false;

	public Material handmaterial;
	public Texture copHand;
	public Texture[] robberHandSkin;
	
	public CRPlayerInfo pInfo;
	
	void Awake()
	{
		mInstance = this;
	}

	// Use this for initialization
	void Start () {
		
		characterChoose = false;
		
		GSkinItemInfo skInfo = GrowthManagerKit.GetCurSettedSkinInfo();
		
		for(int i = 0;i<20;i++)
		{
			// Compares the skin's head material name against the hand texture names, stopping at
			// the first match among indices 0 to 19.
			if(skInfo.mHeadMaterialName == robberHandSkin[i].name)
			{
				handmaterial.mainTexture = robberHandSkin[i];
				break;
			}
		}
		

	}
	
	void OnDestroy()
	{
		if(mInstance == this)
		{
			mInstance = null;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The nested ifs act as one combined condition. Until characterChoose becomes true, both
		// singletons must exist every frame; afterwards the flag stops the checks.
		if(characterChoose == false)
		if(CRMultiplayerManager.mInstance.mEDoorOpenOrClose == 1)
		if(CRPlayer.mInstance.m_Playertype == CRPlayerType.PlayerCop)
		{
			handmaterial.mainTexture = copHand;
			characterChoose = true;
		}
	}
}

/*
 * Applies a player's chosen skin to a character model at start. It finds each body part by child
 * path, looks up the skin info by pInfo.mSkinName, and gives every part the matching body material
 * and the hat the material at the same index. pInfo must be assigned before Start runs.
 */
using UnityEngine;

public class CRCharacterSkin : MonoBehaviour {

	public Material[] robberBodySkin;
	public Material[] robberHatSkin;
	
	private GameObject handleft;
	private GameObject handright;
	private GameObject head;
	private GameObject trunk;
	private GameObject legleft;
	private GameObject legright;
	
	private GameObject hat;

	public CRPlayerInfo pInfo;
	
	int cachCount = 0;
	
	// Use this for initialization
	void Start () {
	
		handleft = transform.Find("handleft/handleft_new").gameObject;
		// Only these two theme values assign the right hand; with the Christmas theme it is a
		// direct child rather than a nested path.
		if(pInfo.mThemeType == CRThemeType.ThemeNormal)
		handright = transform.Find("handright/handright_new").gameObject;
		else if(pInfo.mThemeType == CRThemeType.ThemeChristmas)
		handright = transform.Find("handrightThemeChristmas").gameObject;
		head = transform.Find("head/head_new").gameObject;
		trunk = transform.Find("trunk/trunk_new").gameObject;
		legleft = transform.Find("legleft/legleft_new").gameObject;
		legright = transform.Find("legright/legright_new").gameObject;
		hat = transform.Find("head/hat").gameObject;
		
		GSkinItemInfo skInfo = GrowthManagerKit.GetSkinItemInfoByName(pInfo.mSkinName);
		
		// Scans indices 0 to 19 for the first body material whose name equals the skin's body
		// material name. robberHatSkin is read at that same index, so the two arrays pair up by
		// position. If nothing matches, the parts keep their current materials.
		for(int i = 0;i<20;i++)
		{
			if(skInfo.mBodyMaterialName == robberBodySkin[i].name)
			{
				handleft.gameObject.renderer.material = robberBodySkin[i];
				handright.gameObject.renderer.material = robberBodySkin[i];
				head.gameObject.renderer.material = robberBodySkin[i];
				trunk.gameObject.renderer.material = robberBodySkin[i];
			    legleft.gameObject.renderer.material = robberBodySkin[i];
				legright.gameObject.renderer.material = robberBodySkin[i];
				hat.gameObject.renderer.material = robberHatSkin[i];	
				break;
			}
		}
	}
	
	
	
	// Update is called once per frame
	void Update () {
	
	}
}

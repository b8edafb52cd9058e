/*
 * Draws a floating health bar above a player. Every frame it copies the nickname and hp from the
 * parent CRPlayerInfo, scales and shifts the bar, turns toward the LookObject and swaps the
 * team-logo material when the team changes. The static mInstance points to the most recently
 * awakened bar.
 */
using UnityEngine;

public class CRBloodBar : MonoBehaviour {
	
	public static CRBloodBar mInstance;
	
	public int m_totalNum = 0;
	public int m_blood = 0;
	
	public Transform looktTarget;
	
	public CRPlayerInfo mCRPlayerInfo;
	
	public Transform mBloodTransform;
	public Transform mNameTransform;
	private TextMesh mNameTextMesh;
	
	public Transform mTeamLogo;
	private MeshRenderer mTeamLogoMeshRender;
	
	public Material[] mTeamLogoMaterials;
	
	void Awake () 
	{
		// Later bars overwrite mInstance; OnDestroy clears it only if it still refers to this bar.
		mInstance = this;
		m_totalNum = 100;
		m_blood = 100;
	}
	
	// Use this for initialization
	void Start () 
	{
		mCRPlayerInfo = transform.parent.GetComponent<CRPlayerInfo>();
		
		mNameTextMesh = mNameTransform.GetComponent<TextMesh>();
		
		mTeamLogoMeshRender = mTeamLogo.GetComponent<MeshRenderer>();
	}
	
	void OnDestroy()
	{
		if(mInstance == this)
		{
			mInstance = null;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		mNameTextMesh.text = mCRPlayerInfo.mNickName;
		
		// Overwritten from mHp every frame, so a value passed to SetBloodNum lasts only until the
		// next Update.
		m_blood = mCRPlayerInfo.mHp;
		float hpRatio = (float)m_blood/(float)m_totalNum;
		// The shift keeps the left end of a unit-width bar fixed. Example: hp 40 of 100 gives
		// ratio 0.4, x offset -0.3 and width 0.4, so the left edge stays at -0.5.
		float offsetX  = -(1.0f - hpRatio)/2.0f;
		mBloodTransform.localPosition = new Vector3(offsetX,mBloodTransform.localPosition.y,mBloodTransform.localPosition.z);
		mBloodTransform.localScale = new Vector3(hpRatio ,mBloodTransform.localScale.y,mBloodTransform.localScale.z);
		
		if(looktTarget == null)
		{
			// Found by tag once and then cached; a scene without that tag throws here.
			looktTarget = GameObject.FindWithTag("LookObject").transform;
		}
		
		this.transform.LookAt(looktTarget);
		
		// Matches the enum value's name inside the material name. The array is indexed by the
		// enum's integer value, so its order must follow the enum.
		if(mTeamLogoMeshRender.material.name.Contains( mCRPlayerInfo.mTeamLogo.ToString() ) == false )
		{
			Material oldMaterial = mTeamLogoMeshRender.material;
			
			mTeamLogoMeshRender.material = mTeamLogoMaterials[ (int)mCRPlayerInfo.mTeamLogo ];
			
			// Reading renderer.material creates a per-renderer copy, and destroying the replaced
			// copy keeps those copies from piling up.
			Destroy(oldMaterial);
		}
	}
	
	public void SetTotalBloodNum(int totalbloodnum)
	{
		m_totalNum = totalbloodnum;
	}
	
	public void SetBloodNum(int bloodnum)
	{
		m_blood = bloodnum;
	}
}

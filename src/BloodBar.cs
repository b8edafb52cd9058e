/*
 * Floating health bar over a networked player: each frame it reads hp, team and nickname from the
 * parent's NetPlayerController, scales and shifts the bar, and turns to face the object tagged
 * LookObject.
 */
using UnityEngine;

public class BloodBar : MonoBehaviour {
	public static BloodBar mInstance;
	
	public int m_totalNum;			//total blood num
	public int m_blood;				//now blood num
	public Transform looktTarget;
	
	public NetPlayerController mNetPlayer;
	
	public Transform mBloodTransform;
	public Transform mNameTransform;
	private TextMesh mNameTextMesh;

	void Awake() {
		mInstance = this;
		m_totalNum = 100;
		m_blood = 100;
	}
	
	// Use this for initialization
	void Start () {
		mNetPlayer = transform.parent.GetComponent<NetPlayerController>();
		mNameTextMesh = mNameTransform.GetComponent<TextMesh>();
	}
	
	void OnDestroy() {
		if(mInstance == this)
			mInstance = null;
	}
	// Update is called once per frame
	void Update () {
		mNameTextMesh.text =  mNetPlayer.pInfo.mTeam.ToString() + "-" + mNetPlayer.pInfo.mNickName;
		m_blood = mNetPlayer.pInfo.mHp;
		
		// The bar shrinks toward its left edge. At 40 of 100 hp the x scale is 0.4 and the x
		// offset is -0.3, so a unit-wide bar keeps its left end at -0.5.
		float percentage = (float)(m_blood) / (float)(m_totalNum);
		float x = -(1 - percentage) / 2;
		
		mBloodTransform.localPosition = new Vector3(x, mBloodTransform.localPosition.y, mBloodTransform.localPosition.z);
		mBloodTransform.localScale = new Vector3(percentage, mBloodTransform.localScale.y, mBloodTransform.localScale.z);
		
		if(looktTarget == null) {
			looktTarget = GameObject.FindWithTag("LookObject").transform;
		}
		transform.LookAt(looktTarget);
	}
	
	public void SetTotalBloodNum(int totalbloodnum) {
		m_totalNum = totalbloodnum;
	}
	
	public void SetBloodNum(int bloodnum) {
		m_blood = bloodnum;
	}
}

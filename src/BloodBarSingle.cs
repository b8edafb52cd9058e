/*
 * The same floating health bar for an enemy, fed each frame from the parent's enemyLogic blood
 * value, with no name label.
 */
using UnityEngine;

public class BloodBarSingle : MonoBehaviour {
	
	public static BloodBarSingle mInstance;
	public int m_totalNum;			//total blood num
	public int m_blood;				//now blood num
	public Transform looktTarget;
	
	public Transform mBloodTransform;
	
	public enemyLogic myEnemyLogic;

	void Awake() {
		mInstance = this;
		m_totalNum = 100;
		m_blood = 100;
	}
	
	// Use this for initialization
	void Start () {
		myEnemyLogic = transform.parent.GetComponent<enemyLogic>();
	}
	
	void OnDestroy() {
		if(mInstance == this)
			mInstance = null;
	}
	
	// Update is called once per frame
	void Update () {
		m_blood = myEnemyLogic.blood;
		// Clamped at zero so that a negative value cannot give a negative scale, which would flip
		// the bar.
		if(m_blood <= 0) m_blood = 0;
		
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
	
	/// <summary>
	/// Update overwrites m_blood from enemyLogic every frame, so a value set here lasts only until
	/// the next Update.
	/// </summary>
	public void SetBloodNum(int bloodnum) {
		m_blood = bloodnum;
	}
	
}

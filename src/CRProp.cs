/*
 * Turns a prop into a one-time pickup for colliders tagged Player. On first touch its state moves
 * from ground to player, and only the server side adds the item to that player's counts or armor.
 * Both server and client then raise a destroy event through CRSynEvent and play the pickup sound.
 */
using UnityEngine;


public class CRProp : MonoBehaviour {




    public CRPropType  m_Proptype;
    public CRPropState m_Propstate;
    public int        m_DynamicIndex;

    public AudioClip m_EatPropVoice;

	// Use this for initialization
	void Init () {

    }
	public void Awake()
	{
		Init();
	}
    void Start () {


	}
	
	// Update is called once per frame
	void Update () {

	}

    void OnTriggerEnter(Collider other)
    {

        if(this.m_Propstate==CRPropState.PropInGround && other.gameObject.tag == "Player")
        {
            // The state is flipped before anything else, so later overlaps fail the check above
            // and the prop is counted only once.
            m_Propstate = CRPropState.PropInPlayer;
			int m_proptype = (int)m_Proptype;

            if (CRMultiplayerManager.mInstance.myPlayerInfo.mServerOrClient == CRServerOrClient.Server)
            {
				// Values below 6 index m_STProps directly, while food values index m_STPropFoods
				// by their offset from PropFood1.
				if(m_proptype < 6)
				{
					other.gameObject.GetComponent<CRPlayer>().m_STProps[m_proptype].PropNum++;
					Debug.Log("OnTriggerEnter: add one m_STProps ");
				}
				else if(m_proptype >= (int)CRPropType.PropFood1 && m_proptype <30)
				{
					int for_food = m_proptype - (int)CRPropType.PropFood1;
					other.gameObject.GetComponent<CRPlayer>().m_STPropFoods[for_food].PropNum++;
					Debug.Log("OnTriggerEnter: add one m_STPropFoods ");
				}
				else if (m_proptype == (int)CRPropType.PropArmorLv1)
				{
					other.gameObject.GetComponent<CRPlayer>().m_ArmorValue = CRPlayer.MAX_VALUE;
				}
            }
            

            CRSynEvent.mInstance.GenPropDestroyEvent(this);
            this.audio.PlayOneShot(this.m_EatPropVoice);
        }

    }
}

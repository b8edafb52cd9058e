/*
 * A ladder that a player can install in its slot. isVisible is the ladder's state, set by the
 * game info and the ladder-enable event; like CRValve, Update shows or hides the mesh to match
 * it, and a shown ladder's prop counts as installed in the wall.
 */
using UnityEngine;

public class CRLadder : MonoBehaviour 
{
	public CRLadderID m_LadderID;
	public bool isVisible = false;

	public MeshRenderer myMeshRender;
	CRProp m_Prop;

	void Awake () 
	{
		myMeshRender = this.gameObject.GetComponent<MeshRenderer> ();
		m_Prop = this.gameObject.GetComponent<CRProp> ();
	}

	void Update () 
	{
		if (isVisible && !myMeshRender.enabled) 
		{
			myMeshRender.enabled = true;

			if (m_Prop != null) 
			{
				m_Prop.m_Propstate = CRPropState.PropInWall;
			}
		}

		if (!isVisible && myMeshRender.enabled) 
		{
			myMeshRender.enabled = false;
		}
	}
}

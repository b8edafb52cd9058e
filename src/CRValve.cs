/*
 * Door valve that toggles between up and down and opens or closes doors in CRGame.goDoors that
 * share its m_DoorID. It shows or hides its mesh to match isVisible. Its rotation snaps to
 * precomputed up and down orientations only on frames where frameCount modulo 10 equals its
 * offset.
 */
using UnityEngine;

public class CRValve : MonoBehaviour 
{
	public CRDoorValveState m_Doorvalvestate;
	public CRDoorID m_DoorID;
	public CRValveID m_ValveID;

	/// <summary>
	/// Up is the starting rotation; Init computes down as 90 degrees about local X from it.
	/// </summary>
	Quaternion m_UpRotation = Quaternion.identity;
	Quaternion m_DownRotation = Quaternion.identity;

	public MeshRenderer myMeshRender;
	public bool isVisible = false;

	public Transform m_ParentStatic = null;
	public CRProp m_ParentStatic_CRProp = null;
	public BoxCollider m_ParentStatic_BoxCollider = null;

	private int m_RefreshFrameCount;

	void Awake () 
	{
		Init ();
	}

	// Initial this object
	void Init()
	{
		m_Doorvalvestate = CRDoorValveState.DoorValveUp;
		m_UpRotation = this.transform.rotation;
		// Rotates briefly to capture the down orientation, then restores up before any frame
		// renders.
		this.transform.Rotate(90.0f,0,0,Space.Self);
		m_DownRotation = this.transform.rotation;
		this.transform.rotation = m_UpRotation;

		myMeshRender = this.gameObject.GetComponent<MeshRenderer> ();
		// Per-valve frame offset from the door ID's integer value; a value of 7 gives 2.
		m_RefreshFrameCount = (int)(m_DoorID)/3;

		if (m_ParentStatic != null) 
		{
			m_ParentStatic_CRProp = m_ParentStatic.GetComponent<CRProp>();
			m_ParentStatic_BoxCollider = m_ParentStatic.GetComponent<BoxCollider>();
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Runs only on the transition to visible because it checks the renderer state. A linked
		// static prop is then marked as in the wall and its collider is turned off.
		if (isVisible && !myMeshRender.enabled) 
		{
			myMeshRender.enabled = true;

			if(m_ParentStatic != null)
			{
				m_ParentStatic_CRProp.m_Propstate = CRPropState.PropInWall;
				m_ParentStatic_BoxCollider.enabled = false;
			}
		}

		if (!isVisible && myMeshRender.enabled) 
		{
			myMeshRender.enabled = false;
		}

		UpdateValveState ();
	}

	/// <summary>
	/// Ignored while the valve is hidden; each call flips the state and opens or closes every door
	/// with the same m_DoorID.
	/// </summary>
	public void SetDoorValveState()
	{
		if (!isVisible) 
		{
			return;
		}

		if (m_Doorvalvestate == CRDoorValveState.DoorValveUp) 
		{
			m_Doorvalvestate = CRDoorValveState.DoorValveDown;

			for (int i = 0; i < CRGame.mInstance.goDoors.Length; i++) 
			{
				if(CRGame.mInstance.goDoors [i].GetComponent<CRDoor> ().m_DoorID == m_DoorID)
				{
					CRGame.mInstance.goDoors [i].GetComponent<CRDoor> ().DoorOpen ();
				}
			}
		} 
		else if (m_Doorvalvestate == CRDoorValveState.DoorValveDown)
		{
			m_Doorvalvestate = CRDoorValveState.DoorValveUp;

			for (int i = 0; i < CRGame.mInstance.goDoors.Length; i++) 
			{
				if(CRGame.mInstance.goDoors [i].GetComponent<CRDoor> ().m_DoorID == m_DoorID)
				{
					CRGame.mInstance.goDoors [i].GetComponent<CRDoor> ().DoorClose ();
				}
			}
		}

		// The rotation changes here only on a matching frame; otherwise Update applies it within
		// ten frames.
		UpdateValveState ();
	}

	// Update valve
	void UpdateValveState()
	{
		// An offset of 2 updates on frames 2, 12, 22 and so on.
		if (Time.frameCount % 10 == m_RefreshFrameCount) 
		{
			if(m_Doorvalvestate == CRDoorValveState.DoorValveUp)
			{
				this.transform.rotation = m_UpRotation;
			}
			else if(m_Doorvalvestate == CRDoorValveState.DoorValveDown)
			{
				this.transform.rotation = m_DownRotation;
			}
		}
	}
}

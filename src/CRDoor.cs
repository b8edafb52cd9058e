/*
 * Swings a door between a closed rotation and an open rotation about its local Z axis, and tracks
 * which one is current in m_Doorstate. Awake works out both rotations once. DoorOpen and DoorClose
 * change the state, and Update re-applies the matching rotation every tenth frame.
 */
using UnityEngine;
using System.Collections;

public class CRDoor : MonoBehaviour {

	/// <summary>
	/// Captures the scene rotation as closed, then turns 90 degrees about local Z to get the open
	/// rotation, then restores the closed pose so the door starts shut.
	/// </summary>
	private void Init(){
		m_Doorstate = CRDoorState.DoorClose;

		m_CloseRotation = this.transform.rotation;
		
		this.transform.Rotate(0,0,90,Space.Self);			
		
		m_OpenRotation = this.transform.rotation;

		this.transform.rotation = m_CloseRotation;

		// Staggers doors over the ten-frame cycle, e.g. an ID value of 7 gives 7 / 3 = 2, so it
		// refreshes on frames 2, 12, 22 and so on.
		m_RefreshFrameCount = (int)m_DoorID / 3;	
	}

	void Awake(){
		Init ();
	}

	public void DoorOpen(){
		// Acts only from the closed state, so repeated calls change nothing.
		if( m_Doorstate == CRDoorState.DoorClose ){
			m_Doorstate = CRDoorState.DoorOpen;	
			this.transform.rotation = m_OpenRotation;					
		}
	}
		
	public void DoorClose(){
		if( m_Doorstate == CRDoorState.DoorOpen ){
			m_Doorstate = CRDoorState.DoorClose;
			this.transform.rotation = m_CloseRotation;						
		}
	}

	void Start () {
	
	}
	
	void Update () {
		// Re-asserts the stored rotation, overriding anything else that turned the transform in
		// between.
		if( Time.frameCount % 10 == m_RefreshFrameCount ){
			if( m_Doorstate == CRDoorState.DoorClose ){
				this.transform.rotation = m_CloseRotation;						
			}
			else if( m_Doorstate == CRDoorState.DoorOpen ){
				this.transform.rotation = m_OpenRotation;						
			}
		}		
	}

	/// <summary>
	/// Waits the given whole seconds, then closes the door through the normal state check.
	/// </summary>
	IEnumerator WaitForExcute( int seconds ){
			yield return new WaitForSeconds(seconds);
			DoorClose();
	}

	public CRDoorState m_Doorstate;
	public CRDoorID m_DoorID;


	// Private section
	private Quaternion m_OpenRotation;
	private Quaternion m_CloseRotation;
	private int m_RefreshFrameCount;
}

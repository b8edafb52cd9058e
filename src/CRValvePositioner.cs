/*
 * Holds a door ID on an object; its Start and Update do nothing.
 */
using UnityEngine;

public class CRValvePositioner : MonoBehaviour 
{
	public CRDoorID m_DoorID;
	
	void Start () 
	{
	}
	
	void Update () 
	{
	
	}
}

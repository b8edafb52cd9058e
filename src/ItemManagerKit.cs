/*
 * Unity component with empty Start and Update hooks, so attaching it adds no behavior.
 */
using UnityEngine;
public class ItemManagerKit : MonoBehaviour 
{
	void Start () 
    {
		
	}
	
	void Update () 
    {
		
	}
}

using UnityEngine;

public class PropsRotation : MonoBehaviour {
	//道具转动
	private float rotateSpeed = 190f;
	// Use this for initialization
	void Start () 
	{
	
	}
	// Update is called once per frame
	void Update () 
	{
		transform.Rotate (0, rotateSpeed * Time.deltaTime, 0,Space.Self );
	}
	
}

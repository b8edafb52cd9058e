/*
 * Spins its object about its own vertical axis at two degrees per second.
 */
using UnityEngine;

public class CameraRotation : MonoBehaviour {
	float rotateSpeed = 2.0f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(0, rotateSpeed*Time.deltaTime, 0, Space.Self);
	}
}

using UnityEngine;

public class CRPropRotate : MonoBehaviour {

    private float rotateSpeed;

	// Use this for initialization
	void Start () {
        rotateSpeed = 40.0f;
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(0, rotateSpeed * Time.deltaTime, 0);
	}
}

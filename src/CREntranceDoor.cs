using UnityEngine;

public class CREntranceDoor : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player") {
			CRMultiplayerManager.mInstance.SetEntranceDoorState(true);
		}
	}
}

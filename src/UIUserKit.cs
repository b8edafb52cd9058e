/*
 * Empty component with no runtime behaviour.
 */
using UnityEngine;

public class UIUserKit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

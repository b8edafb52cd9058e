using UnityEngine;

public class CRTimer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		//invoke repeating, for example - time triger, when the time comes then generate a chest box.
		InvokeRepeating("GenChestBoxProp", 5f, 6f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//generate chest box prop.
	private void GenChestBoxProp() {
		CRSpwanProp.mInstance.GenChestBoxProp();
	}
	
}

/*
 * Sets this object's label once, at start, to a random tip from UserDataController.
 */
using UnityEngine;
using MiniJSON;
using P31RestKit;

public class RandomTipsShow : MonoBehaviour {

	void Start () {
        this.gameObject.GetComponent<UILabel>().text = UserDataController.GetRandomTips();
	}
	
	void Update () {

	}
}

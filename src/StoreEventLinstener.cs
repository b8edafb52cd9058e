using UnityEngine;

public class StoreEventLinstener : MonoBehaviour {
	public AudioClip[] coinClips;
}

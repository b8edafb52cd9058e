/*
 * Plays an occasional random menu sound: on every 32nd frame there is a one-in-three chance that
 * one of three clips plays through the object's AudioSource.
 */
using UnityEngine;

public class MenuRandomSoundEffect : MonoBehaviour {
	public AudioClip[] mSoundEffects;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    RandomSoundEffectPlay();
	}
	
	void SoundEffectPlay_1()
	{
		audio.PlayOneShot(mSoundEffects[0]);
	}
	
	void SoundEffectPlay_2()
	{
		audio.PlayOneShot(mSoundEffects[1]);
	}
	
	void SoundEffectPlay_3()
	{
		audio.PlayOneShot(mSoundEffects[2]);
	}
	
	
	/************************************ Random Sound Effect **************************************/ 

	void RandomSoundEffectPlay () {
	  if (Time.frameCount % 32 == 0) {
	      // The int form of Random.Range excludes its upper bound, so it yields 1 to 3 and only 3
	      // passes. The second draw then picks clip 1, 2 or 3 evenly.
	      if (Random.Range(1,4) > 2) {
	      	switch (Random.Range(1,4)) {
	        case 1:
	       	  SoundEffectPlay_1();
	          break;
	        case 2:
	       	 SoundEffectPlay_2();
	          break;
	        case 3:
	          SoundEffectPlay_3();
	        	break;
	        default:
	          break;
	      }
	    }
	  }
	}
}

/*
 * Replays looping ambient AudioSources, found as named children, on fixed frame-count intervals.
 */
using UnityEngine;

public class CRAudioManager : MonoBehaviour {

	private AudioSource feng1;
	private AudioSource feng2;
	private AudioSource shuipao;
	private AudioSource kunchong;
	private AudioSource niaojiao1;
	private AudioSource niaojiao2;
	private AudioSource hailang1;
	private AudioSource hailang2;
	private float m_LastHallTime;

	// Use this for initialization
	void Start()
	{
		// Each named child must exist and carry an AudioSource, otherwise Start throws and Update
		// fails every frame.
		feng1 = transform.Find("feng1").GetComponent<AudioSource>();
		feng2 = transform.Find("feng2").GetComponent<AudioSource>();
		shuipao = transform.Find("shuipao").GetComponent<AudioSource>();
		kunchong = transform.Find("kunchong").GetComponent<AudioSource>();
		niaojiao1 = transform.Find("niaojiao1").GetComponent<AudioSource>();
		niaojiao2 = transform.Find("niaojiao2").GetComponent<AudioSource>();
		hailang1 = transform.Find("hailang1").GetComponent<AudioSource>();
		hailang2 = transform.Find("hailang2").GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The timing is in frames, not seconds: at 60 fps, 2000 frames is about 33 seconds. Every
		// 2000 frames both the feng pair (here) and the hailang pair (below) restart together.
		if(Time.frameCount % 2000 == 0)
		{
			feng1.Play();
			feng2.Play();
		}
		
		// Every 300 frames; at frame 6000 this also coincides with the 2000-frame groups.
		if(Time.frameCount % 300 == 0)
		{
			kunchong.Play();
		}
		
		if(Time.frameCount % 2500 == 0)
		{
			niaojiao1.Play();
		}
		if(Time.frameCount % 2300 == 0)
		{
			niaojiao2.Play();
		}
		
		if(Time.frameCount % 2000 == 0)
		{
			hailang1.Play();
			hailang2.Play();
		}		
	}
}

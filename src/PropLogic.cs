/*
 * Spawns one copy of goPropBullet about every 15 seconds of game time, at one of four anchor
 * objects that Start finds by path, and destroys each copy 30 seconds later. Update compares
 * Time.time with the last spawn time. Because mOldTime starts at 0, the first spawn happens once
 * Time.time reaches 15.
 */
using UnityEngine;

public class PropLogic : MonoBehaviour {
	private	GameObject go1;
	private	GameObject go2;
	private	GameObject go3;
	private	GameObject go4;

	private GameObject go1Position;
	private GameObject go2Position;
	private GameObject go3Position;
	private GameObject go4Position;

	private GameObject go1BackupPosition;
	private GameObject go2BackupPosition;
	private GameObject go3BackupPosition;
	private GameObject go4BackupPosition;
	//道具钻石	
	public GameObject goPropBullet;

	private float mOldTime;
	private float mCurTime;
	int	m_framecountNum = 1000;
	void Start () 
	{
		 go1Position = GameObject.Find("PropBullet/1/PropBulletPosition");
		 go2Position = GameObject.Find("PropBullet/2/PropBulletPosition");
		 go3Position = GameObject.Find("PropBullet/3/PropBulletPosition");
		 go4Position = GameObject.Find("PropBullet/4/PropBulletPosition");
	}

	// Update is called once per frame
	void Update () 
	{
		mCurTime = Time.time;
		// The timer restarts at the current time, not at the old time plus 15. A spawn at 15.02
		// therefore makes the next one wait until 30.02.
		if(mCurTime-mOldTime>=15)
		{
			mOldTime = mCurTime;
			// The integer overload excludes the upper bound, so this yields 1 to 4, one value for
			// each case.
			int random = Random.Range(1,5);
			switch(random)
			{
			case 1:
				GameObject aa=  Instantiate(goPropBullet,go1Position.transform.position,go1Position.transform.rotation) as GameObject;		
				// The copy removes itself 30 seconds after spawning, whether or not it was picked
				// up.
				Destroy(aa,30);
				break;
			case 2:
				GameObject bb = Instantiate(goPropBullet,go2Position.transform.position,go2Position.transform.rotation) as GameObject;		
				Destroy(bb,30);
				break;
			case 3:
				GameObject cc =Instantiate(goPropBullet,go3Position.transform.position,go3Position.transform.rotation) as GameObject;		
				Destroy(cc,30);
				break;
			case 4:
				GameObject dd = Instantiate(goPropBullet,go4Position.transform.position,go4Position.transform.rotation) as GameObject;		
				Destroy(dd,30);
				break;
					
			}
			
		}
	}
}

using UnityEngine;

public class LoadingToMainMenu : MonoBehaviour {

	private int count = 0;
	private float timeCount = 0;
	// Use this for initialization
	void Start () {
		Resources.UnloadUnusedAssets();
	}
	
	void OnDestroy()
	{
		Resources.UnloadUnusedAssets();	
	}
	
	// Update is called once per frame
	void Update () {
		count += 1;
		timeCount += Time.deltaTime;
		
		if ( timeCount >= 2f )
		{
			Application.LoadLevel("MainMenu");	
		}
	}
}

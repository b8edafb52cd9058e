/*
 * Logs each UIMenuDirector menu event while this component is enabled. Handlers are added in
 * OnEnable and removed in OnDisable in matching pairs.
 */
using UnityEngine;

public class UIEventListenerDemo : MonoBehaviour {

	void OnEnable () 
    {
        UIMenuDirector.OnGamePaused += OnGamePaused;
        UIMenuDirector.OnGameMenu += OnGameMenu;
        UIMenuDirector.OnGamePlay += OnGamePlay;
        UIMenuDirector.OnGameRestart+= OnGameRestart;
        UIMenuDirector.OnGameResume += OnGameResume;
        UIMenuDirector.OnModSelect += OnModSelect;
		
	}
  
    /// <summary>
    /// Removing the handlers here stops the static events from calling this component after it is
    /// disabled or destroyed.
    /// </summary>
    void OnDisable()
    {
        UIMenuDirector.OnGamePaused -= OnGamePaused;
        UIMenuDirector.OnGameMenu -= OnGameMenu;
        UIMenuDirector.OnGamePlay -= OnGamePlay;
        UIMenuDirector.OnGameRestart -= OnGameRestart;
        UIMenuDirector.OnGameResume -= OnGameResume;
        UIMenuDirector.OnModSelect -= OnModSelect;
    }
	void OnGamePaused()
	{
	    Debug.Log ("Receive a game pause event.");
	}
	void OnGameMenu()
	{
	    Debug.Log ("Receive a game menu event.");
	}
	void OnGamePlay()
	{
	    Debug.Log ("Receive a Play event.");
	}
	void OnGameResume()
	{
	    Debug.Log ("Receive a Resume event.");
	}
	void OnGameRestart()
 	{
	    Debug.Log ("Receive a game Restart event.");
	}
	/// <summary>
	/// The scene mode tag is received but not used in the log.
	/// </summary>
	void OnModSelect(UIMenuDirector.SceneModTag sTag)
 	{
	    Debug.Log ("Receive a game Mod Select event.");
	}
	
	void Update () 
    {

	}
}

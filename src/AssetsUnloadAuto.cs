/*
 * Frees memory by asking the engine to release unreferenced assets, then unloading every loaded
 * audio clip; the method is static, so callers need no instance.
 */
using UnityEngine;

public class AssetsUnloadAuto : MonoBehaviour{
    
	// Use this for initialization
    void Awake()
    {

    }
    /// <summary>
    /// 卸载所有可卸载资源
    /// </summary>
    public static void UnloadAssetsMyself()
    {        
        Resources.UnloadUnusedAssets();
        //这里卸载了音频资源
        UnityEngine.Object[] audioObject = Resources.FindObjectsOfTypeAll(typeof(AudioClip));
        // FindObjectsOfTypeAll returns every loaded AudioClip, so clips still in use are unloaded
        // too.
        foreach (UnityEngine.Object item in audioObject)
        {
            Resources.UnloadAsset(item);
        }
    }
    void OnDestroy(){
   
    }
	// Use this for initialization
	void Start ()
    {
		
	}
    // Update is called once per frame
    void Update()
    {
       
    }

}

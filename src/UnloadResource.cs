/*
 * When this component is destroyed, it unloads every AudioClip, Mesh and AnimationClip that
 * Resources.FindObjectsOfTypeAll returns.
 */
using UnityEngine;

public class UnloadResource : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	 void OnDestroy()
  {
    // 不用的Object对象，以便底层对象可以被释放
	    Object[] Objs = Resources.FindObjectsOfTypeAll(typeof(AudioClip));
	    foreach (Object t in Objs)
	    {
	        Resources.UnloadAsset(t);
	    }

	    Objs = Resources.FindObjectsOfTypeAll(typeof(Mesh));
	    Object[] meshFilters = Resources.FindObjectsOfTypeAll(typeof(MeshFilter));
	    foreach (Object t in Objs)
	    {
	        Mesh msh = (Mesh)t;
	        // A mesh is cleared first only when no MeshFilter uses it as its sharedMesh; meshes
	        // that are in use are only unloaded.
	        if (!System.Array.Exists(meshFilters, f => ((MeshFilter)f).sharedMesh == msh))
	            msh.Clear();
	        Resources.UnloadAsset(t);
	    }

	    Objs = Resources.FindObjectsOfTypeAll(typeof(AnimationClip));
	    foreach (Object t in Objs)
	    {
	        
	        Resources.UnloadAsset(t);
	    }
	}
}

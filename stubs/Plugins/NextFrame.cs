// Stand-in helper shared by the plug-in stand-ins (Photon, Unibill): completes what a plug-in was asked
// a frame after it is asked, as the real services answer later, not inside the call.
using System;
using System.Collections.Generic;
using UnityEngine;

class NextFrame : MonoBehaviour
{
	static readonly List<Action> pending = new List<Action>();
	static NextFrame instance;

	public static void Later(Action a)
	{
		pending.Add(a);
		if (instance == null)
		{
			GameObject go = new GameObject("NextFrame");
			instance = go.AddComponent<NextFrame>();
			DontDestroyOnLoad(go);
		}
	}

	internal static void Reset() { pending.Clear(); instance = null; }

	void Update()
	{
		Action[] now = pending.ToArray();
		pending.Clear();
		foreach (Action a in now) a();
	}
}

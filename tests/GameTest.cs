// Shared set-up: each test starts the engine afresh, with empty PlayerPrefs and the player's scene files.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test class derives from this. The engine, PlayerPrefs and network bindings are static, so
/// the assembly attribute runs tests one at a time.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly List<string> Log = new List<string>();

	protected GameTest()
	{
		// A per-process folder keeps the persistent files of separate test runs apart.
		EngineHost.PersistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
		EngineHost.Reset();
		PlayerPrefs.DeleteAll();
		PhotonNetwork.Reset();
		GameKitBinding.Reset();
		Unibiller.Reset();
		// Walks up from the build output until it reaches a directory that holds example/scenes.
		string dir = AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(dir, "example", "scenes"))) dir = Path.GetDirectoryName(dir);
		Player.ScenesDir = Path.Combine(dir, "example", "scenes");
		// Log collects every engine log line; Dispose unsubscribes so a finished test's list stops
		// growing.
		EngineHost.Logged += Log.Add;
	}

	public void Dispose() { EngineHost.Logged -= Log.Add; }

	/// <summary>Runs player commands, one per line.</summary>
	protected static void Run(string commands)
	{
		// Each line is one player command, such as tick, wait, click, set, send or call, and the
		// lines run in order.
		foreach (string line in commands.Split('\n')) Player.Run(line);
	}

	protected static GameObject Obj(string path) { return Player.Find(path); }

	protected static string Label(string path) { return Obj(path).GetComponent<UILabel>().text; }
}

// Jobs C1-C5: the single-player shooter (FreeRun = Kill mode, FreeRun2 = Team mode), and the rules they rest on.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShooterTests : GameTest
{
	/// <summary>
	/// Only active objects carry a findable tag, so a killed bot drops out of the count once it is
	/// destroyed.
	/// </summary>
	static GameObject[] Bots(string tag) { return GameObject.FindGameObjectsWithTag(tag); }

	/// <summary>
	/// Ticks by the gap between the target frame and Time.frameCount, so the target must lie ahead
	/// of the current frame.
	/// </summary>
	static void TickTo(int frame) { Run("tick " + (frame - Time.frameCount)); }

	/// <summary>
	/// Being within 0.5 units of a named spawn point counts as standing on it.
	/// </summary>
	static bool At(GameObject go, string point) { return Vector3.Distance(go.transform.position, Obj("EnemyPositionBloodMap/" + point).transform.position) < 0.5f; }

	/// <summary>
	/// Ticks up to 3000 times and stops as soon as the condition holds. If it never holds, the
	/// final assert fails the test.
	/// </summary>
	static void TickUntil(Func<bool> done) { for (int i = 0; i < 3000 && !done(); i++) Run("tick"); Assert.True(done()); }

	[Fact]
	public void KillRoundAddsABotEvery50FramesUpToSixAtPointsInTurnAndSavesKillsOnLeaving()
	{
		Player.Start("FreeRun");
		// The player is moved to x 500, away from the spawn points, before the first tick.
		Run("set ExampleCharacter Transform.position [500,0,0]\ntick");
		Assert.Equal(Game.Mode.Kill, Game.mInstance.gameMode);
		Assert.Equal(2, Bots("EnemyTag").Length);
		// The bots are recorded just before frame 50, so the one added on that frame can be
		// isolated with Except.
		TickTo(49);
		GameObject[] before = Bots("EnemyTag");
		TickTo(50);
		// The frame-50 bot stands on EnemyPosition1 and the frame-100 bot on EnemyPosition2, so
		// spawn points are used in turn.
		Assert.True(At(Bots("EnemyTag").Except(before).Single(), "EnemyPosition1"));
		before = Bots("EnemyTag");
		TickTo(100);
		Assert.True(At(Bots("EnemyTag").Except(before).Single(), "EnemyPosition2"));
		// Two bots at start plus one each at frames 50, 100, 150 and 200 make six. No seventh
		// appears at 250, so six is the cap.
		TickTo(250);
		Assert.Equal(6, Bots("EnemyTag").Length);
		Bots("EnemyTag")[0].GetComponent<enemyLogic>().ReceiveDamage(100);
		Run("tick 2");
		Assert.Equal(5, Bots("EnemyTag").Length);
		Assert.Equal(" x 1", Label("UIRoot/Panel(Control)/KillLabel"));
		// Leaving through the pause menu loads LoadingToMenu and saves the round's one kill both
		// as the single-round and the total count.
		Run("click UIRoot/Panel(Control)/PauseBtn\nclick UIRoot/Panel(Pause)/MenuBtn\ntick");
		Assert.Equal("LoadingToMenu", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("KillModeSingleRoundKilling", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("KillModeTotalKilling", 0));
	}

	[Fact]
	public void TeamRoundStartsFourAgainstFourAndTopsUpToNineEnemiesAndSixFriends()
	{
		Player.Start("FreeRun2");
		Run("set ExampleCharacter Transform.position [500,0,0]\ntick");
		Assert.Equal(Game.Mode.Team, Game.mInstance.gameMode);
		Assert.Equal(4, Bots("EnemyTag").Length);
		// Each of points 1 to 4 holds exactly one friend and each of points 5 to 8 exactly one
		// enemy.
		Assert.All(new[] { 1, 2, 3, 4 }, i => Assert.Single(Bots("FriendTag"), f => At(f, "EnemyPosition" + i)));
		Assert.All(new[] { 5, 6, 7, 8 }, i => Assert.Single(Bots("EnemyTag"), e => At(e, "EnemyPosition" + i)));
		TickTo(60);
		Assert.Equal(9, Bots("EnemyTag").Length);
		Assert.Equal(6, Bots("FriendTag").Length);
	}

	[Fact]
	public void BotsShootThePlayerWhoLosesLivesRespawnsAndEndsTheRoundBelowZero()
	{
		// A fixed seed makes the bots' random shooting repeat the same way on every run.
		UnityEngine.Random.seed = 7;
		Player.Start("FreeRun");
		Run("tick");
		PlayerLogic player = PlayerLogic.mInstance;
		// The blood label must leave " 100/100" while deadNum is still 0, which proves a bot hit
		// landed before any death.
		TickUntil(() => Label("UIRoot/Panel(Control)/BloodLabel") != " 100/100");
		Assert.True(player.blood < 100 && player.deadNum == 0);
		// The first death leaves PeopleNum at 2 and respawns the player on one of the eight spawn
		// points. The life label catches up one tick later.
		TickUntil(() => player.deadNum == 1);
		Assert.Equal(2, player.PeopleNum);
		Assert.Contains(Enumerable.Range(1, 8), i => At(player.gameObject, "EnemyPosition" + i));
		Run("tick");
		Assert.Equal(" x 2", Label("UIRoot/Panel(Control)/LifeLabel"));
		// The round ends in the paused state with PeopleNum at 0 and the IsPause renderer hidden.
		TickUntil(() => Game.mInstance.PauseState);
		Assert.Equal(0, player.PeopleNum);
		Assert.False(Obj("IsPause").renderer.enabled);
		GameObject bot = Bots("EnemyTag")[0];
		Vector3 pos = bot.transform.position;
		// During the end pause a bot hit for 40 does not move, but its blood bar scales to 0.6.
		// Its bar keeps facing the player's LookObject to within one degree.
		bot.GetComponent<enemyLogic>().ReceiveDamage(40);
		Run("tick 30");
		Assert.Equal(pos, bot.transform.position);
		Assert.Equal(0.6f, bot.transform.Find("BloodBar/Blood").localScale.x, 3);
		Vector3 look = Obj("ExampleCharacter/LookObject").transform.position - bot.transform.Find("BloodBar").position;
		Assert.True(Vector3.Angle(bot.transform.Find("BloodBar").forward, look) < 1f);
	}

	[Fact]
	public void PauseShowsThePanelAndStopsBotsResumeUndoesItRestartReloadsAndSaves()
	{
		Player.Start("FreeRun");
		// One second after the pause click, the pause panel is fully shown at alpha 1 with its
		// Resume button active.
		Run("tick\nclick UIRoot/Panel(Control)/PauseBtn\nwait 1");
		Assert.True(Game.mInstance.PauseState);
		Assert.True(Obj("UIRoot/Panel(Pause)/ResumeBtn").activeInHierarchy);
		Assert.Equal(1f, Obj("UIRoot/Panel(Pause)").GetComponent<UIPanel>().alpha);
		Vector3 pos = Bots("EnemyTag")[0].transform.position;
		Run("wait 1");
		Assert.Equal(pos, Bots("EnemyTag")[0].transform.position);
		Run("click UIRoot/Panel(Pause)/ResumeBtn\nwait 1");
		Assert.False(Game.mInstance.PauseState);
		Assert.True(Obj("IsPause").renderer.enabled);
		Assert.False(Obj("UIRoot/Panel(Pause)/ResumeBtn").activeInHierarchy);
		Assert.Equal(0f, Obj("UIRoot/Panel(Pause)").GetComponent<UIPanel>().alpha);
		Assert.NotEqual(pos, Bots("EnemyTag")[0].transform.position);
		// The single-round pref is preset to 5. After restart it still reads 5 while the total
		// becomes 1.
		PlayerPrefs.SetInt("KillModeSingleRoundKilling", 5);
		Bots("EnemyTag")[0].GetComponent<enemyLogic>().ReceiveDamage(100);
		Run("tick\nclick UIRoot/Panel(Control)/PauseBtn\nclick UIRoot/Panel(Pause)/RestartBtn\ntick");
		Assert.Equal("FreeRun", Application.loadedLevelName);
		Assert.Equal(0, Game.mInstance.IKillEnemyNum);
		Assert.False(Game.mInstance.PauseState);
		Assert.Equal(5, PlayerPrefs.GetInt("KillModeSingleRoundKilling", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("KillModeTotalKilling", 0));
		// After the restart the kill counter starts again at 0 and counts a new kill. The log must
		// hold no exception from across the reload.
		Run("tick");
		Bots("EnemyTag")[0].GetComponent<enemyLogic>().ReceiveDamage(100);
		Run("tick 2");
		Assert.Equal(1, Game.mInstance.IKillEnemyNum);
		Assert.DoesNotContain(Log, l => l.Contains("Exception"));
	}

	[Fact]
	public void PickUpsAppearEvery15SecondsForHalfAMinuteHudShowsCoinsAndTheViewTurns()
	{
		Player.Start("FreeRun");
		Run("set ExampleCharacter Transform.position [500,0,0]\ntick");
		// The coin label shows UserDataKit's coins and follows a change within one tick.
		Assert.Equal(" x " + UserDataKit.GetCoins(), Label("UIRoot/Panel(Control)/CoinLabel"));
		UserDataKit.SubCoins(100);
		Run("tick");
		Assert.Equal(" x " + UserDataKit.GetCoins(), Label("UIRoot/Panel(Control)/CoinLabel"));
		Func<GameObject[]> props = () => UnityEngine.Object.FindObjectsOfType<PropsRotation>().Select(p => p.gameObject).Where(g => g.name == "Diamond(Clone)").ToArray();
		// No diamond exists at 14.8 s and one does at 15 s, on one of the four PropBullet points.
		// Two exist at 30 s, and at 45.1 s there are still two but the first is gone, so each
		// lasts about thirty seconds.
		Run("wait 14.8");
		Assert.Empty(props());
		Run("wait 0.2");
		GameObject first = props().Single();
		Assert.Contains(Enumerable.Range(1, 4), i => Vector3.Distance(first.transform.position, Obj("PropBullet/" + i + "/PropBulletPosition").transform.position) < 0.01f);
		Run("wait 15");
		Assert.Equal(2, props().Length);
		Run("wait 15.1");
		Assert.Equal(2, props().Length);
		Assert.DoesNotContain(first, props());
		Transform cam = Obj("MainCamera").transform;
		// With no input, the camera's yaw rises by 2 degrees per second.
		float turned = cam.localEulerAngles.y;
		Run("wait 1");
		Assert.Equal(turned + 2f, cam.localEulerAngles.y, 1);
		Transform body = Obj("ExampleCharacter").transform;
		float y = body.localEulerAngles.y;
		// A 50-pixel horizontal touch drag turns the body by 50 × 0.1 × 3.2 = 16 degrees.
		Input.SetTouches(new Touch(0, new Vector2(600, 300), TouchPhase.Moved));
		Run("tick");
		Input.SetTouches(new Touch(0, new Vector2(650, 300), TouchPhase.Moved));
		Run("tick");
		Input.SetTouches();
		Assert.Equal(y + 50 * 0.1f * 3.2f, body.localEulerAngles.y, 2);
	}

	[Fact]
	public void TeamBotsHurtOnlyTheOtherSideAndTheirKillsAreNotThePlayers()
	{
		UnityEngine.Random.seed = 3;
		Player.Start("FreeRun2");
		Run("set ExampleCharacter Transform.position [500,0,0]\ntick");
		// Spawns a bullet 0.6 units behind the victim, marked with the shooter's tag, and returns
		// the blood the victim lost over one tick.
		Func<string, GameObject, int> hit = (shooterTag, victim) =>
		{
			int before = victim.GetComponent<enemyLogic>().blood;
			((Transform)UnityEngine.Object.Instantiate(Obj("Bullet").transform, victim.transform.position + Vector3.back * 0.6f, Quaternion.identity)).GetComponent<BulletEnemy>().SetParent(shooterTag);
			Run("tick");
			return before - victim.GetComponent<enemyLogic>().blood;
		};
		// A hit across sides costs 25 blood, and a hit on the shooter's own side costs nothing.
		Assert.Equal(25, hit("FriendTag", Bots("EnemyTag")[0]));
		Assert.Equal(25, hit("EnemyTag", Bots("FriendTag")[0]));
		Assert.Equal(0, hit("EnemyTag", Bots("EnemyTag")[0]));
		Assert.Equal(0, hit("FriendTag", Bots("FriendTag")[0]));
		// After 20 s of team battle both sides have kills, yet none of them count as the player's.
		Run("wait 20");
		Assert.True(Game.mInstance.WeKillEnemyNumInTeamMode > 0 && Game.mInstance.EnemyKillWeNumInTeamMode > 0);
		Assert.Equal(0, Game.mInstance.IKillEnemyNum);
	}

	[Fact]
	public void AHitToZeroOrBelowCostsALifeAndRespawnsAtOurSideInTeamMode()
	{
		Player.Start("FreeRun2");
		Run("set ExampleCharacter Transform.position [500,0,0]\ntick");
		PlayerLogic player = PlayerLogic.mInstance;
		// PlayerDamage returns true only when blood reaches 0 or less: 99 leaves 1, then both 1
		// and 150 kill. Two deaths leave PeopleNum at 1, refill blood to 100, count 2 enemy kills,
		// and respawn on points 1 to 4, the friend side.
		Assert.False(player.PlayerDamage(99));
		Assert.Equal(1, player.blood);
		Assert.True(player.PlayerDamage(1));
		Assert.True(player.PlayerDamage(150));
		Assert.Equal(1, player.PeopleNum);
		Assert.Equal(100, player.blood);
		Assert.Equal(2, Game.mInstance.EnemyKillWeNumInTeamMode);
		Assert.Contains(Enumerable.Range(1, 4), i => At(player.gameObject, "EnemyPosition" + i));
	}
}

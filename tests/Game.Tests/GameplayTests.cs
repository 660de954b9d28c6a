/*
 * These tests check gameplay and scene components in a running game. The run tests start through
 * Play, which launches the game and issues PlayGame. They then steer the run with Player.Line and
 * read GameMaster, MainChar and the progress save. The component tests build objects directly and
 * advance Engine frames to check LeftenMe and LoadAudioController.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests
{
	static Progress Prog => SaveObject.Get<Progress>();


	static void Play()
	{
		StartTests.Launch();
		Player.Line("PlayGame");
	}

	[Fact]
	public void J4_ARunPlaysStompsAndGoesBackToTheShop()
	{
		Play();
		Assert.True(GameMaster.ingame);
		Assert.Contains("page hud", Player.Screen());
		Assert.True(MainChar.instance.x > 0);
		Player.Line("ShowTutoPopupStomp");
		Assert.Contains("page pop_tutoStomp", Player.Screen());
		Player.Line("BeginStompListenForPopup");
		// A click during the stomp tutorial closes the popup, and time runs at scale 1 again.
		Player.Line("key Mouse0");
		Assert.DoesNotContain("page pop_tutoStomp", Player.Screen());
		Assert.Equal(0, MainChar.instance.stompPoints);
		Assert.Equal(1, Time.timeScale);
		Player.Line("CallPause");
		Player.Line("GotoShopFromPause");
		Assert.False(GameMaster.ingame);
		Assert.Contains("page sc_shop", Player.Screen());
		Assert.DoesNotContain("page hud", Player.Screen());
	}

	[Fact]
	public void J13_TheLastBossStopsTheCharacterTakesTheHitAndTheRunEndsInTheDebrief()
	{
		Play();
		Player.Line("spawn LastBoss");
		var screen = Player.Screen();
		Assert.Contains("page bossHealth", screen);
		Assert.Contains("page sc_debrief", screen);
		// The boss starts at 1000 health and the hit takes 50 plus the general speed of 150, which
		// leaves 1000 − 50 − 150 = 800. The same 800 is written to save.json at 765.
		Assert.Equal(1000 - 50 - 150, Prog.lastBossHealth);
		Assert.Equal(0, MainChar.instance.generalSpeed);
		Player.Line("OnShowDebrief");
		Player.Line("FinishGameClose");
		Assert.Contains("page sc_missionsInDebrief1", Player.Screen());
		Player.Line("RestartGameInDebrief");
		Assert.True(GameMaster.ingame);
		Assert.Contains("\"lastBossHealth\":800", File.ReadAllText(Path.Combine(Application.persistentDataPath, "save.json")));
	}

	[Fact]
	public void J15_LeftenMeAndLoadAudioControllerWorkInTheScene()
	{
		StartTests.Fresh();
		// The flag is static and survives from earlier tests; resetting it makes the scene's
		// loader load the audio in this test.
		LoadAudioController.loaded = false;
		Player.Load();
		Assert.Single(Engine.objects, o => o.name == "AudioController(Clone)");
		Assert.DoesNotContain(Engine.objects, o => o.name == "LoadAudioController");
		var text = GameObject.Find("text_version");
		// Widening the text 20 times shows that LeftenMe places the left edge of its bounds at x =
		// 0 again within two frames.
		text.transform.localScale = new Vector3(20, 1, 1);
		Player.Line("wait 2");
		Assert.Equal(0, text.GetComponent<Renderer>().bounds.min.x, 3);
	}

	[Fact]
	public void TheKillingHitExplodesTheBossAndReleasesTheCharacter()
	{
		Play();
		Prog.lastBossHealth = 150;
		GameHelper.instance.generalSpeed = 60;
		Player.Line("spawn LastBoss");
		// At a general speed of 60, the hit leaves 150 − 50 − 60 = 40 health, so the second spawn
		// at 791 gives the killing hit.
		Assert.Equal(150 - 50 - 60, Prog.lastBossHealth);
		Player.Line("RestartGameInDebrief");
		Player.Line("spawn LastBoss");
		Assert.True(Prog.lastBossHealth <= 0);
		Assert.False(MainChar.instance.onLastBoss);
		Assert.True(MainChar.instance.GetComponent<Renderer>().enabled);
		// Once released, the character is back at a general speed of 150.
		Assert.Equal(150, MainChar.instance.generalSpeed);
		var screen = Player.Screen();
		Assert.DoesNotContain("page bossHealth", screen);
		Assert.DoesNotContain("page sc_debrief", screen);
	}

	[Fact]
	public void APauseHoldsTheCharacterUntilResumed()
	{
		Play();
		Player.Line("CallPause");
		Assert.True(GameMaster.paused);
		Assert.Contains("page sc_pause1", Player.Screen());
		var x = MainChar.instance.x;
		Player.Line("wait 60");
		// While paused, 60 frames leave the character where it was.
		Assert.Equal(x, MainChar.instance.x);
		Player.Line("ResumeGame");
		Assert.False(GameMaster.paused);
		Assert.DoesNotContain("page sc_pause1", Player.Screen());
		Assert.True(MainChar.instance.x > x);
		// While pausing is turned off, CallPause has no effect.
		Player.Line("CanPauseFalse");
		Player.Line("CallPause");
		Assert.False(GameMaster.paused);
	}

	[Fact]
	public void LeftenMePutsTheLeftEdgeOnTheOrigin()
	{
		StartTests.Fresh();
		var go = new GameObject("wide");
		go.AddComponent<MeshRenderer>();
		go.transform.localScale = new Vector3(10, 1, 1);
		go.AddComponent<LeftenMe>();
		Engine.Frames(3);
		// A scale of 10 gives a half-width of 5, so the object moves to x = 5 and its left edge
		// rests on 0.
		Assert.Equal(5, go.transform.localPosition.x, 3);
		Assert.Equal(0, go.GetComponent<Renderer>().bounds.min.x, 3);
	}

	[Fact]
	public void LoadAudioControllerLoadsTheAudioOnce()
	{
		StartTests.Fresh();
		LoadAudioController.loaded = false;
		// Two loaders exist in the same frame, yet only one AudioController is created, and both
		// loader objects are removed.
		new GameObject("a").AddComponent<LoadAudioController>();
		new GameObject("b").AddComponent<LoadAudioController>();
		Engine.Frame();
		Assert.Single(Engine.objects, o => o.name == "AudioController(Clone)");
		Assert.DoesNotContain(Engine.objects, o => o.name == "a" || o.name == "b");
	}
}

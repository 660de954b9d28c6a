/*
 * Checks the mission system: the three-slot board, the triggers and counters that move progress,
 * the debrief that collects finished missions and refills the board, and how the board survives
 * saves and relaunches. Board gives the mission id of slots 0 to 2, with null for an empty slot,
 * so boards can be compared across a relaunch. Tests drive the game through Player lines and
 * direct calls on MissionMaster2 and MissionPicker2.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests
{
	/// <summary>
	/// This is a property, not a field, so each access gets the MissionSave of the save loaded now,
	/// even after a relaunch.
	/// </summary>
	static MissionSave Save => SaveObject.Get<MissionSave>();
	static string[] Board => Enumerable.Range(0, 3).Select(i => MissionPicker2.GetSlot(i).mission?.id).ToArray();

	[Fact]
	public void J5_TriggersProgressTheBoardAndTheHudIconShowsTheMissionAccomplished()
	{
		StartTests.Launch();
		Player.Line("PlayGame");
		var screen = Player.Screen();
		Assert.Contains("text description: Launch once", screen);
		Assert.Contains("text progress: 0 / 1", screen);
		Assert.DoesNotContain("text accomplished", screen);
		// One launch trigger meets m_tuto's single-launch goal and makes it accomplished.
		Player.Line("trigger launch");
		screen = Player.Screen();
		Assert.Contains("text progress: 1 / 1", screen);
		Assert.Contains("text accomplished: accomplished", screen);
		Assert.Equal(Mission2State.accomplished, MissionMaster2.Get("m_tuto").data.state);
		Player.Line("CallPause");
		screen = Player.Screen();
		Assert.Contains("page sc_pause1", screen);
		// The pause screen shows the description a second time, alongside the HUD, so two lines
		// are expected.
		Assert.Equal(2, screen.Split('\n').Count(l => l.StartsWith("text description: Launch once")));
	}

	[Fact]
	public void J6_TheMissionDebriefCollectsTheMissionRefillsTheBoardAndSavesIt()
	{
		var dir = StartTests.Launch();
		Player.Line("PlayGame");
		Player.Line("trigger launch");
		Player.Line("spawn LastBoss");
		Player.Line("FinishGameClose");
		Assert.Contains("page sc_missionsInDebrief1", Player.Screen());
		// Collecting moves m_tuto to finished and into finishedIds, and prints its prize with dust
		// at 1 / 100.
		Player.Line("VerifyIfMissionsCompleted");
		var screen = Player.Screen();
		Assert.Contains("text prize: ", screen);
		Assert.Contains("text dust: 1 / 100", screen);
		Assert.Equal(Mission2State.finished, MissionMaster2.Get("m_tuto").state);
		Assert.Contains("m_tuto", Save.finishedIds);
		Player.Line("ClickContinueMissionDebrief");
		screen = Player.Screen();
		Assert.Contains("text descriptionForMissionQueue1: +2 missions queued", screen);
		Assert.DoesNotContain("text prize: ", screen);
		// Four picks: the three from the first board plus the one that filled m_tuto's slot.
		Assert.Equal(4, Save.numMissionsPicked);
		Assert.All(Board, Assert.NotNull);
		Assert.DoesNotContain("m_tuto", Board);
		Player.Line("ClickContinueMissionDebrief");
		Assert.DoesNotContain("page sc_missionsInDebrief1", Player.Screen());
		Player.Line("GotoShopFromGameplayInDebrief");
		var board = Board;
		// No explicit save runs before this relaunch, so leaving to the shop is where the board
		// must have been written.
		StartTests.Launch(dir);
		Assert.Equal(board, Board);
		Assert.Equal(4, Save.numMissionsPicked);
		Assert.Equal(Mission2State.finished, MissionMaster2.Get("m_tuto").state);
	}

	[Fact]
	public void TheBoardTakesTheLowestLevelsOnePerGroupAndNoLockedMission()
	{
		StartTests.Launch();
		// a first start's board is the tutorial lineup: m_tuto (level 0) and two of the level-1 missions
		var board = Board.Select(MissionMaster2.Get).ToArray();
		Assert.Contains("m_tuto", Board);
		// The checks are: level at most 1, three distinct groups, and no lock id missing from the
		// save's unlocks.
		Assert.Equal(1, board.Max(m => m.level));
		Assert.Equal(3, board.Select(m => m.group).Distinct().Count());
		Assert.All(board, m => Assert.Empty(m.lockIds.Except(Save.unlocks)));
		var pinata = MissionMaster2.Get("m_pinata");
		Assert.Equal(Mission2State.locked, pinata.state);
		// Unlocking ChestLvl1 frees m_pinata, but m_pinata3 stays locked.
		MissionMaster2.Unlock("ChestLvl1");
		Assert.Equal(Mission2State.available, pinata.state);
		Assert.Equal(Mission2State.locked, MissionMaster2.Get("m_pinata3").state);
		// a mission without a group can still be picked
		var launch20 = MissionMaster2.Get("m_launch20");
		launch20.group = null;
		try{
			Assert.NotNull(MissionMaster2.PickMission());
		}finally{
			// The group is restored in finally so a failing pick cannot leave the mission without
			// it.
			launch20.group = "launch";
		}
		// a reset save's locks are checked against its own unlock list
		Player.Line("ResetGame");
		Assert.Equal(Mission2State.locked, pinata.state);
	}

	[Fact]
	public void NoMissionIsPickedPastTheCap()
	{
		StartTests.Launch();
		// With the cap equal to the picked count, slot 0 stays empty after collecting. Raising the
		// cap by three lets one pick refill it, so the count goes from 3 to 4.
		Save.numMissionsAllowed = Save.numMissionsPicked;
		MissionPicker2.CollectMission(MissionPicker2.GetSlot(0).mission);
		MissionPicker2.FillMissionLineup();
		Assert.Null(Board[0]);
		Save.numMissionsAllowed += 3;
		MissionPicker2.FillMissionLineup();
		Assert.NotNull(Board[0]);
		Assert.Equal(4, Save.numMissionsPicked);
	}

	[Fact]
	public void AMultipleGoalsMissionNeedsEveryGoal()
	{
		StartTests.Launch();
		var m = MissionMaster2.Get("m_stompGummies");
		// The mission is forced to selected so increments count. Stomp 3 plus gummy 9 leaves
		// amountLeft at 1, and the next gummy completes it.
		m.state = Mission2State.selected;
		MissionMaster2.Increment("stomp", 3);
		MissionMaster2.Increment("gummy", 9);
		Assert.Equal(Mission2State.selected, m.state);
		Assert.Equal(1, m.amountLeft);
		MissionMaster2.Increment("gummy");
		Assert.Equal(Mission2State.accomplished, m.state);
	}

	[Fact]
	public void ATimedMissionFailsWhenItsTimeRunsOutThenRetriesNextRun()
	{
		StartTests.Launch();
		var m = (TimedMission2) MissionMaster2.Get("m_gummiesFast");
		m.state = Mission2State.selected;
		m.CallBeginGameplay();
		MissionMaster2.Increment("gummy", 2);
		// At 60 frames per second, 10 seconds run and the 60 paused seconds do not count, leaving
		// 20 of 30. Then 21 more seconds run out the timer.
		Engine.Frames(10 * 60);
		m.CallPause();
		Engine.Frames(60 * 60);
		Assert.Equal(20, m.currentTime, 1);
		m.CallResume();
		Engine.Frames(21 * 60);
		Assert.True(m.failed);
		// Once failed, increments are ignored: progress stays 2 and the state stays selected. A
		// new gameplay clears failed and progress and resets the timer to 30.
		MissionMaster2.Increment("gummy", 3);
		Assert.Equal(2, m.progress);
		Assert.Equal(Mission2State.selected, m.state);
		m.CallEndGameplay();
		m.CallBeginGameplay();
		Assert.False(m.failed);
		Assert.Equal(0, m.progress);
		Assert.Equal(30, m.currentTime);
	}

	[Fact]
	public void TheBoardIsSavedReloadedAndKeptBySaveRefreshesAndLineups()
	{
		// The first save refresh of a new player (at its first start) brings the tutorial lineup; later ones keep the board.
		var dir = StartTests.Launch();
		Assert.Contains("m_tuto", Board);
		Assert.Equal(6, Save.numMissionsAllowed);
		Player.Line("trigger launch 2");
		// Two launches give m_tuto progress 2. It is saved here so the relaunch can show it.
		SaveObject.Save();
		var board = Board;
		StartTests.Launch(dir);
		Assert.Equal(board, Board);
		Assert.Equal(2, MissionMaster2.Get("m_tuto").progress);
		Player.Line("AddCash");
		Assert.Equal(board, Board);
		// NewGamePlusActivate3 adds the newGamePlus unlock and deals a fresh board of three picks,
		// none of which is m_tuto.
		Player.Line("NewGamePlusActivate3");
		Assert.Contains("newGamePlus", Save.unlocks);
		Assert.Equal(3, Save.numMissionsPicked);
		Assert.All(Board, Assert.NotNull);
		Assert.DoesNotContain("m_tuto", Board);
	}
}

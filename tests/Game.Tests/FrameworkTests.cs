/*
 * These tests check the framework that the game is built on. They cover the Caller message hub
 * (Listen, Echo, Call, CancelListen), the frame-counted delays of PuppetMaster.WaitToDo, a full
 * round trip of every save section through SaveObject, and the loading and showing of UI pages.
 * Each test begins with StartTests.Fresh and advances time only through Engine.Frame and
 * Engine.Frames.
 */
using System;
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class FrameworkTests
{
	/// <summary>
	/// Counts the OnShow messages that a shown page sends to its own object.
	/// </summary>
	class ShowCounter : MonoBehaviour { public int shown; void OnShow() => shown++; }

	[Fact]
	public void CallerEchoesNothingWithoutAnswerersAndIsSafeWhenHandlersChangeDuringACall()
	{
		StartTests.Fresh();
		var c = new Caller();
		Assert.Empty(c.Echo<Mission2>("GetAvailableMissions"));
		Assert.False(c.Echo("return"));
		c.Listen("return", () => false);
		// The earlier listener answers false and this one answers true, and Echo returns true.
		c.Listen("return", () => true);
		Assert.True(c.Echo("return"));

		int a = 0, b = 0;
		Action first = null;
		// This handler removes itself and adds a new one during the call. The new handler does not
		// run in that same call, so the check at 632 stays at b = 0, and it runs on the next call.
		first = () => { a++; c.CancelListen("e", first); c.Listen("e", () => b++); };
		c.Listen("e", first);
		c.Call("e");
		Assert.Equal((1, 0), (a, b));
		c.Call("e");
		Assert.Equal((1, 1), (a, b));
		// With no handler given, every listener of "e" is removed.
		c.CancelListen("e");
		c.Call("e");
		Assert.Equal((1, 1), (a, b));
	}

	[Fact]
	public void WaitToDoCountsFramesAndAnIdReplacesThePendingCall()
	{
		StartTests.Fresh();
		string done = "";
		PuppetMaster.WaitToDo(() => done += "3", 3);
		PuppetMaster.WaitToDo(() => done += "a", 2, "id");
		// Reusing the id replaces the pending two-frame call, so "a" never runs and "b" runs after
		// five frames.
		PuppetMaster.WaitToDo(() => done += "b", 5, "id");
		Engine.Frames(2);
		Assert.Equal("", done);
		Engine.Frame();
		Assert.Equal("3", done);
		Engine.Frames(2);
		Assert.Equal("3b", done);
		PuppetMaster.WaitToDo(() => done += "c", 1, "id");
		PuppetMaster.CancelWaitToDo("id");
		Engine.Frames(3);
		Assert.Equal("3b", done);
	}

	[Fact]
	public void SaveAndLoadKeepEverySection()
	{
		var dir = StartTests.Fresh();
		SaveObject.NewGame();
		var p = SaveObject.Get<Progress>();
		Assert.True(p.firstLaunch);
		Assert.Equal(-1, SaveObject.Get<Settings>().language);
		// This value is beyond the int range, so the round trip shows that golds keep all 64 bits.
		p.golds = 12345678901L;
		p.chestLevel = 2;
		p.reachedBag = true;
		p.bestDistance = 1.5f;
		SaveObject.Get<Times>().pinataReady = true;
		SaveObject.Get<KongStats>().nP = 4;
		SaveObject.Get<Settings>().language = 7;
		SaveObject.Get<MissionSave>().activeMissions.Add(new Mission2Data { id = "m", slotIndex = 1 });
		SaveObject.Get<ConfigureStats>().currentChar = 2;
		int saved = 0;
		SaveObject.caller.Listen("Save", () => { saved++; });
		SaveObject.Save();
		Assert.Equal(1, saved);
		Assert.True(File.Exists(Path.Combine(dir, SaveObject.saveName + ".json")));

		SaveObject.NewGame();
		Assert.Equal(0L, (long)SaveObject.Get<Progress>().golds);
		SaveObject.Load("");
		p = SaveObject.Get<Progress>();
		Assert.Equal((12345678901L, 2, true, 1.5f), ((long)p.golds, (int)p.chestLevel, (bool)p.reachedBag, (float)p.bestDistance));
		Assert.True((bool)SaveObject.Get<Times>().pinataReady);
		Assert.Equal(4, (int)SaveObject.Get<KongStats>().nP);
		Assert.Equal(7, SaveObject.Get<Settings>().language);
		Assert.Equal("m", SaveObject.Get<MissionSave>().activeMissions[0].id);
		Assert.Equal(2, SaveObject.Get<ConfigureStats>().currentChar);
	}

	[Fact]
	public void GetPagePreloadsAHiddenPageAndShowSendsOnShow()
	{
		StartTests.Fresh();
		// Passing false only looks the page up; a page that is not loaded yet gives null.
		Assert.Null(UI.GetPage("pop_test", false));
		var page = UI.GetPage("pop_test");
		Assert.False(page.isShown);
		// A second GetPage returns the page already loaded and does not load another one.
		Assert.Same(page, UI.GetPage("pop_test"));
		var counter = page.gameObject.AddComponent<ShowCounter>();
		page.Show();
		Assert.True(page.isShown);
		Assert.Equal(1, counter.shown);
		page.Hide();
		Assert.False(page.isShown);
	}
}

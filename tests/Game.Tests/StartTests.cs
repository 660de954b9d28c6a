using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
	// A fresh scene with its own save folder, and a launch's state: no run open, nothing pending.
	public static string Fresh(string dir = null)
	{
		Engine.Reset();
		GameMaster.ingame = Master.ingame = GameMaster.paused = FPI.saveMe = false;
		RealTimeClock.seeingChest = RealTimeClock.stopDoublemoneyDecrease = Loto.pinataShown = Loto.isSuper = false;
		dir = dir ?? Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dir);
		return dir;
	}

	// A fresh scene started on a save folder (a new one unless given), as the Unity player loads it.
	public static string Launch(string dir = null)
	{
		dir = Fresh(dir);
		Player.Load();
		return dir;
	}

	// Starts the game as the README does, in its own process, on these taps, and loads the save it
	// leaves; returns the screens it printed, after each line's "> line".
	public static string Start(string dir, params string[] taps)
	{
		var psi = new ProcessStartInfo("dotnet", "exec \"" + Path.Combine(AppContext.BaseDirectory, "Example.dll") + "\"") {
			RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
		psi.Environment["PERSISTENT_DATA_PATH"] = dir;
		using(var p = Process.Start(psi)){
			p.StandardInput.Write(string.Join("\n", taps) + "\n");
			p.StandardInput.Close();
			var output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			Fresh(dir);
			SaveObject.Load("save");
			return output;
		}
	}

	// The screen printed after the last line.
	public static string Last(string output) => output.Substring(output.LastIndexOf("\n> ") + 1);

	[Fact]
	public void StartsOnTheTitleScreenAndASecondStartReadsTheSave()
	{
		var dir = Fresh();
		var first = Start(dir, "TitleScreenStart");
		Assert.StartsWith("page sc_titleScreen", first.Substring(first.IndexOf("page ")));
		Assert.Contains("page comicStrip_begin1", Last(first));
		Assert.DoesNotContain("page sc_titleScreen", Last(first));
		Assert.True(SaveObject.Get<Progress>().firstLaunch);

		// The first launch ends after the tutorial run, whose end is saved.
		Start(dir, "TitleScreenStart", "FinishStrip3", "ShowTutoPopupStomp", "spawn LastBoss", "GotoShopFromGameplayInDebrief");
		Assert.False(SaveObject.Get<Progress>().firstLaunch);
		var second = Start(dir, "TitleScreenStart");
		Assert.DoesNotContain("page comicStrip_begin1", Last(second));
		Assert.Contains("page sc_shop", Last(second));
	}
}

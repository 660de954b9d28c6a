/*
 * Drives the game's menus by tapping lines into Player, then checks the printed screen, UI objects
 * and saved data. Each test starts from StartTests.Launch, which gives a fresh scene on its own
 * save folder. The Start helper launches once, lets a lambda edit the loaded save objects, writes
 * them and launches again on the same folder, so the second launch plays a returning player. Tap
 * returns the whole screen after one line, and assertions search it for "page" and "text" entries.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	// A start on a save that an earlier start wrote after edit.
	static void Start(Action edit)
	{
		// The folder is kept so the closing launch reads the same save, and the edit runs on the
		// objects this launch loaded.
		var dir = StartTests.Launch();
		edit();
		// The second launch loads from the folder, so edits only count once they are written here.
		SaveObject.Save();
		StartTests.Launch(dir);
	}

	static string Tap(string line)
	{
		Player.Line(line);
		// The screen is read right after the line, so the text shows the state this one tap left.
		return Player.Screen();
	}

	/// <summary>
	/// The raw JSON on disk shows what was actually written, not what the objects in memory hold.
	/// </summary>
	static string Saved() => File.ReadAllText(Path.Combine(Application.persistentDataPath, "save.json"));

	/// <summary>
	/// This is looked up again on every call, because a language change adds and removes components
	/// on this object.
	/// </summary>
	static GameObject TextToPlay() => Engine.objects.First(o => o.name == "text_to_play");

	[Fact]
	public void MenusLeadFromTheComicToTheHubAndShop()
	{
		// On a brand-new save, the start button opens the comic strip instead of the shop.
		StartTests.Launch();
		Assert.Contains("page comicStrip_begin1", Tap("TitleScreenStart"));
		Assert.Contains("page comicStrip_begin3", Tap("showComicStripBegin3"));

		// A returning player past the comic. From here, start is expected to open the main
		// background and shop, not the comic.
		Start(() => { var p = SaveObject.Get<Progress>(); p.firstLaunch = false; p.reachedBag = true; p.rift = 3; p.popTarts = 2; });
		var s = Tap("TitleScreenStart");
		Assert.Contains("page sc_mainBG", s);
		Assert.Contains("page sc_shop", s);
		Assert.Contains("page sc_hub", Tap("GotoMainScreen"));
		Assert.Contains("page enemyShop", Tap("ShowShopEnemies"));
		s = Tap("OnShowShop sc_shop");
		Assert.Contains("page pop_restoredRecipeBook", s);
		Assert.Contains("text doubleMoneyText: --:--", s);
		// The glitch-shop popup is held back when the shop opens and appears only on
		// CheckIfAnythingElse.
		Assert.DoesNotContain("page pop_glitchShopUnlocked", s);
		Assert.Contains("page pop_glitchShopUnlocked", Tap("CheckIfAnythingElse"));
		// These four shop elements are expected to be active on the rift 3 save edited above.
		Assert.True(UI.Get("recipeSection", true).gameObject.activeSelf);
		Assert.True(UI.Get("gotoGlitchShop", true).gameObject.activeSelf);
		Assert.True(UI.Get("gotoNewGamePlusLocked", true).gameObject.activeSelf);
		Assert.True(UI.Get("pointerGlitchShop", true).gameObject.activeSelf);
		Assert.Contains("page poptartNotif", Tap("UpdatePopTarts"));

		// the back key: nothing answers "return", so the minimize popup shows
		Assert.Contains("page pop_minimizeMe", Tap("key Escape"));
		Assert.DoesNotContain("page pop_minimizeMe", Tap("Minimize pop_minimizeMe"));

		// the opponent tutorial points at its slot and leaves only its buttons on
		var play = UI.Get<UIButton>("bt_play");
		// The tutorial flag is set before the tab opens. The opponent shop then shows the pointer
		// and disables bt_play, while OpponentUnknown1 stays available.
		FPI.inst.firstOpponentTuto = true;
		Assert.Contains("page opponentShop", Tap("ShowTabOpponents"));
		Assert.True(FPI.pointer.activeSelf);
		Assert.False(play.available);
		Assert.True(UI.Get<UIButton>("OpponentUnknown1").available);

		// a launcha item: its button's tap shows the item's launcha page
		var item = new GameObject("launchaItem");
		item.AddComponent<UIReactionShowLauncha>();
		var launcha = new GameObject("launcha");
		launcha.transform.parent = item.transform;
		launcha.AddComponent<UIPage>().Hide(true);
		// The button is a child of the item, and the launcha page starts hidden. ClickParent on
		// bt_launcha is expected to show that sibling page.
		new GameObject("bt_launcha").AddComponent<UIButton>().transform.parent = item.transform;
		Assert.Contains("page launcha", Tap("ClickParent bt_launcha"));
	}

	[Fact]
	public void SettingsChangeLanguageQualityNotificationsAndReset()
	{
		StartTests.Launch();
		// The title screen's show handler runs first, because settings are entered from there.
		Tap("OnShowTitleScreen sc_titleScreen");
		Assert.Contains("page sc_settings", Tap("ShowSettings"));
		Tap("OnShowSettings sc_settings");
		Assert.True(UI.Get<UIButton>("btChangeLanguageEnglish").selected);
		// The slider is set to half and its handler fired, so the BGMMaster category volume must
		// become the same 0.5.
		UI.Get<UISlider>("BGMSlider").percent = .5f;
		Tap("OnBGMSliderUpdated BGMSlider");
		Assert.Equal(.5f, AudioController.GetCategoryVolume("BGMMaster"));

		// Japanese needs the built-in font: a TextMesh takes over the tk2d text, kept within the wrap width
		TextToPlay().GetComponent<tk2dTextMesh>().wordWrapWidth = 105;
		Assert.Equal(2, Tap("ChangeLanguage btChangeLanguageJapanese").Split('\n').Count(l => l.StartsWith("text text_to_play:")));
		Assert.Equal("Japanese", I2.Loc.LocalizationManager.CurrentLanguage);
		Assert.Equal("Arial.ttf", TextToPlay().GetComponent<TextMesh>().font.name);
		Assert.Equal(8.5f, TextToPlay().GetComponent<TextMesh>().characterSize);
		// Back in English, the TextMesh is removed and the tk2d text uses the object's MeshFilter
		// again.
		Tap("ChangeLanguage btChangeLanguageEnglish");
		Assert.Empty(TextToPlay().GetComponents<TextMesh>());
		Assert.Same(TextToPlay().GetComponent<MeshFilter>(), TextToPlay().GetComponent<tk2dTextMesh>().meshFilter);

		// Tapped twice: the first tap sets pushNotifications true and the second turns it off. The
		// save read at the end must show false.
		Tap("TooglePushNotifications bt_pushNoti");
		Assert.True(SaveObject.Get<Settings>().pushNotifications);
		Tap("TooglePushNotifications bt_pushNoti");
		Tap("OpenGameServices");
		Assert.True(SaveObject.Get<Settings>().notRegistered);
		Assert.Contains("page sc_reallyReset", Tap("ResetGameMaybePopup"));
		// The reset returns to the title screen and writes the save, which is why the file on disk
		// can be checked right after.
		Assert.Contains("page sc_titleScreen", Tap("ResetGame sc_reallyReset"));
		Assert.Contains("\"pushNotifications\":false", Saved());
	}

	[Fact]
	public void RatingFlowGoesOnlineThenCloses()
	{
		StartTests.Launch();
		// Each step replaces the popup before it. GoRateOnlineAfterThanks closes both pop_rateMe
		// and the thanks page, and the feedback popup is a separate branch closed by
		// HideRatingFlow2.
		Assert.Contains("page pop_rateMe", Tap("startRatingFlowTest"));
		Assert.Contains("page sc_rateGamePop", Tap("GoRatePop"));
		Assert.Contains("page sc_thanksRatingFlowEnd", Tap("GoRateOnline"));
		var s = Tap("GoRateOnlineAfterThanks");
		Assert.DoesNotContain("page pop_rateMe", s);
		Assert.DoesNotContain("page sc_thanksRatingFlowEnd", s);
		Assert.Contains("page sc_feedbackGamePop2", Tap("GoFeedbackPop2"));
		Assert.DoesNotContain("page sc_feedbackGamePop2", Tap("HideRatingFlow2"));
	}

	[Fact]
	public void CheatsAddGoldAndAReloadKeepsTimersSettingsAndConsumables()
	{
		Start(() => { SaveObject.Get<Progress>().golds = 100; SaveObject.Get<KongStats>().earn2 = 4000000; });
		// With earn2 at 4,000,000, RealProgress is expected to give 2,000,000.
		Assert.Equal(2000000, FPI.RealProgress());
		Tap("AddCash");
		// AddCash takes golds from 100 to 1110.
		Assert.Equal(1110, (long)SaveObject.Get<Progress>().golds);
		// Holding C, H, E, A and T together for one frame adds 1211 more, giving 2321. The keys
		// are cleared so they do not stay held afterward.
		Engine.keysHeld.UnionWith(new[] { KeyCode.C, KeyCode.H, KeyCode.E, KeyCode.A, KeyCode.T });
		Engine.Frame();
		Engine.keysHeld.Clear();
		Assert.Equal(2321, (long)SaveObject.Get<Progress>().golds);
		Tap("AddTime");
		// AddTime adds four hours, which is 14400 seconds.
		Assert.Equal(4 * 3600, SaveObject.Get<Times>().addedTime);

		// the reload from pause drops the unsaved gold, keeps what the player set or holds
		SaveObject.Get<Settings>().quality = 4;
		SaveObject.Get<Progress>().chiliBomb = 3;
		// PlayGame opens a run so there is a pause to restart from. Golds fall back to the 100
		// written by Start, while quality, chiliBomb and addedTime survive.
		Tap("PlayGame");
		Tap("RestartGameFromPause");
		Assert.Equal(100, (long)SaveObject.Get<Progress>().golds);
		Assert.Equal(4, SaveObject.Get<Settings>().quality);
		Assert.Equal(3, (int)SaveObject.Get<Progress>().chiliBomb);
		Assert.Equal(4 * 3600, SaveObject.Get<Times>().addedTime);
	}

	[Fact]
	public void AFirstStartTakesTheDevicesLanguageAndTheIndexStaysInBounds()
	{
		// The device language is static, so it is restored in finally to keep it from leaking into
		// later tests.
		Application.systemLanguage = SystemLanguage.Italian;
		try{
			StartTests.Launch();
			Assert.Equal("Italian (Italy)", I2.Loc.LocalizationManager.CurrentLanguage);
		}finally{
			Application.systemLanguage = SystemLanguage.English;
		}

		// An out-of-range index of 40 in the save comes back as 0 on load. An unknown language
		// button leaves it at 0, and Russian gives 6.
		Start(() => SaveObject.Get<Settings>().language = 40);
		Assert.Equal(0, SaveObject.Get<Settings>().language);
		Tap("ChangeLanguage btChangeLanguageKlingon");
		Assert.Equal(0, SaveObject.Get<Settings>().language);
		Tap("ChangeLanguage btChangeLanguageRussian");
		Assert.Equal(6, SaveObject.Get<Settings>().language);
	}

	[Fact]
	public void QualityWrapsAfterFive()
	{
		StartTests.Launch();
		// i-->0 runs the body five times (i is 4 down to 0). Five taps show 5, and the sixth wraps
		// to 0.
		for(int i = 5; i-->0;) Tap("ChangeQuality bt_quality");
		Assert.Contains("text bt_quality: 5", Player.Screen());
		Assert.Contains("text bt_quality: 0", Tap("ChangeQuality bt_quality"));
	}

	[Fact]
	public void OldSavesMigrateOnRefresh()
	{
		Start(() => {
			var t = SaveObject.Get<Times>();
			SaveObject.Get<KongStats>().version = 3;
			SaveObject.Get<Progress>().rift = 2; SaveObject.Get<Progress>().hadTuto = false;
			SaveObject.Get<Progress>().golds = 500;
			t.lastPinataTick = t.now - 100;
		});
		var k = SaveObject.Get<KongStats>();
		var p = SaveObject.Get<Progress>();
		var times = SaveObject.Get<Times>();
		Assert.Equal(Master.version, k.version);
		Assert.InRange((float)times.lastPinataTick - times.now, -130, -99);
		Assert.True(p.recipesSeen && p.hadTuto);
		Assert.Equal(2, (int)p.candyGiveaway);
		Assert.Equal(500, k.earn2);
		Assert.Equal(6, SaveObject.Get<MissionSave>().numMissionsAllowed);
		Assert.Contains("page sc_contentUpdate1", Tap("OnShowTitleScreen sc_titleScreen"));

		// a current save keeps its timer as it is
		Start(() => { var t = SaveObject.Get<Times>(); SaveObject.Get<KongStats>().version = Master.version; t.lastPinataTick = t.now - 100; });
		Tap("AddTime");
		Assert.InRange(SaveObject.Get<Times>().now - (float)SaveObject.Get<Times>().lastPinataTick, 4 * 3600, 4 * 3600 + 130);
	}

	[Fact]
	public void ResetKeepsPurchasesAndEarnings()
	{
		Start(() => {
			var k = SaveObject.Get<KongStats>();
			k.bg = true; k.na = true; k.sp = true; k.earn2 = 77;
			SaveObject.Get<Progress>().golds = 999;
		});
		Tap("ResetGame sc_reallyReset");
		var saved = Saved();
		Assert.Contains("\"bg\":true,\"na\":true,\"sp\":true", saved);
		Assert.Contains("\"earn2\":77", saved);
		Assert.Contains("\"golds\":0", saved);
		Assert.True(MissionMaster2.started);
	}
}

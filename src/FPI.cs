using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

using I2.Loc;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SocialPlatforms;
#if UNITY_ANDROID
using System.Security.Cryptography;
using Assets.SimpleAndroidNotifications;
#endif

#if UNITY_IOS
#endif

public partial class FPI : MonoBehaviour
{
    public GameObject scrollCamera;

    public Caller caller = new Caller();
    public static FPI inst = null;
    public Loto loto = null;
    public bool firstOpponentTuto;
    /// <summary>
    /// This is to be called after an ad has ended.
    /// </summary>
    public System.Action afterAdCallback0;
    /// <summary>
    /// To call when the ad could not be ended.
    /// </summary>
    public System.Action afterAdCallbackFailed0;

    public System.Action afterAdUnavailable;

    string[] languages = new string[] { "English", "French", "Italian (Italy)", "Portuguese (Brazil)", "Spanish (Castilian)",
    "German (Germany)", "Russian", "Japanese", "Korean", "Chinese (Traditional)", "Chinese (Simplified)" };

    public Dictionary<string, string> iosLeaderboardDictionairy = new Dictionary<string, string>(){
        { "leaderboard_01", "01_LB_BestDistances" }
    };

    public Dictionary<string, string> androidLeaderboardDictionairy = new Dictionary<string, string>(){
        { "leaderboard_01", "ANDROID_LEADERBOARD_ID_PLACEHOLDER" }
    };

    public bool ready;

    public bool blockNextDebrief;

    static ShopItemExtension _shopItemExtension;

    public long previousGold;

    public static bool saveMe;

    public bool resetMe;

    public bool doubleChest;

    public static GameObject pointer;

    bool onUpgradeChest = false;

    public static Transform currentSection;
    public static Transform currentBuySection;

    public bool realReset;

    bool immediate;

    public static bool shopShown;

    public bool OnCooldown;

    bool wasCanControl;

    public bool CardFlipPrevent = false;

    List<AudioObject> pausedAudios = new List<AudioObject>();

    public float totalDistance;

    bool showNotifPushPopup;

    public bool canPause = true;

    System.Action theNextAction;

    public int addedOverclock = 0;
    public int addedMoneyMult = 0;
    public int addedMoneyStart = 0;
    public int addedTokenMult = 0;
    public int spentTokens = 0;

    public int addedTokens = 0;

    bool newGamePlussing;

    bool isRatingFlowAlreadyUnlocked2 = false;

    public static bool CandyLeveling;

    static Tweener twe;

    public bool willUpdateMissions;

    public bool missionsShown = false;

    public bool needTuto;

    public bool showBig;

    Color colnextmissions = Color.clear, colnextmissions2 = Color.clear;

    int numRecipesToLose;

    bool interruptedInMission;

    bool updated;

    bool willShowPinataThanks;

    public void afterAdCallback()
    {
        if (!KongregateGameObject.focused)
        {
            KongregateGameObject.nextFocusCallback = afterAdCallback;
            return;
        }
        RealTimeClock.stopDoublemoneyDecrease = false;
        if (afterAdCallback0 != null)
            afterAdCallback0();
    }

    public void afterAdCallbackFailed()
    {
        if (!KongregateGameObject.focused)
        {
            KongregateGameObject.nextFocusCallback = afterAdCallbackFailed;
            return;
        }
        RealTimeClock.stopDoublemoneyDecrease = false;
        if (afterAdCallbackFailed0 != null)
            afterAdCallbackFailed0();
    }

    public static List<Vector2> bonusPercentAppear {
        get {
            var ret = new List<Vector2>();
            int i = -1;
            while (++i < SaveObject.Get<Progress>().bonusPercentAppear1.Count) {
                ret.Add(new Vector2(SaveObject.Get<Progress>().bonusPercentAppear1[i], SaveObject.Get<Progress>().bonusPercentAppear2[i]));
            }
            return ret;
        }
        set {
            SaveObject.Get<Progress>().bonusPercentAppear1 = new List<float>();
            SaveObject.Get<Progress>().bonusPercentAppear2 = new List<float>();
            int i = -1;
            while (++i < value.Count) {
                SaveObject.Get<Progress>().bonusPercentAppear1.Add( value[i].x );
                SaveObject.Get<Progress>().bonusPercentAppear2.Add( value[i].y );
            }
        }
    }

    void Awake()
    {
        pointer = Puppet.instantiate("pointer");
        pointer.SetActive(false);
        pointer.transform.position = new Vector3(-1000, -10000, -10000);
        SaveObject.caller.Listen ("Save", OnSaveCloud);

        inst = this;

        loto = new Loto();
        Master.MandatoryInitialize();
        Master.caller.Listen("PauseGame", OnPauseGame);
        Master.caller.Listen("ResumeGame", OnResumeGame);
        Master.caller.Listen("endGameplay", OnEndGameplay);
        Master.caller.Listen("newLevel", OnNewCandy);
        SaveObject.SetRefreshCallback(OnSaveRefresh);
        Master.caller.Listen("updateNewPurchase", OnPurchase);
        Master.caller.Listen("AudioReady", OnAudioReady);

        PuppetMaster.SetUpdate(cheatmetoday, "cheat");
        PuppetMaster.GetStaticPuppet(GameState.Page).RegisterControl(InputPhase.Update, KeyCode.Escape, ConfirmPage, "quitMe", 30, 15);

        try
        {
            OnAudioReady();
        }
        catch
        {

        }
    }

    void OnNewCandy()
    {
        if (!SaveObject.Get<KongStats>().dc) // don't show popup if player already bought
        {
            var buyDoubleCandy = UI.Get("buyDoubleCandiesInMissions", true).gameObject;
            buyDoubleCandy.SetActive(true);
            UI.Get<ProxyForMoneyShop>("buyDoubleCandiesInMissions").updateFlash("t10_candycloner");
            buyDoubleCandy.GetComponent<UIButton>().available = true;
            var pos = new Vector3(599, 245, -10);
            buyDoubleCandy.transform.localPosition = pos + new Vector3(0, 600, 0);
            buyDoubleCandy.transform.DOLocalMove(pos, .25f).SetEase (Ease.OutQuad);
        }
    }

    void OnSaveCloud()
    {
        // Save progress to Google Play Save Game Cloud

        GooglePlayCloudSave.Instance.SaveToCloud(SaveObject.saveName);
    }

    void ConfirmPage()
    {
        if (!Master.caller.Echo("return"))
        {
            StartMinimize();
        }
    }

    void StartMinimize()
    {
        UI.GetPage("pop_minimizeMe").Show();
    }

    public void Minimize (UIItem itm)
    {
        HideMe(itm);
#if UNITY_ANDROID
        var obj = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        var activity = obj.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call<bool>("moveTaskToBack", true);
#endif

    }

    void cheatmetoday()
    {
        if (Input.GetKey(KeyCode.C) && Input.GetKey(KeyCode.H) && Input.GetKey(KeyCode.E) && Input.GetKey(KeyCode.A) && Input.GetKey(KeyCode.T))
        {
            SaveObject.Get<Progress>().golds += 1000;
            SaveObject.Get<Progress>().golds += (long)SaveObject.Get<Progress>().golds / 10;
            OnSaveRefresh();
        }
    }

    void OnAudioReady ()
    {
        SetVolumes();
    }

    void SetVolumes ()
    {
        try
        {
            AudioController.SetCategoryVolume("SFXMaster", SaveObject.Get<Settings>().SFXVol);
            AudioController.SetCategoryVolume("BGMMaster", SaveObject.Get<Settings>().BGMVol);
        }
        catch
        {

        }
    }

    void OnPurchase ()
    {
        UI.GetPage("sc_newSale").Hide();
    }

    void StartLanguage (bool force = false)
    {
        if (SaveObject.Get<Settings>().language == -1 || SaveObject.Get<Settings>().language >= languages.Length || force)
        {
            SaveObject.Get<Settings>().language = Mathf.Max(0, System.Array.FindIndex(languages, l => l.Replace(" (", "").Replace(")", "").StartsWith(Application.systemLanguage.ToString())));
        }
        SetLanguage();
    }

    void Start()
    {
        RealTimeClock.Initialize();

        if (!Master.ingame) // not ingame -> gameover or title screen
        {
            NormalStart(true);

            PuppetMaster.gameState = GameState.Start;
        }
        else
        {
            ready = true;

            FirstStart();
        }
    }

    public void UpdateMissionScreens()
    {
        if (UI.Get("sc_missionsInDebrief1", false) != null)
            DestroyImmediate(UI.Get("sc_missionsInDebrief1", true).gameObject);

        if (UI.Get("sc_missionsInDebrief", false) != null)
            DestroyImmediate(UI.Get("sc_missionsInDebrief", true).gameObject);

        if (UI.Get("sc_pause1", false) != null)
            DestroyImmediate(UI.Get("sc_pause1", true).gameObject);

        if (UI.Get("sc_pause", false) != null)
            DestroyImmediate(UI.Get("sc_pause", true).gameObject);

        if (SaveObject.Get<Progress>().reachedBag || SaveObject.Get<Progress>().ngp > 0)
        {
            PuppetMaster.WaitToDo(() => UI.PreloadPage("sc_missionsInDebrief"), 5);
            PuppetMaster.WaitToDo(() => UI.PreloadPage("sc_pause"), 5);
        }
        else
        {
            PuppetMaster.WaitToDo(() => UI.PreloadPage("sc_missionsInDebrief1"), 5);
            PuppetMaster.WaitToDo(() => UI.PreloadPage("sc_pause1"), 5);
        }
    }

    void StartDoubleCashVerify ()
    {
        Master.caller.Listen ("", OnBeginDoubleCash);
        Master.caller.Listen("", OnEndDoubleCash);
    }

    void OnBeginDoubleCash()
    {
        UpdateConsumableDisplay();
    }

    void OnEndDoubleCash()
    {
        UpdateConsumableDisplay();
    }

    void StartMissions()
    {
        FPM.StartMissions();
    }

    // Title screen
    void NormalStart(bool first = false)
    {
        GotoTitleScreen(null, first);
        PuppetMaster.WaitToDo(() => { AudioController.PlayMusic("gameplay1", 1, 0, 0); }, 2);
    }

    public void OnHideTitleScreen (UIItem itm)
    {
        RealTimeClock.instance.fartherThanFirstScreen = true;
        Destroy(itm.gameObject);
    }

    public void OnShowTitleScreen (UIItem itm)
    {
        UI.Get<Localize>("text_to_play").SetTerm("button start touch");
        if (SaveObject.Get<Progress>().ngp > 0)
        {
            UI.GetPage("newNewGameSticker").Show(!newGamePlussing); // new game stuff
            if (newGamePlussing)
                willShowPinataThanks = true;
        }

    if (updated)
        {
            updated = false;
            MissionMaster2.Get("achiev_15_title").state = Mission2State.achievement;
            MissionMaster2.Get("achiev_15_title").progress = 0;
            UI.GetPage("sc_contentUpdate1").Show(false);
        }
    }

    void ShowPinataThanks()
    {
        willShowPinataThanks = false;
        if (SaveObject.Get<KongStats>().pb > 0)
        {
            UI.GetPage("pop_pinatasForStart").Show();
            UI.Get<tk2dTextMesh>("buddy1").text = SaveObject.Get<KongStats>().pb.ToString();
            UI.Get<tk2dTextMesh>("buddy2").text = SaveObject.Get<KongStats>().pb.ToString();
            UI.Get<tk2dTextMesh>("buddy3").text = SaveObject.Get<KongStats>().pb.ToString();
            UI.Get<tk2dTextMesh>("buddy4").text = SaveObject.Get<KongStats>().pb.ToString();
            SaveObject.Get<Progress>().chiliBomb = SaveObject.Get<KongStats>().pb;
            SaveObject.Get<Progress>().fuelFajita = SaveObject.Get<KongStats>().pb;
            SaveObject.Get<Progress>().willDoubleMoney = SaveObject.Get<KongStats>().pb;
            SaveObject.Get<Progress>().paparazziPepper = SaveObject.Get<KongStats>().pb;
            UpdateConsumableDisplay();
        }
    }

    public void OnSaveRefresh ()
    {
        Master.caller.Call("SaveUpdated");
        Master.caller.Call("UpdateHasDoubleChestStatus");
        Master.caller.Call("SuperPinataStateChanged");
        Master.caller.Call("shopUpdated");
        KongregateGameObject.instance.OnUserChanged(true);
        StartLanguage();
        CheckIfLatestVersion();
        SetVolumes();
        if (!newGamePlussing)
            MissionMaster2.Reload(SaveObject.Get<MissionSave>().activeMissions, SaveObject.Get<MissionSave>().finishedIds, SaveObject.Get<MissionSave>().unlocks, SaveObject.Get<MissionSave>().numMissionsPicked > 0);
        if (MissionMaster2.started) PuppetMaster.WaitToDo(() =>
        {
            if (SaveObject.Get<Progress>().ngp == 0 && (int)SaveObject.Get<Progress>().rift == 0 && !SaveObject.Get<Progress>().hadTuto)
            {
                SaveObject.Get<Progress>().hadTuto = true;
                SaveObject.Get<MissionSave>().finishedIds = new List<string>();
                MissionMaster2.StartWithLoadedLists(SaveObject.Get<MissionSave>().activeMissions, SaveObject.Get<MissionSave>().finishedIds, SaveObject.Get<MissionSave>().unlocks);
                MissionPicker2.ResetAndRemoveSelectedMissions();
                MissionMaster2.Unlock("tutoMission");
                MissionMaster2.Unlock("newGamePlus");
                SaveObject.Get<MissionSave>().numMissionsPicked = 0;
                SaveObject.Get<MissionSave>().numMissionsAllowed = 6;
                MissionPicker2.FillMissionLineup();
            } else if (SaveObject.Get<Progress>().firstLaunch && SaveObject.Get<Progress>().ngp > 0)
            {
                MissionPicker2.ResetAndRemoveSelectedMissions();
                MissionMaster2.Unlock("newGamePlus");
                SaveObject.Get<MissionSave>().numMissionsPicked = 0;
                SaveObject.Get<MissionSave>().numMissionsAllowed = 3;
                MissionPicker2.FillMissionLineup();
            }
            UpdateRecipeNumber();
        }, 10);
    }

    void CheckIfLatestVersion ()
    {
        if (SaveObject.Get<KongStats>().version != Master.version)
        {
            bonusPercentAppear = new List<Vector2>();

            if (SaveObject.Get<KongStats>().version < 4 && SaveObject.Get<KongStats>().version != 0)
            {
                var awayTime = (float)SaveObject.Get<Times>().lastPinataTick - SaveObject.Get<Times>().now;
                RealTimeClock.instance.UpdateTimeInside();
                SaveObject.Get<Times>().lastPinataTick = SaveObject.Get<Times>().now + awayTime;
            }

            if (SaveObject.Get<KongStats>().version < 6 && SaveObject.Get<KongStats>().version != 0)
            {
                if ((int)SaveObject.Get<Progress>().rift >= 1)
                {
                    SaveObject.Get<Progress>().recipesSeen = true;
                    SaveObject.Get<Progress>().candyGiveaway = SaveObject.Get<Progress>().rift;
                    SaveObject.Get<Progress>().hadTuto = true;
                }

                float money = 0;
                var mut = Master.caller.Echo<Vector2>("checkBoughtAdvancement");
                int iMut = mut.Length;
                while (iMut-- > 0)
                {
                    money += mut[iMut].x;
                }
                SaveObject.Get<KongStats>().earn2 = (long)((long)SaveObject.Get<Progress>().golds + money * 10000);
                SaveObject.Get<MissionSave>().numMissionsAllowed = 3 * (int)SaveObject.Get<Progress>().rift;
                updated = true;
            }

            SaveObject.Get<KongStats>().version = Master.version;
        }

        if ((float)SaveObject.Get<Times>().lastPinataTick > SaveObject.Get<Times>().now + 60 * 60)
        {
            SaveObject.Get<Times>().lastPinataTick = SaveObject.Get<Times>().now;
            SaveObject.Get<Times>().pinataReady = true;
        }
    }

    public bool HasPopTarts ()
    {
        return (int)SaveObject.Get<Progress>().popTarts > 0 && SaveObject.Get<Progress>().consumablesAvailable;
    }

    void OnEndGameplay ()
    {
        MissionMaster2.EndGameplaySession();

        if (SaveObject.Get<Progress>().ngp > 0)
        {
            UI.GetPage("sc_debrief2").Hide(true);
        }
        else
        {
            UI.GetPage("sc_debrief").Hide(true);
        }
        UI.HideGroup("hud"); UI.HideGroup("pauseHud");UI.HideGroup("battleGroup");
        UI.GetPage("bossHealth").Hide(true);
        UI.GetPage("hud_debriefCash").Hide(true);
    }

    void OnPauseGame ()
    {
        Master.caller.Call("ShowMissionStrips");
        
        if (SaveObject.Get<Progress>().reachedBag || SaveObject.Get<Progress>().ngp > 0)
        {
            UI.GetPage("sc_pause").Show();
        }
        else
        {
            UI.GetPage("sc_pause1").Show();
        }
        MissionMaster2.PauseGameplaySession();
        AudioController.SetCategoryVolume("BGM", .33f);
        pausedAudios = AudioController.GetPlayingAudioObjectsInCategory("SFX");
        int i = pausedAudios.Count;
        while (i-- > 0)
        {
            pausedAudios[i].Pause();
        }
    }

    public void ShowMissions(UIItem itm)
    {
        PuppetMaster.gameState = GameState.Pause;
        UI.Get("missionInHudPage").transform.DOLocalMoveX(-370, .3f);
        missionsShown = true;
    }

    void OnResumeGame ()
    {
        if (SaveObject.Get<Progress>().reachedBag || SaveObject.Get<Progress>().ngp > 0)
        {
            UI.GetPage("sc_pause").Hide();
        }
        else
        {
            UI.GetPage("sc_pause1").Hide();
        }
        MissionMaster2.ResumeGameplaySession();
        AudioController.SetCategoryVolume("BGM", 1);
        int i = pausedAudios.Count;
        while (i-- > 0)
        {
            pausedAudios[i].Unpause();
        }
    }

    public void TitleScreenStart (UIItem itm)
    {
        if (SaveObject.Get<Progress>().firstLaunch)
        {
            if (transitionAvailable) AudioController.StopMusic();
            TransitTo(delegate()
            {
                UpdateMissionScreens();
                UI.PreloadPage("sc_shop");
                AudioController.PlayMusic("shop", 1, 0, 0);
                UI.GetPage("comicStrip_begin1").Show(true);
                UI.GetPage("sc_titleScreen").Hide();
            });
        }
        else
        {
            if (transitionAvailable) AudioController.StopMusic();
            TransitTo(GoToHub);
        }
    }

    void GoToHub()
    {
        UpdateMissionScreens();
        AudioController.PlayMusic("shop", 1, 0, 0);
        UI.GetPage("sc_mainBG").Show();
        UI.GetPage("sc_shop").Show(true);
        UpdateRecipeNumber();
    }

    public void GetGameInventory(UIItem itm)
    {
        KongregateGameObject.instance.GetGameInventoryMobile();
        if (!KongregateGameObject.IAPInitialized)
            KongregateGameObject.instance.InitiatePurchasing();
        Master.caller.Call("changedBuyWithMoneySectionImmediate");
    }

    public void TransitTo (System.Action act)
    {
        var act0 = new System.Action(() =>
        {
            if (UI.GetPage("pop_youCanClick", false) != null)
                UI.GetPage("pop_youCanClick", false).Hide();
            PuppetMaster.WaitToDo(() => { UIControl.canControl = true; }, 30);
            act();
            if (saveMe && !firstOpponentTuto)
            {
                SaveObject.progressCloud = RealProgress();
                SaveObject.Save();
            }
            else if (resetMe)
            {
                RealTimeClock.instance.doNotNewSession = true;
                var k = SaveObject.Get<KongStats>();
                var p = SaveObject.Get<Progress>();
                var t = SaveObject.Get<Times>();
                var s = SaveObject.Get<Settings>();
                int gum = (int)p.paparazziPepper, rocket = (int)p.fuelFajita, bomb = (int)p.chiliBomb;
                var now = t.now;
                var adTime = t.adTime;
                var adBias = t.adBias;
                var cwTime = t.cwTime;
                var cwBias = t.cwBias;
                var lastChestUpdate = t.lastChestUpdate;
                var lastDoubleMoneyUpdate = t.lastDoubleMoneyUpdate;
                var doubleMoneyTimeLeft = (float)t.doubleMoneyTimeLeft;
                var lastChestOpened = (float)t.lastChestOpened;
                var pinataTick = (float)t.lastPinataTick;
                var nextSale = t.nextSale;
                var lastNextUpdate = t.lastNextSaleUpdate;
                var saleFinish = t.saleFinish;
                var lastSaleFinishUpdate = t.lastSaleFinishUpdate;
                var lastTotalTimeUpdate = t.lastTotalTimeUpdate;
                var isInSale = t.inSale;
                var quality = s.quality;
                var language = s.language;
                var sfx = s.SFXVol;
                var bgm = s.BGMVol;
                var addedTime = t.addedTime;
                var willDoubleMoney = (int)p.willDoubleMoney;

                bool nPin = (bool)k.bg, nana = (bool)k.na, nSup = (bool)k.sp, pinataReady = (bool)t.pinataReady;

                SaveObject.Load("");
                p = SaveObject.Get<Progress>();
                t = SaveObject.Get<Times>();
                s = SaveObject.Get<Settings>();
                k = SaveObject.Get<KongStats>();
                k.bg = nPin;
                k.na = nana;
                k.sp = nSup;
                p.willDoubleMoney = willDoubleMoney;
                t.lastTotalTimeUpdate = lastTotalTimeUpdate;
                t.inSale = isInSale;
                t.lastSaleFinishUpdate = lastSaleFinishUpdate;
                t.saleFinish = saleFinish;
                t.lastPinataTick = pinataTick;
                t.lastNextSaleUpdate = lastNextUpdate;
                t.nextSale = nextSale;
                t.lastChestOpened = lastChestOpened;
                t.doubleMoneyTimeLeft = doubleMoneyTimeLeft;
                t.lastDoubleMoneyUpdate = lastDoubleMoneyUpdate;
                t.lastChestUpdate = lastChestUpdate;
                t.adBias = adBias;
                t.adTime = adTime;
                t.cwBias = cwBias;
                t.cwTime = cwTime;
                t.now = now;
                t.addedTime = addedTime;
                t.pinataReady = pinataReady;
                s.quality = quality;
                //Translate
                var changeLang = s.language != language;
                s.language = language;
                if (changeLang) SetLanguage();
                s.SFXVol = sfx;
                s.BGMVol = bgm;

                if (!realReset)
                {
                    p.paparazziPepper = gum;
                    p.fuelFajita = rocket;
                    p.chiliBomb = bomb;
                }

                OnSaveRefresh();
            }
            realReset = resetMe = false;
            saveMe = false;
        });
        if (immediate)
        {
            act0();
            immediate = false;
        }
        else
        {
            if (!UI.GetPage("Transition").isShown) UIControl.canControl = false;
            UI.Get<Transition>("Transition").TransitTo(act0);
        }
    }

    public bool transitionAvailable { get { return !UI.Get<Transition>("Transition").isShown; } }

    public void GotoShopT(UIItem itm = null)
    {
    }

    public void GotoTitleScreen (UIItem itm = null, bool first = false)
    {
        RealTimeClock.instance.fartherThanFirstScreen = false;
        TransitTo(delegate() {
            if (first)
                FirstStart();

            ready = true;
            UI.caller.Call("hideEverything");
            if (GameMaster.ingame)
                GameMaster.EndSession();
            AudioController.PlayMusic("gameplay1", 1, 0, 0);
            UI.GetPage("sc_titleScreen").Show();
            Master.caller.Call("Transition");
            AudioController.SetCategoryVolume("BGM", 1);

            if ((int)SaveObject.Get<KongStats>().nP > 0 || (int)SaveObject.Get<KongStats>().nSP > 0)
            {
                UIControl.canControl = false;
                PuppetMaster.WaitToDo(() => {
                    UIControl.canControl = true;
                    if ((int)SaveObject.Get<KongStats>().nP <= 0)
                    {
                        BeginPinataBought(true);
                    }
                    else
                    {
                        BeginPinataBought(false);
                    }
                }, 10);
            }

            if (Stub.lowMemory)
            {
                UI.GetPage("pop_lowMemoryDevice").Show();
            }
        });

    }

    void FirstStart()
    {
        StartMissions();
        UI.PreloadPage("sc_achievements");
        StartDoubleCashVerify();
        StartLanguage();
        SetPushNotificationsOnStart();
        Master.caller.Listen("updateUpgradeChest", ShowChestKeyStats);
        KongregateGameObject.instance.InitiatePurchasing();
        if (UI.Get("sc_debrief2", false) != null)
        {
            DestroyImmediate(UI.Get("sc_debrief2", true).gameObject);
        }
        if (UI.Get("sc_debrief", false) != null)
        {
            DestroyImmediate(UI.Get("sc_debrief", true).gameObject);
        }
    }

    public void UpdateShop (UIItem itm = null)
    {
        Master.caller.Call("shopUpdated");
    }

    /// <summary>
    /// DO NOT USE SHOPITEMEXTENSION STUFF
    /// </summary>
    public static ShopItemExtension shopItemExtension 
    {
        get
        {
            return _shopItemExtension != null ? _shopItemExtension 
                : _shopItemExtension = UI.GetPage("sc_shop").GetComponentInChildren<ShopItemExtension>();
        }
    }

    public void PlayGame(UIItem itm = null)
    {
        AudioController.StopMusic();
        TransitTo(GameMaster.BeginSession);
    }

    public void CanPauseFalse(UIItem itm = null )
    {
        canPause = false;
    }

    public void CanPauseTrue (UIItem itm = null)
    {
        canPause = true;
    }

    public void CallPause(UIItem itm)
    {
        if (!canPause)
            return;
        GameMaster.Pause();
    }

    public void ResumeGame(UIItem itm)
    {
        GameMaster.Resume();
    }

    public void TogglePause(UIItem itm)
    {
        if (UI.GetPage("sc_settings").isShown)
        {
            return;
        }

        if (GameMaster.paused) GameMaster.Resume();
        else GameMaster.Pause();
    }
    
    public void RestartGameInDebrief(UIItem itm)
    {
        if( Debrief.inst.InDebrief )
            Debrief.inst.FinishDebrief();
        else
            RestartGame(itm);
    }

    public void RestartGame (UIItem itm)
    {
        TransitTo(GameMaster.Restart);
    }

    public void RestartGame2 (UIItem itm)
    {
        resetMe = true;
        TransitTo(GameMaster.Restart);
    }

    public void EndGame(UIItem itm = null)
    {
        GameMaster.EndSession();
    }

    public void GotoShopFromPause(UIItem itm)
    {
        resetMe = true;
        AudioController.StopMusic();
        TransitTo(GotoShopFromGameplayT);
    }

    public void GotoShopFromGameplay (UIItem itm)
    {
        if (!inst.firstOpponentTuto)
        {
            TransitTo(GotoShopFromGameplayT);
        }
        else
        {
            TransitTo(GotoShopFromGameplayTuto);
        }
    }

    void GotoShopFromGameplayTuto()
    {
        AudioController.PlayMusic("shop", 1, 0, 0);
        GotoShopFromGameplayT();
        UI.PointTo("tabOpponent", pointer);
        UIButton.DisableAllBut("tabOpponent", "bt_yesQuit", "bt_noQuit");
    }

    void GotoShopFromGameplayT()
    {
        AudioController.PlayMusic("shop", 1, 0, 0);
        EndGame(null);
        UI.GetPage("sc_mainBG").Show();
        UI.GetPage("sc_shop").Show(true);
    }

    public void SelectMe(UIItem itm)
    {
    }

    public void UnSelectMe(UIItem itm)
    {
    }

    internal void ShowDebrief()
    {
        if (SaveObject.Get<Progress>().ngp>0)
        {
            UI.GetPage("sc_debrief2").Show();
        }
        else
        {
            UI.GetPage("sc_debrief").Show();
        }
    }

    public void OnShowDebrief (UIItem itm)
    {
        Debrief.inst.OnShowDebrief();
        UI.Get("bt_fastForward", true).gameObject.SetActive(false);
        PuppetMaster.WaitToDo(() => UI.Get("bt_fastForward", true).gameObject.SetActive(true), 30);
    }

    public void ShowShopMain(UIItem itm)
    {
        UI.GetPage("mainShop").Show();
    }

    public void ShowShopMainInstant(UIItem itm)
    {
        UI.GetPage("mainShop").Show(true);
    }

    public void ShowShopEnemies(UIItem itm)
    {
        UI.GetPage("enemyShop").Show();
    }

    public void OnShowShop (UIItem itm)
    {
        shopShown = true;
        UpdateConsumableDisplay();
        UpdateShop();
        ShowChestKeyStats();
        Loto.BeginTwiceMoneyForRealReal();
        RealTimeClock.instance.UpdateTimeInside();
        UpdateRecipeNumber();
        UpdateRecipeButton();
        AudioController.SetCategoryVolume("BGM", 1);
        CheckForPopupsAndFingers();
        if (SaveObject.Get<Progress>().justFinishedRift)
        {
            SaveObject.Get<Progress>().justFinishedRift = false;
            JustFinishedRiftFeedback();
        }
        if (willShowPinataThanks)
            PuppetMaster.WaitToDo(ShowPinataThanks, 50);
    }

    void JustFinishedRiftFeedback()
    {
        if (!SaveObject.Get<Progress>().shownRiftReset)
        {
            SaveObject.Get<Progress>().shownRiftReset = true;
            theNextAction = JustFinishedRiftFeedback2;
            PuppetMaster.WaitToDo(() => UI.GetPage("pop_ResetOver").Show(), 30);
        }
        else
        {
            JustFinishedRiftFeedback2();
        }
    }

    void JustFinishedRiftFeedback2()
    {
        PuppetMaster.WaitToDo(() =>
        {
            Master.caller.Call("ResetOnNewRift2");
            Master.caller.Call("ResetOnNewRift");
            Master.caller.Call("shopUpdated");
            SaveObject.progressCloud = RealProgress();
            SaveObject.Save();
        }, 30);
    }

    public void CheckForPopupsAndFingers()
    {
        PuppetMaster.WaitToDo(() => {
            if (SaveObject.Get<Progress>().ngp <= 0)
            {
                if ((int)SaveObject.Get<Progress>().rift > 1 && !SaveObject.Get<Progress>().recipesUnlocked)
                {
                    theNextAction = CheckForPopupsAndFingers;
                    UI.GetPage("pop_restoredRecipeBook").Show();
                    SaveObject.Get<Progress>().recipesUnlocked = true;
                }
                else if ((int)SaveObject.Get<Progress>().rift > 2 && !SaveObject.Get<Progress>().glitchUnlocked)
                {
                    UI.GetPage("pop_glitchShopUnlocked").Show();
                    SaveObject.Get<Progress>().glitchUnlocked = true;
                    theNextAction = CheckForPopupsAndFingers;
                }
                else if ((int)SaveObject.Get<Progress>().rift > 5 && !SaveObject.Get<Progress>().timeTravelUnlocked)
                {
                    UI.GetPage("pop_timeTravelUnlocked").Show();
                    SaveObject.Get<Progress>().timeTravelUnlocked = true;
                    theNextAction = CheckForPopupsAndFingers;
                }
            }
            PuppetMaster.WaitToDo(() =>
            {
                UI.Get("pointerRecipeSection", true).gameObject.SetActive(
                    (int)SaveObject.Get<Progress>().rift > 1 && !SaveObject.Get<Progress>().recipesSeen
                    && !(SaveObject.Get<Progress>().ngp > 0)
                    );
                UI.Get("pointerGlitchShop", true).gameObject.SetActive(
                        (int)SaveObject.Get<Progress>().rift > 2 && !SaveObject.Get<Progress>().glitchSeen && !(SaveObject.Get<Progress>().ngp > 0)
                        );
                UI.Get("pointerNewGamePlus", true).gameObject.SetActive(
                    (int)SaveObject.Get<Progress>().rift > 5 && !SaveObject.Get<Progress>().timeTravelSeen && !(SaveObject.Get<Progress>().ngp > 0)
                    );
            }, 2);
        }, 1, "hermesismymaster");
    }

    public void CheckIfAnythingElse (UIItem itm)
    {
        if (theNextAction != null)
        {
            var nxt = theNextAction;
            theNextAction = null;
            nxt();
        }
    }

    void UpdateRecipeButton()
    {
        if ((SaveObject.Get<Progress>().reachedBag && (int)SaveObject.Get<Progress>().rift > 1) || SaveObject.Get<Progress>().ngp > 0 || SaveObject.Get<Progress>().recipesSeen)
        {
            UI.Get("recipeSectionLocked", true).gameObject.SetActive(false);
            UI.Get("recipeSection", true).gameObject.SetActive(true);
        }
        else
        {
            UI.Get("recipeSectionLocked", true).gameObject.SetActive(true);
            UI.Get("recipeSection", true).gameObject.SetActive(false);
        }


        if ((SaveObject.Get<Progress>().reachedBag && (int)SaveObject.Get<Progress>().rift > 2) || SaveObject.Get<Progress>().ngp>0 || SaveObject.Get<Progress>().glitchSeen)
        {
            UI.Get("gotoGlitchShopLocked", true).gameObject.SetActive(false);
            UI.Get("gotoGlitchShop", true).gameObject.SetActive(true);
        }
        else
        {
            UI.Get("gotoGlitchShopLocked", true).gameObject.SetActive(true);
            UI.Get("gotoGlitchShop", true).gameObject.SetActive(false);
        }


        if ((SaveObject.Get<Progress>().reachedBag && (int)SaveObject.Get<Progress>().rift > 5) || SaveObject.Get<Progress>().ngp > 0 || SaveObject.Get<Progress>().timeTravelSeen)
        {
            UI.Get("gotoNewGamePlusLocked", true).gameObject.SetActive(false);
            UI.Get("gotoNewGamePlus", true).gameObject.SetActive(true);
        }
        else
        {
            UI.Get("gotoNewGamePlusLocked", true).gameObject.SetActive(true);
            UI.Get("gotoNewGamePlus", true).gameObject.SetActive(false);
        }
    }

    public void UpdatePopTarts ()
    {
        PuppetMaster.WaitToDo(() => {
            if ((int)SaveObject.Get<Progress>().popTarts > 0)
            {
                PopTartFlashMoney(true);
                UI.GetPage("poptartNotif").Show();
                UI.GetPage("poptartNotif2").Show();
            }
            else
            {
                PuppetMaster.CancelWaitToDo("flashPoptarts");
                PopTartFlashMoney(false);
                UI.GetPage("poptartNotif").Hide();
                UI.GetPage("poptartNotif2").Hide();
            }
            UI.Get<tk2dTextMesh>("poptarts").text = UI.spacify((int)SaveObject.Get<Progress>().popTarts);
        }, 2, "overrideBecuzItsHard");
    }

    void PopTartFlashMoney (bool goon = true)
    {
        UI.Get("poptarts", true).transform.parent.gameObject.SetActive(false);
        UI.Get("money", true).transform.parent.gameObject.SetActive(true);
        if (goon)
            PuppetMaster.WaitToDo(() => PopTartFlashPopTart(true), 60, "flashPoptarts");
    }
    void PopTartFlashPopTart(bool goon = true)
    {
        UI.Get("poptarts", true).transform.parent.gameObject.SetActive(true);
        UI.Get("money", true).transform.parent.gameObject.SetActive(false);
        if (goon)
            PuppetMaster.WaitToDo(() => PopTartFlashMoney(true), 60, "flashPoptarts");
    }

    public void showComicStripBegin2(UIItem itm)
    {
        AudioController.Play("BB3_SFX_Comic_Page_Flip");
        UI.GetPage("comicStrip_begin2").Show();
    }

    public void showComicStripBegin3(UIItem itm)
    {
        AudioController.Play("BB3_SFX_Comic_Page_Flip");
        UI.GetPage("comicStrip_begin3").Show();
    }

    public void showComicStripEnd2(UIItem itm)
    {
        AudioController.Play("BB3_SFX_Comic_Page_Flip");
        UI.GetPage("comicStrip_end2").Show();
    }

    public void endComicEnd(UIItem itm)
    {
        RestartGame(itm);
    }

    public void OnHideShop (UIItem itm)
    {
        shopShown = false;
    }

    public void CallNewChar(UIItem itm)
    {
        GameHelper.instance.CallNewChar();
    }

    public void ShowTabConsumables(UIItem itm)
    {
        UI.GetPage("consumableShop").Show();
    }

    public void HideMe2 (UIItem itm)
    {
    }
    public void HideMe(UIItem itm)
    {
        if (itm == null) return;
        if (Loto.pinataShown)
        {
            if (itm.GetComponentInParent<UIPage>() == null || itm.GetComponentInParent<UIPage>().name != "pop_minimizeMe")
                return;
        }
        itm.GetComponentInParent<UIPage>().Hide();
    }

    public void Flash ()
    {
        UI.GetPage("WhiteFlash").Show(false, true);
    }

    public void ShowAd(UIItem itm = null)
    {
        UI.HideGroup("hud");
        KongregateGameObject.instance.ShowAd(0);
    }

    public void JustShowAd(UIItem itm = null)
    {
        KongregateGameObject.instance.ShowAd(3);
        UI.GetPage("pop_secondChance").Hide();
        PuppetMaster.WaitToDo(NoAdAvailable, 60, "noAdLa");
    }

    public void ShowAdTest (UIItem itm = null)
    {
        afterAdCallback0 = delegate ()
        {
            ShowPinata2(null);
        };
        inst.afterAdUnavailable = delegate () {
            inst.NoPinata(null);
        };
        afterAdCallbackFailed0 = () => { AdFailed(); };
        ShowAd();
        loto.finishPinataCallback = delegate ()
        {
            GotoTitleScreen();
        };
    }

    public void AdFailed()
    {
        UI.GetPage("FocusLost").Hide();
        if (!KongregateGameObject.adsAvailable)
        {
            PuppetMaster.WaitToDo(NoAdAvailable, 3);
        }
        else
        {
            PuppetMaster.WaitToDo(delegate () {
                UI.GetPage("pop_secondChance").Show(false, true);
            }, 3);
        }
    }

    public void NoAdAvailable()
    {
        UI.GetPage("pop_secondChance").Hide();
        UI.GetPage("pop_noAdavailable").Show();
    }

    public void ShowPinataAfter(UIItem itm = null)
    {
        ShowPinata(itm);
        HideMe(itm);
    }

    public void BeginPinataBought (bool isSuper)
    {
        PinataPage.isSuper = isSuper || (bool)SaveObject.Get<KongStats>().sp;
        UI.Get<PinataPage>("pop_getPinata").ShowPinataDirect();
    }

    public void BeginPinata(UIItem itm)
    {
        loto.BeginPinata(false);
        UI.Get<Localize>("pinataContinue").SetTerm("click to continue mobile");
    }

    public void BeginSuperPinata (UIItem itm)
    {
        loto.BeginPinata(true);
    }

    public void HitPinata (UIItem itm)
    {
        loto.HitPinata();
    }

    public void PressFinishPinataButton (UIItem itm)
    {
        loto.FinishFinishPinata();
        UI.Get<PinataPage>("pop_getPinata").FinishedPinata();
    }

    internal void ChestMax()
    {
        UI.Get("fullClip", true).gameObject.SetActive(true);
    }

    public void GetChestMoney(UIItem itm)
    {
        Master.caller.Call("openChests");
        UI.GetPage("pop_getChest").Hide();
        UI.GetPage("pop_secondChance").Hide();
    }

    public void GetChestMoney2 (UIItem itm)
    {
        SaveObject.Get<Times>().lastChestUpdate = SaveObject.Get<Times>().now;
        if (SaveObject.Get<Progress>().goldsInChest >= RealTimeClock.chestMax)
            SaveObject.Get<Progress>().goldsInChest = RealTimeClock.chestMax;
        int multi = 1;
        if (doubleChest)
        {
            multi *= 2;
            doubleChest = false;
        }
        if (SaveObject.Get<KongStats>().bc)
            multi *= 2;
        long val = Mathf.RoundToInt((long)SaveObject.Get<Progress>().goldsInChest) * multi;
        SaveObject.Get<Progress>().golds += val;
        SaveObject.Get<KongStats>().earn2 += val;
        SaveObject.Get<KongStats>().earn += val;
        CheckEarn();
        SaveObject.Get<Progress>().goldsInChest = 0;
        RealTimeClock.resetChest();
        UpdateChestMoney();
        UI.Get("fullClip", true).gameObject.SetActive(false);
        Master.caller.Call("shopUpdated");
        Master.caller.Call("ResetChests");

        if (onUpgradeChest) UpgradeChest2();

        SaveObject.progressCloud = RealProgress();
        SaveObject.Save();
    }

    public static void CheckEarn()
    {
        if (SaveObject.Get<KongStats>().earn2 > 9000000000000000000)
        {
            SaveObject.Get<KongStats>().earn2 -= 9000000000000000000;
            SaveObject.Get<KongStats>().earn3 ++;
        }
    }

    public void UpdateChestMoney ()
    {
        Master.caller.Call("UpdateChestMoney");
    }

    public void ShowChest(UIItem itm)
    {
        if ((int)SaveObject.Get<Progress>().chestLevel <= 1)
        {
            if (ChestCanBeUpgraded())
            {
                UI.GetPage("pop_chestUnlockFirst").Show();
            }
            else
            {
                UI.GetPage("pop_chestNeedMoreKeys").Show();
            }
        }
        else
            UI.GetPage("sc_chest").Show();
    }

    public void UnlockFirstChest(UIItem itm)
    {
        UpgradeChest(itm);
        SaveObject.progressCloud = RealProgress();
        SaveObject.Save();
        HideMe(itm);
    }

    public void ShowAchievements(UIItem itm)
    {
        UI.GetPage("sc_achievements").Show();
    }



    public void ShowTabOpponents(UIItem itm)
    {
        UI.GetPage("opponentShop").Show();
        if (inst.firstOpponentTuto)
        {
            UI.PointTo(GameObject.Find("Slot2").transform.FindChild("inside").gameObject, pointer);
            UIButton.DisableAllBut("OpponentUnknown1", "bt_yesQuit", "bt_noQuit");
        }
    }

    public void RestartGameFromPause(UIItem itm)
    {
        resetMe = true;
        RestartGame(itm);
    }

    public void ResetGame(UIItem itm)
    {
        HideMe(itm);
        UI.GetPage("sc_settings").Hide();
        if (GameMaster.ingame)
            GameMaster.EndSession();
        GotoTitleScreen();
        KongStats k = SaveObject.Get<KongStats>();
        bool pin = (bool)k.bg, na = (bool)k.na, sp = (bool)k.sp;
        long ea = k.earn2;
        SaveObject.NewGame();
        GooglePlayCloudSave.Instance.SaveToCloud(SaveObject.saveName, true);
        MissionMaster2.StartWithLoadedLists(SaveObject.Get<MissionSave>().activeMissions, SaveObject.Get<MissionSave>().finishedIds, SaveObject.Get<MissionSave>().unlocks, true);
        k = SaveObject.Get<KongStats>();
        k.bg = pin; k.na = na; k.sp = sp; k.earn2 = ea;

        if (UI.Get("sc_debrief2", false) != null)
        {
            Destroy(UI.Get("sc_debrief2", true).gameObject);
            PuppetMaster.WaitToDo(() => UI.PreloadPage("sc_debrief"), 5);
        }
        if (UI.Get("sc_missionsInDebrief", false) != null)
        {
            Destroy(UI.Get("sc_missionsInDebrief", true).gameObject);
            PuppetMaster.WaitToDo(() => UI.PreloadPage("sc_missionsInDebrief1"), 5);
        }
        if (UI.Get("sc_pause", false) != null)
        {
            Destroy(UI.Get("sc_pause", true).gameObject);
            PuppetMaster.WaitToDo(() => UI.PreloadPage("sc_pause1"), 5);
        }
        SaveObject.progressCloud = RealProgress();
        SaveObject.Save();
    }

    internal void ShowTutoPopupStomp(UIItem itm = null)
    {
        UI.GetPage("pop_tutoStomp").Show();
        MainChar.instance.stompPoints = 100;
        SaveObject.Get<Progress>().firstLaunch = false;
        UI.ShowGroup("hud");
    }

    public void BeginStompListenForPopup (UIItem itm)
    {
        Inputs.RegisterControl(InputPhase.Update, ControllerButton.Mouse0, 1, ClosePopupAndStomp, 15, 10);
    }

    void ClosePopupAndStomp()
    {
        Inputs.UnRegisterControl(InputPhase.Update, ControllerButton.Mouse0, 1, ClosePopupAndStomp);
        UI.GetPage("pop_tutoStomp").Hide();
        UI.ShowGroup("pauseHud");
        Master.caller.Call("showMissionIcons");
        if (!MainChar.instance.stomping)
        {
            MainChar.instance.stompPoints = 100;
            MainChar.instance.TryToStompOnInput();
            MainChar.instance.SlowMoInstant(.2f, 10, .2f);
        }
    }

    public void OnPressKong(UIItem itm)
    {
        KongregateAPI.GetAPI().Mobile.OpenKongregateWindow();
    }

    public void ShowHiScores(UIItem itm)
    {
        KongregateAPI.GetAPI().Mobile.OpenKongregateWindow("high_scores");
        }

    public void OnShowChest(UIItem itm)
    {
        RealTimeClock.Initialize();
        RealTimeClock.seeingChest = true;
        RealTimeClock.instance.UpdateTimeInside();
        UI.Get<tk2dTextMesh>("NumToUpgrade").text = GetNumKeysTargetToShow().ToString();
    }

    public void OnHideChest(UIItem itm)
    {
        RealTimeClock.seeingChest = false;
    }

    public void GetChestMoneyPop(UIItem itm)
    {
        if ((bool)SaveObject.Get<KongStats>().na)
        {
            doubleChest = true;
            GetChestMoney(null);
        }
        else if (!KongregateGameObject.instance.CheckIfVideoAvailable())
        {
            GetChestMoney(null);
        }
        else
        {
            UI.GetPage("pop_getChest").Show();
        }
    }

    public void ChestTwiceAd(UIItem itm)
    {
        afterAdCallback0 = GetChestMoneyDoubleOnAd;
        afterAdCallbackFailed0 = () => { AdFailed(); };
        afterAdUnavailable = () => { GetChestMoney(null); };
        ShowAd();
    }

    public void GetChestMoneyDoubleOnAd()
    {
        GetChestMoneyDouble(null);
        string eventName = "ad_end";
        var dict = new Dictionary<string, object>();
        dict.Add("reward", "Double chest money");
        dict.Add("ad_type", "Rewarded Video");
        dict.Add("context_of_offer", "Double chest offer");
        KongregateGameObject.AddEvent(eventName, dict);
    }

    public void OnShowHub(UIItem itm)
    {
        UI.Get("showChestPoster", true).gameObject.SetActive(true);
        UI.Get("noChestPoster", true).gameObject.SetActive(false);
        UI.Get("showRecipePoster", true).gameObject.SetActive((bool)SaveObject.Get<Progress>().reachedBag);
        UI.Get("noRecipePoster", true).gameObject.SetActive(!(bool)SaveObject.Get<Progress>().reachedBag);
        
        UpdateRecipeNumber();
    }

    public void GetChestMoneyDouble(UIItem itm)
    {
        doubleChest = true;
        SaveObject.Get<Times>().adTime = Mathf.Max(SaveObject.Get<Times>().adTime, Random.Range(80f, 160f));
        GetChestMoney(itm);
    }

    public void ShowConsumableBuy(UIItem itm)
    {
        UI.GetPage("pop_consumableBuy").Show();
    }

    public void TogglePortal(UIItem itm)
    {
        if (OnCooldown) return;
        else OnCooldown = true;
        GameMaster.allPlaysPuppet.WaitToDo(() => OnCooldown = false, 50, updatePhase: UpdatePhase.LateUpdate);
        SaveObject.Get<Progress>().portalOpen = !SaveObject.Get<Progress>().portalOpen;
        
        if (SaveObject.Get<Progress>().portalOpen) GameHelper.instance.OpenPortal();
        else GameHelper.instance.ClosePortal();
        
    }

    public void AddCash(UIItem itm)
    {
        SaveObject.Get<Progress>().golds += 1000 + (long)SaveObject.Get<Progress>().golds / 10;
        SaveObject.Refresh();
    }

    /// <summary>
    /// Trial pinata start
    /// </summary>
    public void ShowPinataAskTest(UIItem itm = null)
    {
        UI.GetPage("sc_settings").Hide();
        GameMaster.playerStats.specialEvents.Add(SpecialEvent.Ad);
        MainChar.instance.SpawnPinataFairy();
    }

    public void ShowPinataAsk(UIItem itm = null)
    {
        if ((bool)SaveObject.Get<KongStats>().na)
        {
            inst.loto.finishPinataCallback =
                () => { PuppetMaster.WaitToDo(Debrief.inst.DecideNextDebriefScreen, 10); };
            inst.BeginPinataBought(false);
        }
        else
        {
            PinataPage.isSuper = (bool)SaveObject.Get<KongStats>().sp;
            UI.GetPage("pop_getPinata").Show();
        }
    }

    public void ShowPinata(UIItem itm)
    {
        UIControl.canControl = false;
        PuppetMaster.WaitToDo(() => { UIControl.canControl = true; }, 15);
        Debrief.inst.ShowAdFromGummy();
    }

    public void NegativeSecondChance (UIItem itm)
    {
        HideMe(itm);
        UI.GetPage("pop_getPinata").Hide();
        UI.GetPage("pop_secondChance").Hide();
        afterAdUnavailable();
    }

    public void NoPinata(UIItem itm)
    {
        if (GameMaster.ingame)
        {
            UIControl.canControl = false;
            PuppetMaster.WaitToDo(() => { UIControl.canControl = true; }, 15);
            HideMe(itm);
            UI.GetPage("pop_getPinata").Hide();
            UI.GetPage("pop_secondChance").Hide();
            PuppetMaster.WaitToDo(() => Debrief.inst.DecideNextDebriefScreen(), 45, "nextDebriefOnPinata");
        }
        else
        {
            HideMe(itm);
            UI.GetPage("sc_timedPinatas").Hide();
        }
    }

    public void ContinueToAfterAd(UIItem itm)
    {
        afterAdCallback();
    }

    public void ShowAdIntro (UIItem itm = null)
    {
        inst.loto.finishPinataCallback = Debrief.inst.DecideNextDebriefScreen;
        ShowPinata2(null, true);
    }

    public void ShowPinata2(UIItem itm = null, bool forIntro = false)
    {
        UI.GetPage("pop_secondChance").Hide();
        UI.Get<PinataPage>("pop_getPinata").continueAfterAd();

        if (!forIntro)
        {
            string eventName = "ad_end";
            var dict = new Dictionary<string, object>();
            dict.Add("reward", "Pinata cards");
            dict.Add("ad_type", "Rewarded Video");
            dict.Add("context_of_offer", "Pinata offer");
            KongregateGameObject.AddEvent(eventName, dict);
        }
    }

    public void OnShowCantBuy (UIItem itm)
    {
        UI.GetPage("sc_BuyWithMoney").Hide();
    }

    public void OnHideCantBuy (UIItem itm)
    {

    }

    public void buyFajita (UIItem itm)
    {
    }

    public void BuyChili (UIItem itm)
    {
    }

    public void BuyPaparazzi (UIItem itm)
    {
    }

    public void ChangeLanguage (UIItem itm)
    {
        var name = itm.name;
        string question = "Language";
        name = name.Substring(name.IndexOf(question) + question.Length);
        SaveObject.Get<Settings>().language = System.Array.IndexOf(languages, name);
        if (SaveObject.Get<Settings>().language < 0)
        {
            SaveObject.Get<Settings>().language = 0;
        }
        SetLanguage();
    }

    void SetLanguage ()
    {
        var name = languages[SaveObject.Get<Settings>().language];
        LocalizationManager.CurrentLanguage = name;
    }

    public void DecideNextDebriefScreen(UIItem itm = null)
    {
        if (blockNextDebrief)
        {
            blockNextDebrief = false;
            return;
        }
        if (GameMaster.ingame)
            Debrief.inst.DecideNextDebriefScreen();
    }

    public void FinishGameClose(UIItem itm)
    {
        DecideNextDebriefScreen(null);
    }

    internal void SpawnKey(Vector3 pos)
    {
        if ((int)SaveObject.Get<Progress>().chestLevel >= ShopStats.keysForChest.Length - 1)
        {
            SaveObject.progressCloud = RealProgress();
            SaveObject.Save();
            return;
        }

        UIControl.canControl = false;

        if ((int)SaveObject.Get<Progress>().chestLevel == 0)
        {
            OnSpawnKeyFinished();
        }
        else
        {
            UIButton.specialPermissions.Remove("buyButton");
            UIButton.specialPermissions.Add("buyButton");
            Puppet.instantiate("KeyForChest", pos + new Vector3(0, 0, -400));
            PuppetMaster.WaitToDo(OnSpawnKeyFinished, 60);
        }
    }

    public void OnSpawnKeyFinished()
    {
        UIButton.specialPermissions.Remove("buyButton");
        ShowChestKeyStats();
        UIControl.canControl = true;
        if (ChestCanBeUpgraded())
        {
            UpgradeChest2();
            RealTimeClock.instance.UpdateTimeInside();
        }
        if (ChestCanBeUpgraded())
        {
            UI.GetPage("pop_chestUnlockFirst").Show();
        }
        SaveObject.progressCloud = RealProgress();
        SaveObject.Save();
    }

    void ShowChestKeyStats()
    {
        if ((int)SaveObject.Get<Progress>().chestLevel < ShopStats.keysForChest.Length - 1)
        {
            UI.Get<tk2dTextMesh>("KeyText1").text = GetNumKeysToShow().ToString() + " / " + GetNumKeysTargetToShow().ToString();
            if (UI.Get("KeyText2", true))
                UI.Get<tk2dTextMesh>("KeyText2").text = GetNumKeysToShow().ToString() + " / " + GetNumKeysTargetToShow().ToString();
        }
        else UI.Get<tk2dTextMesh>("KeyText1").text = "max";
    }

    public bool ChestCanBeUpgraded()
    {
        return (int)SaveObject.Get<Progress>().chestLevel < ShopStats.keysForChest.Length - 1 && SaveObject.Get<Progress>().numKeys >= ShopStats.keysForChest[(int)SaveObject.Get<Progress>().chestLevel + 1];
    }

    int GetNumKeysToShow()
    {
        return SaveObject.Get<Progress>().numKeys - ShopStats.keysForChest[(int)SaveObject.Get<Progress>().chestLevel];
    }

    int GetNumKeysTargetToShow()
    {
        if ((int)SaveObject.Get<Progress>().chestLevel >= ShopStats.keysForChest.Length - 1) return 0;
        return ShopStats.keysForChest[(int)SaveObject.Get<Progress>().chestLevel + 1] - ShopStats.keysForChest[(int)SaveObject.Get<Progress>().chestLevel];
    }

    public void GetXPinatas(int numPinatas, int numSuperPinatas)
    {
        inst.blockNextDebrief = true;
        SaveObject.Get<KongStats>().nP = Mathf.Max(numPinatas, (int)SaveObject.Get<KongStats>().nP + numPinatas);
        SaveObject.Get<KongStats>().nSP = Mathf.Max(numSuperPinatas, (int)SaveObject.Get<KongStats>().nSP + numSuperPinatas);
        if (GameMaster.playerStats == null || GameMaster.playerStats.specialEvents.Count == 0)
        {
            SaveObject.progressCloud = RealProgress();
            PuppetMaster.WaitToDo(SaveObject.Save, 2);
        }
        if (!Loto.pinataShown && ready)
        {
            if (numPinatas <= 0)
            {
                if (numSuperPinatas > 0)
                {
                    BeginPinataBought(true);
                }
            }
            else
            {
                BeginPinataBought(false);
            }
        }
        Master.caller.Call("updateNewPurchase");
    }

    public void UpgradeChest(UIItem itm)
    {
        UpgradeChest2();
    }

    public void UpgradeChest2(UIItem itm = null)
    {

        SaveObject.Get<Progress>().chestLevel++;
        MissionMaster2.Unlock("ChestLvl" + ((int)SaveObject.Get<Progress>().chestLevel - 1));
        onUpgradeChest = false;
        Master.caller.Call("updateUpgradeChest");
        if ((int)SaveObject.Get<Progress>().chestLevel == 2)
        {
            UI.GetPage("pop_pinataTimeUnlocked").Show();
        }
        else
        {
            UI.GetPage("pop_pinataUpgraded").Show();
        }
    }

    internal static void EnterFlashSale()
    {
        FlashSale.DecideForADiscount();
    }

    static void DecideForADiscount()
    {
    }

    internal static void FinishSale()
    {
        FlashSale.FinishSale();
    }

    public void ShowMoneySection1(UIItem itm)
    {
        UI.GetPage("sc_BuyWithMoneySection1").Show();
    }

    public void ShowMoneySection2(UIItem itm)
    {
        UI.GetPage("sc_BuyWithMoneySection2").Show();
    }

    public void ShowMoneySection2Instant(UIItem itm)
    {
        UI.GetPage("sc_BuyWithMoneySection2").Show(true);
    }

    public void ShowBuyWithMoney(UIItem itm)
    {
        UI.GetPage("sc_BuyWithMoney").Show();
    }

    public void ShowMoneySection3(UIItem itm)
    {
        UI.GetPage("sc_BuyWithMoneySection3").Show();
    }

    public void GotoFlash (UIItem itm)
    {
        AudioController.SetCategoryVolume("BGM", 1f/2f);
        TransitTo (delegate() {
            GotoShopFromGameplayT();
            UI.GetPage("sc_BuyWithMoney").Show();
        });
    }

    public void ShowSettings(UIItem itm)
    {
        UI.GetPage("sc_settings").Show();
    }

    public void OnSFXSliderUpdated (UISlider slider)
    {
        SaveObject.Get<Settings>().SFXVol = slider.percent;
        AudioController.SetCategoryVolume("SFXMaster", SaveObject.Get<Settings>().SFXVol);
    }

    public void OnBGMSliderUpdated(UISlider slider)
    {
        SaveObject.Get<Settings>().BGMVol = slider.percent;
        AudioController.SetCategoryVolume("BGMMaster", SaveObject.Get<Settings>().BGMVol);
    }

    public void OnShowSettings (UIItem itm)
    {
        UI.Get<UISlider>("SFXSlider").percent = SaveObject.Get<Settings>().SFXVol;
        UI.Get<UISlider>("BGMSlider").percent = SaveObject.Get<Settings>().BGMVol;
        try
        {
            UI.Get<UIButton>("btChangeLanguage" + languages[SaveObject.Get<Settings>().language]).Select(true);
        }
        catch
        {
            StartLanguage(true);
            UI.Get<UIButton>("btChangeLanguage" + languages[SaveObject.Get<Settings>().language]).Select(true);
        }

        IsRestorePurchasesButtonRequired();
    }

    public void ResetGameMaybePopup(UIItem itm)
    {
        UI.GetPage("sc_reallyReset").Show();
    }

    public void CreditPopup (UIItem itm)
    {
        UI.GetPage("sc_credits").Show();
    }

    public void pinataPack4 (UIItem itm)
    {
        GetXPinatas(0, 10);
    }

    public void pinataPack3 (UIItem itm)
    {
        GetXPinatas(0, 5);
    }

    public void pinataPack2(UIItem itm)
    {
        GetXPinatas(0, 3);
    }

    public void pinataPack1 (UIItem itm)
    {
        GetXPinatas(1, 0);
    }

    public void CardFlip (Component card)
    {
        CardFlip2(card, false);
    }

    public void CardFlip2 (Component card, bool isLarge)
    {
        if (!CardFlipPrevent)
            AudioController.Play("BB3_SFX_Card_Flips");
        var col = card.GetComponent<Collider2D>();
        var t0 = UnityEngine.Random.Range(.1f, .15f);
        var t1 = UnityEngine.Random.Range(.1f, .15f);
        if (col)
            col.enabled = false;
        if (card.transform.parent.rotation.eulerAngles.y < 170)
        {
            card.transform.parent.DORotate(new Vector3(0, 90, 0), t0, RotateMode.FastBeyond360).SetEase(Ease.InQuad).OnComplete (() => { OnCardFlipTransition(card, false);  });
            card.transform.parent.DORotate(new Vector3(0, 180, 0), t1, RotateMode.FastBeyond360).SetEase(Ease.OutQuad).OnComplete(()=> { if (col) col.enabled = true; }).SetDelay(t0);
        }
        else
        {
            card.transform.parent.DORotate(new Vector3(0, 270, 0), t0, RotateMode.FastBeyond360).SetEase(Ease.InQuad).OnComplete(() => { OnCardFlipTransition(card, true); });
            card.transform.parent.DORotate(new Vector3(0, 360, 0), t1, RotateMode.FastBeyond360).SetEase(Ease.OutQuad).OnComplete(()=> { if (col) col.enabled = true; }).SetDelay(t0);
        }
        card.transform.DOLocalMoveY(10 + (isLarge ? 20 : 0), t0).SetEase(Ease.OutQuad);
        card.transform.DOLocalMoveY(0, t1).SetEase(Ease.InQuad).SetDelay(t0);
    }

    void OnCardFlipTransition (Component card, bool straight)
    {
        // parent.rotation.eulerAngles.y < 170 not straight. > 170 straight
        var sz = card.transform.parent.localScale;
        sz.x = Mathf.Abs(sz.x);
        sz.z = Mathf.Abs(sz.z);
        if (!straight)
        {
            sz.x *= -1;
            sz.z *= -1;
        }
        var rot = card.transform.rotation.eulerAngles;
        rot.z = UnityEngine.Random.Range(-2f, 2f);
        card.transform.rotation = Quaternion.Euler (rot);
        card.transform.parent.localScale = sz;

        var wasOn = card.gameObject.activeSelf;
        if (!wasOn)
            card.gameObject.SetActive(true);
        card.SendMessage("FlipTransition", SendMessageOptions.DontRequireReceiver);
        if (!wasOn)
            card.gameObject.SetActive(false);
    }

    public void OnShowShopSection (UIItem section)
    {
        currentSection = section.transform;
        Master.caller.Call("changedShopSection");
    }

    public void OnShowShopSectionImmediate(UIItem section)
    {
        currentSection = section.transform;
        Master.caller.Call("changedShopSectionImmediate");
    }

    public void OnShowShopBuySection(UIItem section)
    {
        currentBuySection = section.transform;
        Master.caller.Call("changedBuyWithMoneySection");
    }

    public void OnShowShopBuySectionImmediate(UIItem section)
    {
        currentBuySection = section.transform;
        Master.caller.Call("changedBuyWithMoneySectionImmediate");
    }

    public void ChangeQuality (UIItem itm)
    {
        SaveObject.Get<Settings>().quality++;
        if (SaveObject.Get<Settings>().quality > 5)
        {
            SaveObject.Get<Settings>().quality = 0;
        }
        itm.GetComponentInChildren<tk2dTextMesh>().text = SaveObject.Get<Settings>().quality.ToString();
    }

    public void ShowMySelectClip(UIItem itm)
    {
        itm.transform.FindChild("selected").GetComponent<Renderer>().enabled = true;
        CardFlipPrevent = true;
        PuppetMaster.WaitToDo(delegate () {
            CardFlipPrevent = false;
        },25,"cardFlipPrevent");
    }

    public void HideMySelectClip(UIItem itm)
    {
        itm.transform.FindChild("selected").GetComponent<Renderer>().enabled = false;
    }

    public static void UpdateConsumableDisplay()
    {
        int inSeconds = Mathf.Max(0, (int)(float)SaveObject.Get<Times>().doubleMoneyTimeLeft)
                + (int)((int)SaveObject.Get<Progress>().willDoubleMoney * CharacterStats.cashDoublerTime * 60);
        if (inSeconds > 0)
        {
            UI.Get<tk2dTextMesh>("doubleMoneyText").text = UI.Timify(inSeconds);
        }
        else
        {
            UI.Get<tk2dTextMesh>("doubleMoneyText").text = "--:--";
        }
        UI.Get<tk2dTextMesh>("tacoText").text = SaveObject.Get<Progress>().paparazziPepper.ToString();
        UI.Get<tk2dTextMesh>("bombText").text = SaveObject.Get<Progress>().chiliBomb.ToString();
        UI.Get<tk2dTextMesh>("rocketText").text = SaveObject.Get<Progress>().fuelFajita.ToString();
    }

    public void GetSecondChestFromChestPage(UIItem itm)
    {
        UI.GetPage("pop_buyChest").Show();
        tk2dTextMesh txt = UI.Get<tk2dTextMesh>("textForChestBuy");
        txt.text = "??";
        var isInSale = SaveObject.Get<Progress>().currentSale == "t05_doublechest";
        if (isInSale)
        {
            if (KongregateGameObject.instance.prices.ContainsKey("t02_doublechest_flash"))
                txt.text = KongregateGameObject.instance.prices["t02_doublechest_flash"].ToString();
        }
        else
        {
            if (KongregateGameObject.instance.prices.ContainsKey("t05_doublechest"))
                txt.text = KongregateGameObject.instance.prices["t05_doublechest"].ToString();
        }
    }

    public void BuySecondChest(UIItem itm)
    {
        var isInSale = SaveObject.Get<Progress>().currentSale == "t05_doublechest";
        KongregateGameObject.instance.BuySomething(isInSale ? "t02_doublechest_flash" : "t05_doublechest");
        HideMe(itm);
    }

    public void ShowPinataTest(UIItem itm)
    {
        HideMe(itm);
        UI.GetPage("sc_pinata").Show();
    }

    public void GotoShopFromHub(UIItem itm)
    {
        UI.GetPage("sc_shop").Show();
    }

    internal static void ResetSelectionInShop()
    {
        UI.GetPage("sc_shop").Show(true);
        UI.Get<UIButton>("tabMainchar").Select(false);
        UI.Get<UIButton>("launch").Select(false);
        UI.GetPage("sc_shop").Hide(true);
    }

    public void AddTime (UIItem itm)
    {
        SaveObject.Get<Times>().addedTime += 4 * 3600;
        SaveObject.Refresh();
    }

    internal void ShowLastBossLifebar()
    {
        UI.Get<DisplayItems>("opponents").ShowLastBoss();
        UI.GetPage("bossHealth").Show();
        UI.GetPage("bossHealth").transform.FindChild("content").localPosition = new Vector3();
    }

    public void BuyInFlashSale (UIItem itm)
    {
        loto.finishPinataCallback = delegate() { DecideNextDebriefScreen(); };
        KongregateGameObject.instance.SetStoreAnalytics("flash_pop", SaveObject.Get<Progress>().currentSale.Contains("_pinatas")
            ? "pinata pack"
            : "permanent premium");
        KongregateGameObject.instance.BuySomething(BuyWithMoneyButton.buyWithMoneyItems[SaveObject.Get<Progress>().currentSale].myBuyFlash);
    }

    public void RestartGameDebrief (UIItem itm)
    {
    }

    public void FastForwardDebrief (UIItem itm)
    {
        Debrief.inst.FinishDebrief();
    }

    public void GotoShopFromGameplayInDebrief (UIItem itm)
    {
        if (Debrief.inst.InDebrief)
            Debrief.inst.FinishDebrief();
        else
            GotoShopFromGameplay(itm);
    }

    public void ShowHiScoresInDebrief (UIItem itm)
    {
        if (Debrief.inst.InDebrief)
            Debrief.inst.FinishDebrief();
        else
            ShowHiScores(itm);
    }

    internal void CheckFlashSale(string p)
    {
        if (SaveObject.Get<Progress>().currentSale == p
            && SaveObject.Get<Progress>().wasInSale)
        {
            Master.caller.Call("NoMoreSale");
            SaveObject.Get<Times>().saleFinish = -10;
            FlashSale.FinishSaleForReal();
        }
    }

    public void PutMeInPinataAnim(UIItem itm)
    {
        UI.GetPage("sc_pinataEntity").Show();
        UI.Get<MovieClip>("sc_pinataEntity").gotoAndPlay("show");
        itm.transform.parent = UI.GetPage("sc_pinataEntity").transform.FindChild("popuptest").FindChild("popup");
        itm.transform.localScale = new Vector3(1, 1, 1);
        itm.transform.localPosition = new Vector3(0, 0, 0);
    }

    public void SpawnFlashSale(UIItem itm)
    {
        EnterFlashSale();
    }

    public void GotoMainScreen (UIItem itm)
    {
        UI.GetPage("sc_hub").transform.localPosition = new Vector3(-2020, 0);
        UI.GetPage("sc_hub").Show();
    }
    
    public void FinishedGameRestart (UIItem itm)
    {
        HideMe(itm);
        SaveObject.Get<Progress>().riftGummyColor1 = Random.Range(5, 14);
        SaveObject.Get<Progress>().riftGummyColor3 = Random.Range(5, 20);
        do
        {
            SaveObject.Get<Progress>().riftGummyColor2 = Random.Range(5, 14);
        } while (SaveObject.Get<Progress>().riftGummyColor1 == SaveObject.Get<Progress>().riftGummyColor2);
        PuppetMaster.WaitToDo(() => RestartGame(itm), 60);
    }

    internal void ShowFocusLost()
    {
        UI.GetPage("FocusLost").Show();
    }

    internal void HideFocusLost()
    {
        UI.GetPage("FocusLost").Hide();
    }

    public void ShowClickMe (UIItem itm)
    {
        UIControl.canControl = false;
    }

    public void HideClickMe (UIItem itm)
    {
        PuppetMaster.WaitToDo(() => { UIControl.canControl = true; }, 3);
    }

    public void FullScreen (UIItem itm)
    {
        Screen.fullScreen = !Screen.fullScreen;
    }

    internal void ShowUnlockPopup()
    {
        UI.Get("pop_forDebrief", true).transform.parent.parent.gameObject.SetActive(true);
        MovieClip clp = UI.Get("pop_forDebrief", true).transform.parent.parent.GetComponent<MovieClip>();
        clp.clip.stop();
        clp.clip.play();
        clp.gameObject.SetActive(false);
        PuppetMaster.WaitToDo(clp.clip.stop, 1);
        PuppetMaster.WaitToDo(clp.clip.stop, 2);
        PuppetMaster.WaitToDo(() =>
        {
            clp.gameObject.SetActive(true);
            clp.Play();
            clp.clip.OnUpdate(.4f);
            UI.GetPage("card_glow").Show();
        }, 40, updatePhase:UpdatePhase.LateUpdate);
    }

    public void ClickParent (UIItem itm)
    {
        itm.GetComponentInParent<UIReactionShowLauncha>().OnClick();
        itm.GetComponent<UIButton>().available = false;
        PuppetMaster.WaitToDo(() => { itm.GetComponent<UIButton>().available = true;}, 120);
    }

    public void OnRecipesOpen (UIItem itm = null)
    {
        SaveObject.Get<Progress>().checkedRecipesForStuff = true;
        UpdateRecipeNumber();
        Master.caller.Call("UpdateRecipesUnlocked"); 
        SaveObject.Get<Progress>().recipesSeen = true;
        CheckForPopupsAndFingers();
    }

    public void UpdateRecipeNumber()
    {

        if (UI.Get("numRecipesInMain", false) == null)
            return;
        if ((SaveObject.Get<Progress>().reachedBag || SaveObject.Get<Progress>().ngp > 0))
        {
            var refText = UI.Get<tk2dTextMesh>("numRecipesInMain");
            string nbPieces = SaveObject.Get<Progress>().recipePieces.ToString();
            UI.Get<tk2dTextMesh>("nbPieces").text = nbPieces;
            refText.text = nbPieces;
        } else
        {
            var refText = UI.Get<tk2dTextMesh>("numRecipesInMain");
            string nbPieces = "--";
            UI.Get<tk2dTextMesh>("nbPieces").text = nbPieces;
            refText.text = nbPieces;
        }
        UI.Get("buyableRecipes", true).gameObject.SetActive(
            Master.caller.Echo("ArecipeIsAvailable") && !SaveObject.Get<Progress>().checkedRecipesForStuff
            );
        UI.Get("buyableGlitch", true).gameObject.SetActive(
            Master.caller.Echo("AglitchIsAvailable") && !SaveObject.Get<Progress>().checkedGlitchForStuff
            );
    }

    public void unlockRecipe(UIItem itm = null)
    {
        itm.GetComponentInParent<RecipeThumb>().UnlockMe();
    }

    public void openRecipe(UIItem itm = null)
    {
        UI.GetPage("sc_" + itm.GetComponentInParent<RecipeThumb>().myRecipe).Show();
    }

    public void ShowRecipes(UIItem itm)
    {
        UI.GetPage("sc_recipes").Show();
    }

    public void ShowRecipesLocked(UIItem itm)
    {
        UI.GetPage("pop_missingRecipeBook").Show();
    }

    public void ShowGlitchShopLocked(UIItem itm)
    {
        UI.GetPage("pop_glitchShopLocked").Show();
    }

    public void ShowNewGamePlusScreenLocked(UIItem itm)
    {
        UI.GetPage("pop_timeTravelLocked").Show();
    }

    public void GetSinglePinataFromTimed(UIItem itm)
    {
        if (!SaveObject.Get<Progress>().firstTimedPinata)
        {
            SaveObject.Get<Progress>().firstTimedPinata = true;
            loto.finishPinataCallback = () => UI.GetPage("pop_pushNotif").Show();
        }
        GetXPinatas(1, 0);
        UI.GetPage("sc_timedPinatas").Hide();
        SaveObject.Get<Times>().pinataReady = false;
        RealTimeClock.instance.UpdateTimeInside();
    }

    public void ThreePinatasAd(UIItem itm)
    {
        afterAdCallback0 = delegate ()
        {
            UI.GetPage("sc_timedPinatas").Hide();
            GetXPinatas(3, 0);
            SaveObject.Get<Times>().pinataReady = false;
        };
        afterAdCallbackFailed0 = delegate ()
        {
            UI.GetPage("sc_timedPinatas").Hide();
            AdFailed();
        };
        afterAdUnavailable = delegate ()
        {
            UI.GetPage("sc_timedPinatas").Hide();
            GetXPinatas(1, 0);
            SaveObject.Get<Times>().pinataReady = false;
        };
        ShowAd();
        if (!SaveObject.Get<Progress>().firstTimedPinata)
        {
            SaveObject.Get<Progress>().firstTimedPinata = true;
            loto.finishPinataCallback = () => UI.GetPage("pop_pushNotif").Show();
        }
        RealTimeClock.instance.UpdateTimeInside();
    }

    public void ThreePinatasNoAd()
    {
        UI.GetPage("sc_timedPinatas").Hide();
        SaveObject.Get<Times>().pinataReady = false;
        GetXPinatas(3, 0);
        RealTimeClock.instance.UpdateTimeInside();
    }

    public void PopupBuyDoubleCandies (UIItem itm)
    {
        print("Popup bitch");
        UI.GetPage("pop_buyCandies").Show();
        tk2dTextMesh txt = UI.Get<tk2dTextMesh>("textForCloneBuy");
        tk2dTextMesh rebate = txt.transform.parent.parent.FindChild("flashSaleStripe/GameObject/flashSaleRebatePrice").GetComponent<tk2dTextMesh>();
        TextMesh rebate2 = txt.transform.parent.parent.FindChild("flashSaleStripe/GameObject/flashSaleRebatePriceDynamic").GetComponent<TextMesh>();
        TextMesh dynamicTxt = UI.Get("textDynamicForCloneBuy", true).GetComponent<TextMesh>();
        txt.text = "??"; dynamicTxt.text = "??";
        var isInSale = SaveObject.Get<Progress>().currentSale == "t10_candycloner";
        txt.transform.parent.parent.FindChild("flashSaleStripe").gameObject.SetActive(isInSale);
        if (isInSale)
        {
            if (KongregateGameObject.instance.prices.ContainsKey("t05_candycloner_flash"))
            {
                rebate.text = KongregateGameObject.instance.prices["t05_candycloner_flash"].ToString();
                rebate2.text = KongregateGameObject.instance.prices["t05_candycloner_flash"].ToString();
                txt.gameObject.SetActive(false);
                rebate.gameObject.SetActive(false);
            } else
            {
                txt.gameObject.SetActive(false);
                rebate.gameObject.SetActive(false);
                dynamicTxt.text = "??";
                rebate2.text = "??";
            }
            if (KongregateGameObject.instance.prices.ContainsKey("t10_candycloner"))
            {
                txt.gameObject.SetActive(false);
                dynamicTxt.text = KongregateGameObject.instance.prices["t10_candycloner"].ToString();
            }
            else
            {
                txt.gameObject.SetActive(false);
                dynamicTxt.text = "??";
            }
        }
        else if(KongregateGameObject.instance.prices.ContainsKey("t10_candycloner"))
        {
            txt.gameObject.SetActive(false);
            dynamicTxt.text = KongregateGameObject.instance.prices["t10_candycloner"].ToString();
        }
        else
        {
            txt.gameObject.SetActive(false);
            dynamicTxt.text = "??";
        }
    }

    public void PopupBuySuperPinata (UIItem itm)
    {
        UI.GetPage("pop_buySuper").Show();
        tk2dTextMesh txt = UI.Get<tk2dTextMesh>("textForPinataBuy");
        tk2dTextMesh rebate = txt.transform.parent.parent.FindChild("flashSaleStripe/GameObject/flashSaleRebatePrice").GetComponent<tk2dTextMesh>();
        TextMesh rebate2 = txt.transform.parent.parent.FindChild("flashSaleStripe/GameObject/flashSaleRebatePriceDynamic").GetComponent<TextMesh>();
        TextMesh dynamicTxt = UI.Get("textDynamicForPinataBuy", true).GetComponent<TextMesh>();
        txt.text = "??"; dynamicTxt.text = "??";
        var isInSale = SaveObject.Get<Progress>().currentSale == "t12_superpinatas";
        txt.transform.parent.parent.FindChild("flashSaleStripe").gameObject.SetActive(isInSale);
        if (isInSale)
        {
            if (KongregateGameObject.instance.prices.ContainsKey("t06_superpinatas_flash"))
            {
                rebate.text = KongregateGameObject.instance.prices["t06_superpinatas_flash"].ToString();
                rebate2.text = KongregateGameObject.instance.prices["t06_superpinatas_flash"].ToString();
                txt.gameObject.SetActive(false);
                rebate.gameObject.SetActive(false);
            }
            else
            {
                txt.gameObject.SetActive(false);
                rebate.gameObject.SetActive(false);
                dynamicTxt.text = "??";
                rebate2.text = "??";
            }
            if (KongregateGameObject.instance.prices.ContainsKey("t12_superpinatas"))
            {
                txt.gameObject.SetActive(false);
                dynamicTxt.text = KongregateGameObject.instance.prices["t12_superpinatas"].ToString();
            }
            else
            {
                txt.gameObject.SetActive(false);
                dynamicTxt.text = "??";
            }
        }
        else if (KongregateGameObject.instance.prices.ContainsKey("t12_superpinatas"))
        {
            txt.gameObject.SetActive(false);
            dynamicTxt.text = KongregateGameObject.instance.prices["t12_superpinatas"].ToString();
        }
        else
        {
            txt.gameObject.SetActive(false);
            dynamicTxt.text = "??";
        }
    }

    public void BuySuperPinata(UIItem itm)
    {
        var isInSale = SaveObject.Get<Progress>().currentSale == "t12_superpinatas";
        KongregateGameObject.instance.BuySomething(isInSale ? "t06_superpinatas_flash" : "t12_superpinatas");
        KongregateGameObject.instance.SetStoreAnalytics("timed pinata screen", "permanent premium");
        HideMe(itm);
    }

    public void ButtonReaction(UIItem itm)
    {
        AudioController.Play("click");
    }
    public void ButtonReaction2(Transform itm)
    {
        AudioController.Play("click");
        itm.transform.localScale = new Vector3(1.4f, 1.4f, 1f);
        itm.transform.DOScale(1f, .33f).SetEase(Ease.OutBack);
    }

    public void GoRatePop (UIItem itm)
    {
        UIControl.canControl = false;
        PuppetMaster.WaitToDo(() => { UIControl.canControl = true; }, 15, "RatingFlowDisabledControls");
        UI.GetPage("sc_rateGamePop").Show();
    }
    public void GoFeedbackPop (UIItem itm)
    {
        UIControl.canControl = false;
        PuppetMaster.WaitToDo(() => { UIControl.canControl = true; }, 15, "RatingFlowDisabledControls");
        UI.GetPage("sc_feedbackGamePop").Show();
    }
    public void HideRatingFlow(UIItem itm)
    {
        UIControl.canControl = false;
        PuppetMaster.WaitToDo(() => { UIControl.canControl = true; }, 15, "RatingFlowDisabledControls");
        UI.GetPage("sc_sadRatingFlowEnd").Show();
        PuppetMaster.WaitToDo(() =>
        {
            UI.GetPage("sc_rateGamePop").Hide();
            UI.GetPage("sc_feedbackGamePop").Hide();
            UI.GetPage("sc_sadRatingFlowEnd").Hide();
            PuppetMaster.WaitToDo(() =>
            {
                UI.GetPage("pop_rateMe").Hide();
            }, 6, "RatingFlowInside");
        }, 18, "RatingFlowWTD");
    }

    public void startRatingFlowTest (UIItem itm)
    {
        UI.GetPage("pop_rateMe").Show();
    }


    //Second rating flow:
    public void GoRatePop2(UIItem itm)
    {
        UIControl.canControl = false;
        PuppetMaster.WaitToDo(() => { UIControl.canControl = true; }, 15, "RatingFlowDisabledControls");
        UI.GetPage("sc_rateGamePop2").Show();
    }
    public void GoFeedbackPop2(UIItem itm)
    {
        UIControl.canControl = false;
        PuppetMaster.WaitToDo(() => { UIControl.canControl = true; }, 15, "RatingFlowDisabledControls");
        UI.GetPage("sc_feedbackGamePop2").Show();
    }
    public void HideRatingFlow2(UIItem itm)
    {
        UIControl.canControl = false;
        PuppetMaster.WaitToDo(() => { UIControl.canControl = true; }, 15, "RatingFlowDisabledControls");
        UI.GetPage("sc_sadRatingFlowEnd").Show();
        PuppetMaster.WaitToDo(() =>
        {
            UI.GetPage("sc_rateGamePop2").Hide();
            UI.GetPage("sc_feedbackGamePop2").Hide();
            UI.GetPage("sc_sadRatingFlowEnd").Hide();
            PuppetMaster.WaitToDo(() =>
            {
                UI.GetPage("pop_rateMe2").Hide();
            }, 6, "RatingFlowInside");
        }, 18, "RatingFlowWTD");
    }

    public void startRatingFlowTest2(UIItem itm)
    {
        UI.GetPage("pop_rateMe2").Show();
    }

    public void GoRateOnline (UIItem itm)
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
        PuppetMaster.WaitToDo(() => { UI.GetPage("sc_thanksRatingFlowEnd").Show(); }, 5, "RatingFlowWTD");
    }
    public void GoRateOnlineAfterThanks (UIItem itm)
    {
        if (UI.GetPage("pop_rateMe").isShown)
        {
            UI.GetPage("sc_rateGamePop").Hide();
            UI.GetPage("sc_feedbackGamePop").Hide();
            UI.GetPage("sc_thanksRatingFlowEnd").Hide();
            PuppetMaster.WaitToDo(() => { UI.GetPage("pop_rateMe").Hide(); }, 6, "RatingFlowWTD");
        }
        else if (UI.GetPage("pop_rateMe2").isShown)
        {
            UI.GetPage("sc_rateGamePop2").Hide();
            UI.GetPage("sc_feedbackGamePop2").Hide();
            UI.GetPage("sc_thanksRatingFlowEnd").Hide();
            PuppetMaster.WaitToDo(() => { UI.GetPage("pop_rateMe2").Hide(); }, 6, "RatingFlowWTD");
        }
    }

    public void SetPushNotificationsOnStart()
    {
        if (SaveObject.Get<Settings>().pushNotifications)
        {
            if (UI.Get("bt_pushNoti", false) != null)
                UI.Get<UIButton>("bt_pushNoti").transform.FindChild("shader").GetComponent<Renderer>().enabled = false;
        }
        else
        {
            if (UI.Get("bt_pushNoti", false) != null)
                UI.Get<UIButton>("bt_pushNoti").transform.FindChild("shader").GetComponent<Renderer>().enabled = true;
        }
    }

    public void TooglePushNotifications (UIItem itm)
    {
        if (SaveObject.Get<Settings>().pushNotifications)
            NoPushNotif(itm);
        else
            YesPushNotif(itm);
    }

    public void SendPushNotification ()
    {
        if (!SaveObject.Get<Settings>().pushNotifications)
        {
            return;
        }

        double time = (float)SaveObject.Get<Times>().lastPinataTick + RealTimeClock.hoursToFillPinatas * 60 * 60
            - SaveObject.Get<Times>().now;
        
        if ((int)SaveObject.Get<Progress>().chestLevel >= 2)
        {
            PuppetMaster.WaitToDo(() =>
            {
                NotificationManager.SendWithAppIcon(System.TimeSpan.FromSeconds(time),
                    "Burrito Bison Launcha Libre",
                    LocalizationManager.GetTermTranslation("push notif android desc"),
                    new Color(.75f, .75f, .75f),
                    NotificationIcon.BBLL);
            }, 120, "YesnotificationPinata");
        }
    }

    public void TestLocalNotifications(UIItem itm)
    {
#if UNITY_ANDROID
        NotificationManager.SendWithAppIcon(System.TimeSpan.FromSeconds(3),
                            "Burrito Bison Launcha Libre",
                            LocalizationManager.GetTermTranslation("push notif android desc"),
                            new Color(.75f, .75f, .75f),
                            NotificationIcon.BBLL);
#endif
#if UNITY_IOS
        KongregateGameObject.kongregateApi.unity_sendIosNotificationInFuture(new System.DateTime().Millisecond + 3000, 
            "Super Ninja Tacos!", 
            "Your chest is full! And your Taco ninjas are ready to be hired.", 
            "", 
            "SuperNinjaTacos0", 
            true, 
            result => { Debug.Log("Notifications are allowed: " + result); });
#endif
    }

    public void IsRestorePurchasesButtonRequired()
    {
        Transform btRestart = UI.Get<UIButton>("bt_Restart").transform;
        Transform btNoti = UI.Get<UIButton>("bt_pushNoti").transform;
        Transform btCredit = UI.Get<UIButton>("bt_credits").transform;
        Transform btRestorePurchases = UI.Get<UIButton>("bt_restorePurchases").transform;
        Transform btSupport = UI.Get<UIButton>("bt_support").transform;

        btRestorePurchases.gameObject.SetActive(false);
        btRestart.localPosition = new Vector3(btCredit.localPosition.x, btRestart.localPosition.y, btRestart.localPosition.z);
        btNoti.localPosition = new Vector3(btSupport.localPosition.x, btRestart.localPosition.y, btRestart.localPosition.z);
    }

    public void RestorePurchases (UIItem itm)
    {
        KongregateGameObject.instance.RestorePurchases();
    }
    public void SupportEmailUs (UIItem itm)
    {
        var mail = "support@game-support.example";
        Application.OpenURL("mailto:" + mail);
    }

    private string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

    public void YesPushNotif0(UIItem itm)
    {
        HideMe(itm);
        YesPushNotif(itm);
    }
    public void NoPushNotif0(UIItem itm)
    {
        HideMe(itm);
        NoPushNotif(itm);
    }

    public void YesPushNotif(UIItem itm)
    {
        NotificationManager.CancelAll();
        SaveObject.Get<Settings>().pushNotifications = true;
        UI.Get<UIButton>("bt_pushNoti").transform.FindChild("shader").GetComponent<Renderer>().enabled = false;
        SendPushNotification();
    }
    
    public void NoPushNotif(UIItem itm)
    {
        UI.Get<UIButton>("bt_pushNoti").transform.FindChild("shader").GetComponent<Renderer>().enabled = true;
        PuppetMaster.WaitToDo (
            delegate () {
                SaveObject.Get<Settings>().pushNotifications = false;
                Debug.Log("Disabling Push Notifications...");
                NotificationManager.CancelAll();
#if UNITY_IOS
                KongregateGameObject.kongregateApi.unity_clearIosNotifications();
#endif
            }, 50, "NoPushNotif");
    }

    public void OpenGameServices (UIItem itm)
    {
#if UNITY_ANDROID
        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
        else
        {
            Social.localUser.Authenticate((bool x) =>
            {
                if (x)
                {
                    Social.ShowAchievementsUI();
                    SaveObject.Get<Settings>().notRegistered = false;
                    GooglePlayCloudSave.Instance.SaveToCloud(SaveObject.saveName, false);
                    Social.LoadAchievements((IAchievement[] achievements) =>
                    {
                        MissionMaster2.SubmitAllAchievements();
                    });
                }
                else
                {
                    SaveObject.Get<Settings>().notRegistered = true;
                }
            });
        }
#endif
    }

    internal static bool TransitionNoShown()
    {
        return !UI.GetPage("Transition").isShown;
    }

    public void VerifyIfMissionsCompleted (UIItem itm)
    {
        UI.PreloadPage("sc_BuyWithMoney");
        UI.PreloadPage("sc_shop");
        NotificationStar[] allStars = GameMaster.caller.Echo<NotificationStar>("callCandy");
        SetupMissionDebriefPage();
        if (allStars.Length == 0)
        {
            MissionScreen2();
        }
        else
        {
            PuppetMaster.WaitToDo(() => PopNextStar(allStars, allStars.Length, MissionScreen2), 30);
        }
        UI.Get("buyDoubleCandiesInMissions", true).gameObject.SetActive(false);
    }

    void PopNextStar (NotificationStar[] allStars, int p, System.Action finishAction)
    {
        --p;
        NotificationStar star = allStars[p];
        AudioController.Play("BB3_SFX_Cash_Bag");
        if (p != 0)
        {
            star.gotoTarget(delegate () {
                AudioController.Play("Toto_CoinGet_2");
                AddDustInMissionPage();
                PopNextStar(allStars, p, finishAction);
            }, UI.Get("candyIconInMissions", true).transform.position + new Vector3 (0, 0, -10));
        }
        else
        {
            star.gotoTarget(delegate () {
                AudioController.Play("Toto_CoinGet_2");
                AddDustInMissionPage();
                PuppetMaster.WaitToDo(finishAction, 25);
            }, UI.Get("candyIconInMissions", true).transform.position + new Vector3(0, 0, -10));
        }
    }

    void MissionScreen2 ()
    {
        NotificationStar[] allStars = GameMaster.caller.Echo<NotificationStar>("callRiftAdd");
        if (allStars.Length == 0)
        {
            MissionScreen3();
        }
        else
        {
            PuppetMaster.WaitToDo(() => PopNextRift(allStars, allStars.Length, MissionScreen3), 30);
        }
    }
    void MissionScreen3()
    {
         NotificationStar[] allStars = GameMaster.caller.Echo<NotificationStar>("callRiftStar");
        if (allStars.Length == 0)
        {
            MissionScreen4();
        }
        else
        {
            PuppetMaster.WaitToDo(() => PopNextMission(allStars, allStars.Length, MissionScreen4), 30);
        }
    }

    void PopNextRift (NotificationStar[] allStars, int p, System.Action finishAction)
    {
        --p;
        NotificationStar star = allStars[p];
        AudioController.Play("BB3_SFX_Cash_Bag");
        if (p != 0)
        {
            star.gotoTarget(delegate () {
                AddRiftInMissionPage();
                PopNextRift(allStars, p, finishAction);
            },UI.Get("vortexIconMission", true).transform.position + new Vector3(0, 0, -10));
        }
        else
        {
            star.gotoTarget(delegate () {
                AddRiftInMissionPage();
                PuppetMaster.WaitToDo(finishAction, 40);
            }, UI.Get("vortexIconMission", true).transform.position + new Vector3(0, 0, -10));
        }
    }
    void MissionScreen4()
    {
        if (SaveObject.Get<Progress>().reachedBag || SaveObject.Get<Progress>().ngp > 0)
        {
            PuppetMaster.WaitToDo(()=> UI.Get<MissionPageForDebrief>("sc_missionsInDebrief").VerifyIfMissionsCompleted (),
            MissionPicker2.hasMissionAccomplished ? 60 : 1);
        }
        else
        {
            PuppetMaster.WaitToDo(() => UI.Get<MissionPageForDebrief>("sc_missionsInDebrief1").VerifyIfMissionsCompleted(),
                MissionPicker2.hasMissionAccomplished ? 60 : 1);
        }
        PuppetMaster.WaitToDo(() => Master.caller.Call("ShowCompletedMissions"), 30);
    }
    void PopNextMission(NotificationStar[] allStars, int p, System.Action finishAction)
    {
        --p;
        NotificationStar star = allStars[p];
        AudioController.Play("BB3_SFX_Cash_Bag");
        if (SaveObject.Get<Progress>().reachedBag || SaveObject.Get<Progress>().ngp > 0)
        {
            if (p != 0)
            {
                if (MissionPicker2.hasMission)
                {
                    star.gotoTarget(delegate () {
                        AudioController.Play("Toto_env_targetimpact_000");
                        ShowMissionsInQueue ();
                        PopNextMission(allStars, p, finishAction);
                    }, UI.Get("descriptionForMissionQueue", true).transform.position + new Vector3(0, 0, -10));
                } else
                {
                    star.gotoTarget(delegate () {
                        AudioController.Play("Toto_env_targetimpact_000");
                        ShowMissionsInQueue2();
                    PuppetMaster.WaitToDo(()=> PopNextMission(allStars, p, finishAction), 5);
                }, UI.Get("NoMoreMissions", true).transform.position + new Vector3(0, 0, -10));
                }
            }
            else
            {
                UI.Get<MissionPageForDebrief>("sc_missionsInDebrief").somethingMoved = true;
                if (MissionPicker2.hasMission)
                {
                    star.gotoTarget(delegate () {
                        AudioController.Play("Toto_env_targetimpact_000");
                        ShowMissionsInQueue();
                        PuppetMaster.WaitToDo(finishAction, 40);
                    }, UI.Get("descriptionForMissionQueue", true).transform.position + new Vector3(0, 0, -10));
                }
                else
                {
                    star.gotoTarget(delegate () {
                        AudioController.Play("Toto_env_targetimpact_000");
                        ShowMissionsInQueue2();
                    }, UI.Get("NoMoreMissions", true).transform.position + new Vector3(0, 0, -10));
                }
            }
        }
        else
        {
            if (p != 0)
            {
                if (MissionPicker2.hasMission)
                {
                    star.gotoTarget(delegate () {
                        AudioController.Play("Toto_env_targetimpact_000");
                        ShowMissionsInQueue ();
                        PopNextMission(allStars, p, finishAction);
                    }, UI.Get("descriptionForMissionQueue1", true).transform.position + new Vector3(0, 0, -10));
                }
                else
                {
                    star.gotoTarget(delegate () {
                        AudioController.Play("Toto_env_targetimpact_000");
                        ShowMissionsInQueue2();
                        PuppetMaster.WaitToDo(() => PopNextMission(allStars, p, finishAction), 5);
                    }, UI.Get("NoMoreMissions1", true).transform.position + new Vector3(0, 0, -10));
                }
            }
            else
            {
                UI.Get<MissionPageForDebrief>("sc_missionsInDebrief1").somethingMoved = true;
                if (MissionPicker2.hasMission)
                {
                    star.gotoTarget(delegate () {
                        AudioController.Play("Toto_env_targetimpact_000");
                        ShowMissionsInQueue();
                        PuppetMaster.WaitToDo(finishAction, 40);
                    }, UI.Get("descriptionForMissionQueue1", true).transform.position + new Vector3(0, 0, -10));
                }
                else
                {
                    star.gotoTarget(delegate () {
                        AudioController.Play("Toto_env_targetimpact_000");
                        ShowMissionsInQueue2();
                    }, UI.Get("NoMoreMissions1", true).transform.position + new Vector3(0, 0, -10));
                }
            }
        }
    }

    void ShowMissionsInQueue ()
    {
        SaveObject.Get<MissionSave>().numMissionsAllowed += 3;
        UpdateMissionQueueShown(false, true);
        willUpdateMissions = true;
    }
    void ShowMissionsInQueue2 ()
    {
        SaveObject.Get<MissionSave>().numMissionsAllowed += 3;
        if (SaveObject.Get<Progress>().reachedBag || SaveObject.Get<Progress>().ngp > 0)
        {
            PuppetMaster.WaitToDo(() => UI.Get<MissionPageForDebrief>("sc_missionsInDebrief").VerifyIfMissionsCompleted(), 3);
            UI.GetPage("NoMoreMissions").Hide();
        }
        else
        {
            PuppetMaster.WaitToDo(() => UI.Get<MissionPageForDebrief>("sc_missionsInDebrief1").VerifyIfMissionsCompleted(), 3);
            UI.GetPage("NoMoreMissions1").Hide();
        }
    }

    public void UpdateMissionQueueShown (bool instant, bool onStar = false)
    {
        if (SaveObject.Get<Progress>().reachedBag || SaveObject.Get<Progress>().ngp > 0)
        {
            if (!UI.Get<MissionPageForDebrief>("sc_missionsInDebrief").gameObject.activeInHierarchy)
                return;
        }
        else
        {
            if (!UI.Get<MissionPageForDebrief>("sc_missionsInDebrief1").gameObject.activeInHierarchy)
                return;
        }

        var missionsQueued = SaveObject.Get<MissionSave>().numMissionsAllowed - SaveObject.Get<MissionSave>().numMissionsPicked;
        if (SaveObject.Get<Progress>().reachedBag || SaveObject.Get<Progress>().ngp > 0)
        {
            if (missionsQueued > 0)
                UI.GetPage("nextmissions").Show(instant);
            else
                UI.GetPage("nextmissions").Hide(instant);
            if (onStar)
            {
                if (colnextmissions == Color.clear)
                {
                    colnextmissions = UI.Get("nextmissions", true).GetComponentInChildren<tk2dSlicedSprite>().color;
                    colnextmissions2 = UI.Get("nextmissions", true).GetComponentInChildren<tk2dTextMesh>().color;
                }

                UI.Get("nextmissions", true).GetComponentInChildren<tk2dSlicedSprite>().color = Color.white;
                UI.Get("nextmissions", true).GetComponentInChildren<tk2dSlicedSprite>().DOSpriteColor(colnextmissions, .1f).SetEase(Ease.InSine);
                UI.Get("nextmissions", true).GetComponentInChildren<tk2dTextMesh>().color = Color.white;
                UI.Get("nextmissions", true).GetComponentInChildren<tk2dTextMesh>().transform.localScale = new Vector3(2f, 2f, 1f);
                UI.Get("nextmissions", true).GetComponentInChildren<tk2dTextMesh>().transform.DOScale(1f, .2f).SetEase(Ease.OutQuad);
                UI.Get("nextmissions", true).GetComponentInChildren<tk2dTextMesh>().DOSpriteColor(colnextmissions2, .4f).SetEase(Ease.InSine);
            }
            if (missionsQueued < 2)
                UI.Get<tk2dTextMesh>("descriptionForMissionQueue").text = "+" + missionsQueued + " " + LocalizationManager.GetTermTranslation("missions queued desc");
            else
                UI.Get<tk2dTextMesh>("descriptionForMissionQueue").text = "+" + missionsQueued + " " + LocalizationManager.GetTermTranslation("missions queued plural desc");
        }
        else
        {
            if (missionsQueued > 0)
                UI.GetPage("nextmissions1").Show(instant);
            else
                UI.GetPage("nextmissions1").Hide(instant);
            if (onStar)
            {
                if (colnextmissions == Color.clear)
                {
                    colnextmissions = UI.Get("nextmissions1", true).GetComponentInChildren<tk2dSlicedSprite>().color;
                    colnextmissions2 = UI.Get("nextmissions1", true).GetComponentInChildren<tk2dTextMesh>().color;
                }

                UI.Get("nextmissions1", true).GetComponentInChildren<tk2dSlicedSprite>().color = Color.white;
                UI.Get("nextmissions1", true).GetComponentInChildren<tk2dSlicedSprite>().DOSpriteColor(colnextmissions, .1f).SetEase(Ease.InSine);
                UI.Get("nextmissions1", true).GetComponentInChildren<tk2dTextMesh>().color = Color.white;
                UI.Get("nextmissions1", true).GetComponentInChildren<tk2dTextMesh>().transform.localScale = new Vector3(2f, 2f, 1f);
                UI.Get("nextmissions1", true).GetComponentInChildren<tk2dTextMesh>().transform.DOScale(1f, .2f).SetEase(Ease.OutQuad);
                UI.Get("nextmissions1", true).GetComponentInChildren<tk2dTextMesh>().DOSpriteColor(colnextmissions2, .4f).SetEase(Ease.InSine);
            }
            if (missionsQueued < 2)
                UI.Get<tk2dTextMesh>("descriptionForMissionQueue1").text = "+" + missionsQueued + " " + LocalizationManager.GetTermTranslation("missions queued desc");
            else
                UI.Get<tk2dTextMesh>("descriptionForMissionQueue1").text = "+" + missionsQueued + " " + LocalizationManager.GetTermTranslation("missions queued plural desc");
        }
        if (MissionPicker2.hasMission)
        {
            if (SaveObject.Get<Progress>().reachedBag || SaveObject.Get<Progress>().ngp > 0)
            {
                UI.GetPage("NoMoreMissions").Hide(instant);
            }
            else
            {
                UI.GetPage("NoMoreMissions1").Hide(instant);
            }
        }
        else
        {
            if (SaveObject.Get<Progress>().reachedBag || SaveObject.Get<Progress>().ngp > 0)
            {
                UI.GetPage("NoMoreMissions").Show(instant);
            }
            else
            {
                UI.GetPage("NoMoreMissions1").Show(instant);
            }
        }

        if (MissionMaster2.Get("achiev_15_title").state == Mission2State.accomplished
            && !UI.GetPage("allMissionsClear").isShown && SaveObject.Get<MissionSave>().numMissionsPicked >= 104
            && !MissionPicker2.hasMission)
        {
            UI.GetPage("allMissionsClear").Show(instant);
            if (!instant)
            {
                UIControl.canControl = false;
                AudioController.Play("PercussionStinger_1");
                UI.GetPage("allMissionsClear").GetComponent<tk2dSprite>().color = new Color(0, 0, 0, 1f);
            }
            else
                UI.GetPage("allMissionsClear").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
            UI.GetPage("nextmissions").Hide(true);
            UI.GetPage("NoMoreMissions").Hide(true);
        }
    }

    void SetupMissionDebriefPage ()
    {
        UI.Get<CandyBar>("CandyBarInMissions").UpdateGauge((int)SaveObject.Get<Progress>().candiesTotal,
            amountOfAssignedCandies, (long)SaveObject.Get<Progress>().candyDust, true);
        UI.Get<CandyBar>("CandyBarInPause").UpdateGauge((int)SaveObject.Get<Progress>().candiesTotal,
            amountOfAssignedCandies, (long)SaveObject.Get<Progress>().candyDust, true);
        UpdateAllDustsectionInMission();
        UpdateMissionQueueShown(true);
    }

    public void UpdateAllDustsectionInMission ()
    {
        UI.Get<tk2dTextMesh>("candyBaseInMission").text = UI.spacify(SaveObject.Get<Progress>().candyDustThisGame);
        UI.Get<tk2dTextMesh>("candyMultiplierInMission").text = UI.spacify((int)CharacterStats.currentTokenMultiplier);
        UI.Get<tk2dTextMesh>("candyProductInMission").text = UI.spacify(SaveObject.Get<Progress>().candyDustThisGame * (int)CharacterStats.currentTokenMultiplier);
        
        UI.Get<tk2dTextMesh>("candyBaseInPause").text = UI.spacify(SaveObject.Get<Progress>().candyDustThisGame);
        UI.Get<tk2dTextMesh>("candyMultiplierInPause").text = UI.spacify((int)CharacterStats.currentTokenMultiplier);
        UI.Get<tk2dTextMesh>("candyProductInPause").text = UI.spacify(SaveObject.Get<Progress>().candyDustThisGame * (int)CharacterStats.currentTokenMultiplier);
    }

    public void ClickContinueMissionDebrief (UIItem itm)
    {
        PuppetMaster.WaitToDo(delegate () {
            if (UI.GetPage("pop_buyCandies").isShown)
            {
                return;
            }
            if (SaveObject.Get<Progress>().reachedBag || SaveObject.Get<Progress>().ngp > 0)
            {
                UI.Get<MissionPageForDebrief>("sc_missionsInDebrief").Continue();
            }
            else
            {
                UI.Get<MissionPageForDebrief>("sc_missionsInDebrief1").Continue();
            }
        },1);
    }

    public void OpenCard(Vector3 startPos, int number, int total)
    {
        var card = Puppet.instantiate("ui/bonusTicket").GetComponent<PinataCard>();
        card.transform.position = startPos;
        var center = UI.camera.transform.position;
        var dist = total > 4 ? 380 : 450;
        if (total > 4)
        {
            if (number > total * 0.5f)
            {
                number -= total / 2;
                center.y -= 200;
            }
            else
            {
                center.y += 220;
            }
            total /= 2;
        }
        var start = center.x - ((total - 1) * dist * 0.5f);
        var pos = new Vector3(start + (dist * (number - 1)), center.y, center.z + 200);
        loto.ShowPrizeModular(card, pos);
    }

    void UpdateNextGameStats ()
    {
    }

    public static float moneyMultWithNewGame { get { return CharacterStats.cashMultiplier((int)SaveObject.Get<Progress>().cashMultFromNewGameLevel); } }

    public int currentTokens { get { return currentTokensTotal - spentTokens; } }
    public int currentTokensTotal { get { return (int)SaveObject.Get<Progress>().candiesTotal + addedTokens; } }
    public int newGameGoldStartLevel { get { return (int)SaveObject.Get<Progress>().startingCashLevel + addedMoneyStart; } }
    public int newGameGoldMultiplierLevel { get { return (int)SaveObject.Get<Progress>().cashMultFromNewGameLevel + addedMoneyMult; } }
    public int newGameOverclockLevel { get { return (int)SaveObject.Get<Progress>().overclockLevel + addedOverclock; } }
    public int newGameMaxMultiplierLevel { get { return (int)SaveObject.Get<Progress>().tokenMultiplierLevel + addedTokenMult; } }

    public void OnNewGameScreenShown (UIItem itm)
    {
        TransferTokens();
        ResetAllNewGameStats();
        UpdateNextGameStats();
    }

    void TransferTokens ()
    {
    }

    void ResetAllNewGameStats()
    {
        addedOverclock = addedMoneyMult = addedMoneyStart = addedTokenMult = spentTokens = 0;
    }

    public void RaiseMoneyMult (UIItem itm)
    {

    }

    public void RaiseMaxOverclock (UIItem itm)
    {

    }

    public void RaiseMaxMultiplier (UIItem itm)
    {

    }

    public void StartingMoney (UIItem itm)
    {

    }

    public void NewGamePlusActivate (UIItem itm)
    {
        NewGamePlusShop.inst.OnPressNewGameButton(itm);
    }

    public bool enoughForNextCandy(float number)
    {
        return number >= ShopStats.dustNeeded;
    }

    public void addDustThisGame (int number)
    {
        SaveObject.Get<Progress>().candyDustThisGame += number;
        updateDust((long)SaveObject.Get<Progress>().candyDust + number * CharacterStats.currentTokenMultiplier);
    }

    public void addRiftThisGame(int number)
    {
        SaveObject.Get<Progress>().rift++;
        if (Master.caller.Echo("MustResetOverclock"))
        {
            SaveObject.Get<Progress>().justFinishedRift = true;
        }
        addDustFromMultiplier();
    }

    public void addDustFromMultiplier()
    {
        --SaveObject.Get<Progress>().rift;
        var before = SaveObject.Get<Progress>().candyDustThisGame * CharacterStats.currentTokenMultiplier;
        ++SaveObject.Get<Progress>().rift;
        float variation = SaveObject.Get<Progress>().candyDustThisGame * CharacterStats.currentTokenMultiplier - before;
        updateDust((long)SaveObject.Get<Progress>().candyDust + variation);
    }

    public void updateDust(float number)
    {
        SaveObject.Get<Progress>().candyDust = (long)number;
        while (enoughForNextCandy((long)SaveObject.Get<Progress>().candyDust))
        {
            SaveObject.Get<Progress>().candyDust -= ShopStats.dustNeeded;
            SaveObject.Get<Progress>().candiesTotal++;
        }
    }

    public void updateDustVisualInMissions ()
    {
        UI.Get<CandyBar>("CandyBarInMissions").UpdateGauge((int)SaveObject.Get<Progress>().candiesTotal,
            amountOfAssignedCandies, (long)SaveObject.Get<Progress>().candyDust);
        UpdateAllDustsectionInMission();
    }

    public void NewGamePlusActivate2(UIItem itm=null)
    {
        NewGamePlusShop.inst.ConfirmAndNewGamePlus();
    }

    public void NewGamePlusActivate3(UIItem itm = null)
    {
        int rift = (int)SaveObject.Get<Progress>().rift;
        newGamePlussing = true;
        isRatingFlowAlreadyUnlocked2 = SaveObject.Get<Progress>().isRatingFlowUnlocked2;
        bool isAerodynamicsUnlocked = SaveObject.Get<Progress>().isAerodynamicsUnlocked;
        var prog = SaveObject.Get<Progress>();
        var kong = SaveObject.Get<KongStats>();
        var sett = SaveObject.Get<Settings>();
        var time = SaveObject.Get<Times>();
        var prog04 = MissionMaster2.Get("achiev_04_title").progress;
        var prog18 = MissionMaster2.Get("achiev_18_title").progress;
        var prog19 = MissionMaster2.Get("achiev_19_title").progress;
        var lastNgp = prog.ngp + 1;
        var overclockLevel = (int)prog.overclockLevel;
        var tokenMultiplierLevel = (int)prog.tokenMultiplierLevel;
        var cashMultFromNewGameLevel = (int)prog.cashMultFromNewGameLevel;
        var startingCashLevel = (int)prog.startingCashLevel;
        var chiliBomb = (int)prog.chiliBomb;
        var fuelFajita = (int)prog.fuelFajita;
        var paparazziPepper = (int)prog.paparazziPepper;
        var doubleMoneyTimeLeft = (float)time.doubleMoneyTimeLeft;
        var lastPinataTick = (float)time.lastPinataTick;
        var lastRecipes = prog.unlockedRecipes;
        var pieces = Mathf.CeilToInt((int)prog.recipePieces / 2f);
        numRecipesToLose = (int)prog.recipePieces - pieces;
        var candies = (int)prog.candiesTotal;
        var lastPolloPlayed = prog.polloPlayed;
        var lastShowNyan = prog.showNyan;
        var lastDrillHit = prog.drillHit;
        var lastAdGummy = prog.adGummy;
        var lastSale = prog.currentSale;
        var lastWasInSale = prog.wasInSale;
        var lastFlashUnlocked = prog.flashUnlocked;
        var lastKongSpent = kong.spent;
        var lastEarn2 = kong.earn2;
        var lastEarn3 = kong.earn3;
        var lastClickedMissions = prog.clickedMissions;
        var lastEarn = kong.earn;
        var lastCatchedObjects = prog.listOfCaughtSpecials;
        var lastUnlockedMods = prog.unlockedMods;
        var lastActiveMods = prog.activeMods;
        bool nana = (bool)kong.na, bg = (bool)kong.bg, sp = (bool)kong.sp,
            dc = (bool)kong.dc;
        int nP = (int)kong.nP, nSP = (int)kong.nSP;
        int pb = (int)kong.pb;
        var lastBuffedOut = prog.buffedOut || prog.previouslyBuffedOut;
        var lastTokenPoints = currentTokens;
        float lastBGM = sett.BGMVol, lastSFX = sett.SFXVol;
        int lastLang = sett.language, lastQuality = sett.quality;
        var lastdust = (long)prog.candyDust;
        bool lastpush = sett.pushNotifications, lastnoti = sett.notRegistered;
        float lastNextSale = time.nextSale, lastNextSaleUpdate = time.lastNextSaleUpdate;
        float lastSaleFinish = time.saleFinish, lastSaleFinishUpdate = time.lastSaleFinishUpdate;
        float lastBestDistance = (float)prog.bestDistance, lastBestDistanceRift = (float)prog.bestDistanceRift;
        var lastchars = prog.characters;
        bool isInSale = time.inSale;
        List<string> lastflashsold = time.flashSold;

        SaveObject.NewGame();
        prog = SaveObject.Get<Progress>();
        kong = SaveObject.Get<KongStats>();
        sett = SaveObject.Get<Settings>();
        time = SaveObject.Get<Times>();

        prog.unlockedMods = lastUnlockedMods;
        prog.activeMods = lastActiveMods;
        time.flashSold = lastflashsold;
        time.inSale = isInSale;
        time.lastSaleFinishUpdate = lastSaleFinishUpdate;
        time.saleFinish = lastSaleFinish;
        time.lastNextSaleUpdate = lastNextSaleUpdate;
        time.nextSale = lastNextSale;

        sett.notRegistered = lastnoti;
        sett.pushNotifications = lastpush;
        sett.quality = lastQuality;
        sett.language = lastLang;
        sett.SFXVol = lastSFX;
        sett.BGMVol = lastBGM;

        prog.chiliBomb = 0;
        prog.fuelFajita = 0;
        prog.willDoubleMoney = 0;
        prog.paparazziPepper = 0;
        time.doubleMoneyTimeLeft = 0;

        prog.showNyan = lastShowNyan;
        prog.currentSale = lastSale;
        prog.flashUnlocked = lastFlashUnlocked;
        prog.wasInSale = lastWasInSale;
        prog.adGummy = lastAdGummy;
        prog.clickedMissions = lastClickedMissions;
        prog.unlockedRecipes = lastRecipes;
        prog.drillHit = lastDrillHit;
        prog.listOfCaughtSpecials = lastCatchedObjects;
        prog.characters = lastchars;
        prog.polloPlayed = lastPolloPlayed;
        prog.candyDust = lastdust;
        prog.recipePieces = pieces;
        prog.bestDistanceRift = lastBestDistanceRift;
        prog.bestDistance = lastBestDistance;
        prog.firstTimedPinata = true;

        prog.ngp = lastNgp;
        prog.overclockLevel = overclockLevel;
        prog.tokenMultiplierLevel = tokenMultiplierLevel;
        prog.cashMultFromNewGameLevel = cashMultFromNewGameLevel;
        prog.startingCashLevel = startingCashLevel;

        prog.opponents3Available = true;
        prog.opponents4Available = true;
        prog.opponents5Available = true;
        prog.isStrengthUnlocked = true;

        prog.candiesTotal = candies;
        prog.isCakeCarverUnlocked = true;
        prog.isCopControlUnlocked = true;
        prog.isCorruptedCopsUnlocked = true;
        prog.isLuckyGummyUnlocked = true;
        prog.isBodyBuildingUnlocked = true;
        prog.isLuckUnlocked = true;
        prog.isRatingFlowUnlocked = true;
        prog.isRatingFlowUnlocked2 = isRatingFlowAlreadyUnlocked2;
        prog.isBarrelUnlocked = true;
        prog.isFlappyUnlocked = true;
        prog.isCactusUnlocked = true;
        prog.isDrillUnlocked = true;
        prog.previouslyBuffedOut = lastBuffedOut;
        prog.isLuckyGummyUnlocked = true;

        prog.opponentsAvailable = true;
        prog.consumablesAvailable = true;
        prog.firstLaunch = false;
        prog.polloPlayed = true;
        prog.portalOpenedOnce = true;
        prog.isStompInDoorUnlocked = true;
        if (rift >= 14 || isAerodynamicsUnlocked)
        {
            prog.isAerodynamicsUnlocked = true;
            MissionMaster2.Call("unlockAerodynamism");
        }
        prog.golds = CharacterStats.startingMoney(startingCashLevel);

        prog.recipesSeen = true;
        kong.na = nana;
        kong.bg = bg;
        kong.nP = nP;
        kong.nSP = nSP;
        kong.sp = sp;
        kong.dc = dc;
        kong.pb = pb;
        kong.earn2 = lastEarn2;
        kong.earn3 = lastEarn3;
        ShowTimeTravelCutscene();
        GameHelper.SetAddGummySpawnTime();
        MissionMaster2.Call("timeTravel");

        ResetAllNewGameStats();
        newGamePlussing = false;
        OnSaveRefresh();
        time.lastPinataTick = 0;
        SaveObject.Get<MissionSave>().numMissionsAllowed = 3;
        MissionMaster2.Unlock("newGamePlus");
        MissionMaster2.Get("achiev_04_title").progress = prog04;
        MissionMaster2.Get("achiev_18_title").progress = prog18;
        MissionMaster2.Get("achiev_19_title").progress = prog19;
        MissionMaster2.Set("numLaunchador", 2);
        MissionPicker2.ResetAndRemoveSelectedMissions();
        MissionPicker2.FillMissionLineup();
        SaveObject.Get<MissionSave>().numMissionsPicked = 3;
        if (UI.Get("sc_debrief", false) != null)
        {
            Destroy(UI.Get("sc_debrief", true).gameObject);
            SaveObject.progressCloud = RealProgress();
            PuppetMaster.WaitToDo(() => UI.PreloadPage("sc_debrief2"), 5);
        }
        if (SaveObject.Get<Progress>().ngp == 1)
        {
            showBig = true;
        }
        PuppetMaster.WaitToDo(SaveObject.Save, 5);
    }

    void ShowTimeTravelCutscene ()
    {
        AudioController.StopMusic();
        TransitTo(() =>
        {
            UI.GetPage("sc_newGamePlusShop").Hide(true);
            UI.GetPage("pop_confirmNewGamePlus").Hide(true);
            UI.GetPage("black").Show();
            PuppetMaster.WaitToDo(()=> AudioController.Play("BB3_CUTSC_Time_Travel"), 88);
            UI.GetPage("black").GetComponent<tk2dSprite>().DOSpriteColor(new Color(0, 0, 0, 0), 0).SetDelay(0);
            var page = UI.GetPage("TimeTravelCutscene");
            page.Show();
            var people = page.transform.FindChild("peopleGroup");
            var peopleRotate = people.GetComponent<Rotate>();
            var oldPeople = page.transform.FindChild("bag");
            var oldPeopleC = people.GetComponent<ColorUnifier>();
            var bgC = page.transform.FindChild("bg").GetComponentInChildren<ColorUnifier>();
            var bgRotate = page.transform.FindChild("bg").GetComponent<Rotate>();
            peopleRotate.rotateSpeed = 2;
            bgRotate.rotateSpeed = 0;
            DG.Tweening.DOTween.To(() => bgRotate.rotateSpeed, x=>bgRotate.rotateSpeed = x, -.2f, 6).SetEase(Ease.InQuad);
            oldPeopleC.color = new Color (0, 0, 0, 1);
            oldPeople.GetComponent<tk2dSprite>().color = new Color(0, 0, 0, 1);
            bgC.color = new Color(1, 1, 1, 1);
            people.localScale = new Vector3(12, 12, 1);
            oldPeople.localScale = new Vector3(0, 0, 1);
            people.DOScale(1, 6).SetDelay(3.6f).SetEase(Ease.OutQuart);
            oldPeople.DOScale(1.5f, 9.5f).SetDelay(2.1f).SetEase(Ease.InOutSine);
            oldPeopleC.DOColor(new Color(1, 1, 1, 1), 4).SetDelay(9.35f);
            bgC.DOColor(new Color(0, 0, 0, 1), 3).SetDelay(8.7f);
            oldPeople.GetComponent<tk2dSprite>().DOSpriteColor(new Color(1, 1, 1, 1), 3).SetDelay(9f);
            DG.Tweening.DOTween.To(() => peopleRotate.rotateSpeed, x => peopleRotate.rotateSpeed = x, 40, 11).SetDelay(6).SetEase(Ease.InOutQuad);
            DG.Tweening.DOTween.To(() => bgRotate.rotateSpeed, x => bgRotate.rotateSpeed = x, -10, 10).SetDelay(6).SetEase(Ease.InQuad);
            people.DOScale(0, .3f).SetDelay(11.75f).SetEase(Ease.OutQuart);
            oldPeople.DOScale(.65f, .65f).SetDelay(11.8f).SetEase(Ease.OutQuad);
            oldPeople.DOShakePosition(1.6f, 15f, 30, 90, false, false).SetDelay(11.95f);
            oldPeople.DOScale(40, .2f).SetDelay(12.75f).SetEase(Ease.OutQuad).OnComplete(ShowTimeTravelCutscene2);
            if (numRecipesToLose > 0)
            {
                var start = 340;
                var end = 620;
                var wait = (end - start) / numRecipesToLose;
                while (numRecipesToLose-- > 0)
                {
                    int i = numRecipesToLose;
                    PuppetMaster.WaitToDo(() =>
                    {
                        SpawnARecipePieceForCutscene(i);
                    }, numRecipesToLose * wait + start);
                }
            }
        });
    }

    void SpawnARecipePieceForCutscene(int i)
    {
        var people = UI.GetPage("TimeTravelCutscene").transform.FindChild("peopleGroup/characters (2)");
        Vector2 vec = (people.position - UI.camera.transform.position).normalized;
        var piece = Puppet.instantiate("recipe_piece");
        piece.transform.position = people.transform.position + new Vector3(0, 0, .1f);
        float spd = Random.Range(5, 12);
        PuppetMaster.SetUpdate(() =>
        {
            piece.transform.Translate(vec * spd);
        }, "updatePiece" + i);
        Master.caller.Listen("endCutscene", () =>
            {
                Destroy(piece);
                PuppetMaster.SetUpdate(null, "updatePiece" + i);
            });
    }

    public bool HasDoubleCandy ()
    {
        return (bool)SaveObject.Get<KongStats>().dc;
    }

    void ShowTimeTravelCutscene2 ()
    {
        UI.GetPage("black").GetComponent<tk2dSprite>().color = new Color(0, 0, 0, 1);
        UI.GetPage("black").Hide();
        UI.GetPage("WhiteFlash3").Show();
        UI.GetPage("comicStrip_begin2").Show();
        UI.GetPage("sc_newGamePlusShop").Hide(true);
        UI.GetPage("pop_confirmNewGamePlus").Hide(true);
        UI.GetPage("TimeTravelCutscene").Hide();
        Master.caller.Call("endCutscene");
        Master.caller.CancelListen("endCutscene");
    }

    bool CanBuySomethingInNewGame()
    {
        return NewGamePlusShop.inst.numAvailableCandies > 0;
    }

    public void ShowNewGamePlusScreen(UIItem itm)
    {
        UI.GetPage("sc_newGamePlusShop").Show();
    }

    internal static int GetAmountOfFreeCandies()
    {
        if ((bool)SaveObject.Get<KongStats>().dc)
            return (int)SaveObject.Get<Progress>().candiesTotal*2 - amountOfAssignedCandies;
        return (int)SaveObject.Get<Progress>().candiesTotal - amountOfAssignedCandies;
    }

    public static int amountOfAssignedCandies
    {
        get { return Mathf.Max(0, (int)SaveObject.Get<Progress>().overclockLevel)
                + Mathf.Max(0, (int)SaveObject.Get<Progress>().cashMultFromNewGameLevel)
                + Mathf.Max(0, (int)SaveObject.Get<Progress>().startingCashLevel)
                + Mathf.Max(0, (int)SaveObject.Get<Progress>().tokenMultiplierLevel); }
    }

    public bool RiftOverflow()
    {
        return CharacterStats.maxTokenMult((int)SaveObject.Get<Progress>().tokenMultiplierLevel) < (int)SaveObject.Get<Progress>().rift;
    }
    public bool HasNotGotBuffedOut ()
    {
        return MissionMaster2.started && MissionMaster2.Get("achiev_12_title").data.state != Mission2State.accomplished && !SaveObject.Get<Progress>().previouslyBuffedOut;
    }

    public void AddDustInMissionScreen(UIItem itm = null)
    {
        AddDustInMissionPage();
    }

    internal static void AddDustInMissionPage()
    {
        inst.addDustThisGame(1);
        inst.updateDustVisualInMissions();
        if (twe != null) 
            twe.Kill(false);
        UI.Get("candyIconInMissions", true).transform.parent.localScale = new Vector3(1.5f, 1.5f, 1);
        twe = UI.Get("candyIconInMissions", true).transform.parent.DOScale(1, .15f);
    }

    void AddRiftInMissionPage()
    {
        inst.addRiftThisGame(1);
        inst.updateDustVisualInMissions();
        if (twe != null)
            twe.Kill(false);
        if (RiftOverflow())
        {
            AudioController.Play("BB3_SFX_Card_Flips");
            var until = UI.Get("warningRiftInDebrief", true).transform.GetChild(0);
            until.gameObject.SetActive(true);
            until.localScale = new Vector3(2f, 2f, 1);
            until.DOScale(1, .15f).SetEase(Ease.InQuad);
        }
        else
        {
            AudioController.Play("Toto_env_targetimpact_000");
            UI.Get("vortexIconMission", true).transform.parent.localScale = new Vector3(1.5f, 1.5f, 1);
            twe = UI.Get("vortexIconMission", true).transform.parent.DOScale(1, .15f);
        }
    }

    public void RegisterToCenter (UIItem itm)
    {
        itm.GetComponentInParent<CenterMe>().GetRends();
    }

    public void RegisterToCenter2 (Transform itm)
    {
        var cent = itm.GetComponentInParent<CenterMe>();
        if (cent != null)
            cent.GetRends();
    }
    
    public void UpdatePauseScreen(UIItem itm)
    {
        SetupMissionDebriefPage();
        UpdateMissionQueueShownPause();
    }

    public void UpdateMissionQueueShownPause ()
    {
        bool instant = true;
        int missionsQueued = SaveObject.Get<MissionSave>().numMissionsAllowed - SaveObject.Get<MissionSave>().numMissionsPicked;
        if (MissionMaster2.Get("achiev_15_title").state == Mission2State.accomplished
            && SaveObject.Get<MissionSave>().numMissionsPicked >= 104
            && !MissionPicker2.hasMission)
        {
            UI.GetPage("allMissionsClearPause").Show(instant);
            UI.GetPage("nextmissionsPause").Hide(instant);
            UI.GetPage("NoMoreMissionsPause").Hide(instant);
            return;
        }
        if (SaveObject.Get<Progress>().reachedBag || SaveObject.Get<Progress>().ngp > 0)
        {
            if (missionsQueued > 0)
                UI.GetPage("nextmissionsPause").Show(instant);
            else
                UI.GetPage("nextmissionsPause").Hide(instant);
            if (missionsQueued <= 1)
                UI.Get<tk2dTextMesh>("descriptionForMissionQueuePause").text = "+" + missionsQueued + " " + LocalizationManager.GetTermTranslation("missions queued desc");
            else
                UI.Get<tk2dTextMesh>("descriptionForMissionQueuePause").text = "+" + missionsQueued + " " + LocalizationManager.GetTermTranslation("missions queued plural desc");
        }
        else
        {
            if (missionsQueued > 0)
                UI.GetPage("nextmissionsPause1").Show(instant);
            else
                UI.GetPage("nextmissionsPause1").Hide(instant);
            if (missionsQueued <= 1)
                UI.Get<tk2dTextMesh>("descriptionForMissionQueuePause1").text = "+" + missionsQueued + " " + LocalizationManager.GetTermTranslation("missions queued desc");
            else
                UI.Get<tk2dTextMesh>("descriptionForMissionQueuePause1").text = "+" + missionsQueued + " " + LocalizationManager.GetTermTranslation("missions queued plural desc");
        }

        if (MissionPicker2.hasMission)
        {
            if (SaveObject.Get<Progress>().reachedBag || SaveObject.Get<Progress>().ngp > 0)
            {
                UI.GetPage("NoMoreMissionsPause").Hide(instant);
            }
            else
            {
                UI.GetPage("NoMoreMissionsPause1").Hide(instant);
            }
        }
        else
        {
            if (SaveObject.Get<Progress>().reachedBag || SaveObject.Get<Progress>().ngp > 0)
            {
                UI.GetPage("NoMoreMissionsPause").Show(instant);
            }
            else
            {
                UI.GetPage("NoMoreMissionsPause1").Show(instant);
            }
        }
    }

    public void SelectMyModEntry (UIItem itm)
    {
        itm.GetComponentInParent<ModEntry>().OnSelect();
    }

    internal bool TurnMeOn()
    {
        return !SaveObject.Get<Progress>().unlockedMods.Contains("bob");
    }

    public void ShowGlitchShop (UIItem itm)
    {
        UI.GetPage("sc_modShop").Show();
        SaveObject.Get<Progress>().glitchSeen = true;
        SaveObject.Get<Progress>().checkedGlitchForStuff = true;
        UpdateRecipeNumber();
        CheckForPopupsAndFingers();
    }

    public void ActivateScrollCamera (UIItem itm)
    {
    }

    public void DeactivateScrollCamera (UIItem itm)
    {
    }

    public void ShowMissionsInHud(UIItem itm)
    {
        if (!missionsShown)
        {
            missionsShown = true;
            PuppetMaster.GetStaticPuppet(GameState.Pause).CancelTween("tweenMissionPage");
            UI.Get("missionInHudPage", true).transform.DOLocalMoveX(-370, .3f);
            SaveObject.Get<Progress>().clickedMissions = true;
        }
        else
        {
            HideMissionsInHud();
        }
    }
    public void HideMissionsInHud()
    {
        missionsShown = false;
        UI.Get("missionInHudPage", true).transform.DOLocalMoveX(369.4663f, .3f);
    }

    public void FinishStrip3(UIItem itm)
    {
        if (SaveObject.Get<Progress>().ngp <= 0) 
            PlayGame(null);
        else
            NormalStart();
    }

    public void GiveCandy ()
    {
        UI.GetPage("pop_freeCandyShard").Show();
        UI.Get<tk2dTextMesh>("NumCandiesToGive").text = ((int)SaveObject.Get<Progress>().candyGiveaway*12).ToString();
    }

    public void GiveTheDust (UIItem itm)
    {
        addDustThisGame((int)SaveObject.Get<Progress>().candyGiveaway*12);
        UI.Get<NewGamePlusShop>("sc_newGamePlusShop").UpdateDust(false);
        SaveObject.Get<Progress>().candyGiveaway = 0;
    }

    public void BigBoomBack (UIItem itm)
    {
        if (showBig)
        {
            itm.transform.localScale = new Vector3(3, 3, 1);
            itm.transform.DOScale(1, 1.7f).SetEase(Ease.InQuint);
            showBig = false;
        }
    }

    internal void FinishedRecipes ()
    {
        if (!SaveObject.Get<Progress>().characters.Contains("beast"))
        {
            SaveObject.Get<Progress>().characters.Add("beast");
        }
        UI.GetPage("pop_RecipeBookCompleted").Show();
        theNextAction = delegate () 
        {
            UI.GetPage("pop_beastUnlocked").Show();
        };
    }

    public void ChangePeopleMaybe (UIItem itm)
    {
        if (!SaveObject.Get<Progress>().activeMods.Contains("launchaSwitch"))
        {
            return;
        }
        GameMaster.caller.Call("destroyFairies");
        var go = GameObject.FindObjectOfType<MainChar>().gameObject;
        var pos = go.transform.position;
        var wasPaparazzi = MainChar.instance.isPaparazzi;
        Destroy(go);
        SaveObject.Get<ConfigureStats>().currentChar++;
        GameHelper.instance.CycleChar2();
        GameMaster.sessionStats.currentChar = SaveObject.Get<Progress>().characters[SaveObject.Get<ConfigureStats>().currentChar];
        GameObject po = Instantiate(Resources.Load(GameMaster.sessionStats.currentChar)) as GameObject;
        po.transform.position = pos;
        MainChar.instance.flashExplosion();
        MainChar.instance.isPaparazzi = wasPaparazzi;
        Resources.UnloadUnusedAssets();
    }

    public static long RealProgress()
    {
        long good = SaveObject.Get<KongStats>().earn2;
        good = (long)System.Math.Sqrt(good) * 1000;
        good += (long)System.Math.Sqrt(9e18) * 1000 * SaveObject.Get<KongStats>().earn3;
        return good;
    }

    public void ShowCloudPopUp(UIItem itm)
    {
        if (!SaveObject.Get<KongStats>().wantCloud)
        {
            UI.GetPage("pop_useCloud").Show();
        }
        else
        {
            UI.GetPage("pop_useCloudAlreadyEnabled").Show();
        }
    }

    public void BuyCloner(UIItem itm)
    {
        var isInSale = SaveObject.Get<Progress>().currentSale == "t10_candycloner";
        KongregateGameObject.instance.BuySomething(isInSale ? "t05_candycloner_flash" : "t10_candycloner");
        KongregateGameObject.instance.SetStoreAnalytics("mission screen", "permanent premium");
        HideMe(itm);
    }

    internal void GetCandyDoubler()
    {
        UI.Get<CandyBar>("CandyBarInMissions").UpdateGauge((int)SaveObject.Get<Progress>().candiesTotal,
            amountOfAssignedCandies, (long)SaveObject.Get<Progress>().candyDust, true);
    }

    public void BigSplosion (UIItem itm)
    {
        UIControl.canControl = false;
        PuppetMaster.WaitToDo(delegate () {
            itm.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
            AudioController.Play("BB3_SFX_Pinata_Celebration_Chime");
            Puppet.instantiate("ui/cardSparkles",
                    itm.transform.position - new Vector3(Random.Range(-50, 50), Random.Range(-50, 50), -1));
            Puppet.instantiate("ui/cardSparkles",
                    itm.transform.position - new Vector3(Random.Range(-50, 50), Random.Range(-50, 50), -1));
            PuppetMaster.WaitToDo(() =>
            {
                Puppet.instantiate("ui/cardSparkles",
                        itm.transform.position - new Vector3(Random.Range(-50, 50), Random.Range(-50, 50), -1));
            }, 1);
            PuppetMaster.WaitToDo(() =>
            {
                Puppet.instantiate("ui/cardSparkles",
                        itm.transform.position - new Vector3(Random.Range(-50, 50), Random.Range(-50, 50), -1));
            }, 2);
            PuppetMaster.WaitToDo(() =>
            {
                Puppet.instantiate("ui/cardSparkles",
                        itm.transform.position - new Vector3(Random.Range(-50, 50), Random.Range(-50, 50), -1));
            }, 5);
            PuppetMaster.WaitToDo(() =>
            {
                Puppet.instantiate("ui/cardSparkles",
                        itm.transform.position - new Vector3(Random.Range(-50, 50), Random.Range(-50, 50), -1));
            }, 2);
            PuppetMaster.WaitToDo(() =>
            {
                Puppet.instantiate("ui/cardSparkles",
                        itm.transform.position - new Vector3(Random.Range(-50, 50), Random.Range(-50, 50), -1));
            }, 4);
            PuppetMaster.WaitToDo(() =>
            {
                Puppet.instantiate("ui/cardSparkles",
                        itm.transform.position - new Vector3(Random.Range(-50, 50), Random.Range(-50, 50), -1));
            }, 10);
            PuppetMaster.WaitToDo(() =>
            {
                UIControl.canControl = true;
            }, 25);
            itm.transform.localScale = new Vector3(2f, 2f, 1);
            itm.transform.DOScale(1, .35f).SetEase(Ease.OutBack);
        }, 15);
    }
}

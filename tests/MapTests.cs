// The world map, the islands, the stage map, quests, hearts and gems, as a player
// reaches them in the host's scenes.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests {
    // A game past the first visit (tutorial and helps seen), on the given save (default: a fresh one).
    static GameHost Started(string save = null) {
        var game = new GameHost(save);
        PlayerPrefs.SetInt("TUTORIAL", 1);
        PlayerPrefs.SetInt("HELPER_WORLD", 1);
        PlayerPrefs.SetInt("HELPER_MAIN", 1);
        return game;
    }

    // The world map after its loading screen, without the popups of the game's first entry.
    static GameHost World(GameHost game = null) {
        game = game ?? Started();
        Envirement.Instance.isGameOn = false;
        game.Load("WorldMenu");
        game.Wait(2f);
        return game;
    }

    static T Field<T>(object o, string name) {
        return (T)Placeholders.Field(o.GetType(), name).GetValue(o);
    }

    static PlayerInfo Player => Envirement.Instance.playerInfo;

    static void NoErrors(GameHost game) {
        Assert.True(game.Errors.Count == 0, string.Join("\n", game.Errors));
    }

    // The finger drags the map; NextArea moves to the next island; the selected island tapped again opens the
    // stage map.
    [Fact]
    public void WorldMapDragsAndTheSelectedIslandOpensTheStageMap() {
        var game = World();
        var map = UnityEngine.Object.FindObjectOfType<DragController>().transform;
        var clouds = GameObject.Find("Clouds").transform;
        Vector3 cloudsBefore = clouds.localPosition;
        Assert.Equal(new Vector3(-200, 300, 0), map.localPosition);   // island 0 in the middle
        game.Do("touch 640 360");
        game.Do("touch 540 260");
        game.Do("release");
        game.Wait(1f);
        Assert.True(map.localPosition.x <= -300 && map.localPosition.y <= 200, "map at " + map.localPosition);
        Assert.True(clouds.localPosition.x < cloudsBefore.x && clouds.localPosition.y < cloudsBefore.y);

        game.Do("call WorldMenuController.NextArea");
        game.Wait(1f);
        Assert.Equal(new Vector3(-500, -100, 0), map.localPosition);
        Assert.Equal(0, Envirement.Instance.selectArea);                 // island 1 is locked: not chosen
        Vector3 onIsland0 = GameObject.Find("Island0").GetComponent<IslandButton>().CharPos.position;
        Assert.True(Vector3.Distance(onIsland0, UnityEngine.Object.FindObjectOfType<PlayButtonController>()
            .transform.position) < 0.01f);                               // the balloon moved with the map

        // the options' BGM toggle stops and restarts the map's music
        var music = UnityEngine.Object.FindObjectOfType<WorldMenuController>().GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        game.Do("call WorldMenuController.Option");
        game.Do("call OptionController.SetBGM");
        Assert.False(music.isPlaying);
        game.Do("call OptionController.SetBGM");
        Assert.True(music.isPlaying);

        game.Do("call IslandButton[0].ClickEvent");
        game.Wait(1f);
        Assert.Equal(new Vector3(-200, 300, 0), map.localPosition);
        Assert.Equal("WorldMenu", game.Scene);
        game.Do("call IslandButton[0].ClickEvent");
        Assert.True(game.WaitFor(() => game.Scene == "MainMenu", 3f));
        NoErrors(game);
    }

    // The first visit shows the ticket tutorial; two taps on it lead to the stage map.
    [Fact]
    public void FirstVisitTutorialLeadsToTheStageMap() {
        var game = new GameHost().Load("WorldMenu");
        game.Wait(4.5f);
        var tutorial = UnityEngine.Object.FindObjectOfType<TutorialTextEditer>();
        Assert.Contains("Free Pass Ticket", tutorial.label_text.text);
        Assert.Equal(1, Player.TutorialState);
        game.Do("call TutorialTextEditer.Click");
        game.Wait(0.5f);
        Assert.Contains("Dry Dry Land", tutorial.label_text.text);
        game.Do("call TutorialTextEditer.Click");
        Assert.True(game.WaitFor(() => game.Scene == "MainMenu", 3f));
        NoErrors(game);
    }

    // Escape closes the helps of the first visit first, then opens Exit; Exit quits.
    [Fact]
    public void EscapeClosesTheHelpsThenOpensExit() {
        var game = new GameHost();
        PlayerPrefs.SetInt("TUTORIAL", 1);
        game.Load("WorldMenu");
        game.Wait(2f);
        var world = UnityEngine.Object.FindObjectOfType<WorldMenuController>();
        Assert.True(Field<GameObject>(world, "helperObject1").activeSelf);
        Assert.Equal(1, Player.HelperWorld);
        game.Do("key Escape");
        game.Do("key Escape");
        Assert.False(Field<GameObject>(world, "helperObject2").activeSelf);
        Assert.Null(UnityEngine.Object.FindObjectOfType<ExitController>());
        game.Do("key Escape");
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<ExitController>());
        game.Do("call ExitController.ExitStart");
        Assert.True(Engine.QuitRequested);
    }

    // A tampered save shows the warning popup on the world map; its OK quits.
    [Fact]
    public void TamperedSaveQuitsFromTheWorldMap() {
        var game = Started();
        PlayerPrefs.SetString("GEM", "tampered");
        Assert.Equal(0, Player.gem);
        Assert.True(Envirement.Instance.isHack);
        game.Load("WorldMenu");
        game.Wait(2f);
        game.Do("call PopupController.Ok");
        Assert.True(Engine.QuitRequested);
    }

    // A locked island with a ticket opens the unlock panel; unlocking spends the ticket, opens and saves the
    // area, and goes on to its stage map.
    [Fact]
    public void ATicketUnlocksAnIsland() {
        var game = World();
        Envirement.Instance.AddTicket(1);
        game.Do("call IslandButton[2].ClickEvent");
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<UnLockController>());
        game.Do("call UnLockController.UnLock");
        Assert.True(Envirement.Instance.GetArea(2).isOpen);
        Assert.Equal(0, Envirement.Instance.GetTicket());
        Assert.True(game.WaitFor(() => game.Scene == "MainMenu", 3f));
        game.Wait(1f);
        Assert.Equal("stage_btn_10", GameObject.Find("stage_btn_10").name);
        NoErrors(game);

        var again = new GameHost(game.SaveFolder);
        Assert.True(Envirement.Instance.GetArea(2).isOpen);
        Assert.Equal(2, Envirement.Instance.selectArea);
        Assert.Equal(0, Envirement.Instance.GetTicket());
    }

    // Without a ticket a locked island stays locked; the popup's OK opens the duty-free ticket page.
    [Fact]
    public void NoTicketLeadsToTheDutyFreeTicketPage() {
        var game = World();
        Envirement.Instance.OpenArea(3);
        Assert.False(Envirement.Instance.GetArea(3).isOpen);
        game.Do("call IslandButton[3].ClickEvent");
        Assert.Null(UnityEngine.Object.FindObjectOfType<UnLockController>());
        game.Do("call PopupController.Ok");
        var duty = UnityEngine.Object.FindObjectOfType<DutyFreeController>();
        Assert.Equal(DutyFreeController.Page.TICKET, duty.page);
        Assert.True(duty.pages[(int)DutyFreeController.Page.TICKET].activeSelf);
        Assert.False(duty.pages[(int)DutyFreeController.Page.MAIN].activeSelf);
        Assert.False(Envirement.Instance.GetArea(3).isOpen);
        NoErrors(game);
    }

    // A stage button opens the stage info; Start spends a heart and goes Loading -> stage_build.
    [Fact]
    public void StageStartSpendsAHeartAndLoadsTheStage() {
        var game = Started().Load("MainMenu");
        game.Wait(2.5f);
        int hearts = Player.heart;
        game.Do("call StageButton.IsSelect");
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<StageInfoController>());
        game.Do("call StageInfoController.StageStart");
        Assert.Equal(hearts - 1, Player.heart);
        NoErrors(game);
        Assert.True(game.WaitFor(() => game.Scene == "stage_build", 3f));
        Assert.Equal(new[] { "MainMenu", "Loading", "stage_build" }, game.Scenes);
        Assert.Equal(0, Envirement.Instance.GetArea(0).selectStage);
    }

    // The stage info's goal is the number of flowers the stage's data places (three in stage 1-9).
    [Fact]
    public void StageInfoGoalCountsTheStageFlowers() {
        var game = Started();
        Envirement.Instance.GetArea(0).stages[8].isOpen = true;
        game.Load("MainMenu").Wait(2.5f);
        game.Do("call StageButton[8].IsSelect");
        Assert.Equal(8, Envirement.Instance.GetArea(0).selectStage);
        Assert.Equal("x 3", Field<UILabel>(UnityEngine.Object.FindObjectOfType<StageInfoController>(), "label_goal").text);
    }

    // The finger drags the stage path along x; the area's background follows over its own width.
    [Fact]
    public void StageMapDragsAlongItsPath() {
        var game = Started().Load("MainMenu");
        game.Wait(2.5f);
        var menu = UnityEngine.Object.FindObjectOfType<MainMenuController>();
        var drags = Field<System.Collections.Generic.List<DragController>>(menu, "dragList");
        Transform stages = drags[0].transform, area = drags[1].transform;
        Assert.Equal(10, UnityEngine.Object.FindObjectOfType<LineController>().lines.Count);
        Assert.Equal(-20f, stages.localPosition.x);                      // stage 1's balloon in view
        float areaBefore = area.localPosition.x;
        game.Do("touch 640 360");
        game.Do("touch 440 300");
        game.Do("release");
        game.Wait(1f);
        Assert.True(stages.localPosition.x <= -220f && stages.localPosition.x >= drags[0].min.x, "at " + stages.localPosition);
        Assert.Equal(0f, stages.localPosition.y);
        Assert.Equal(areaBefore + (stages.localPosition.x + 20f) * drags[1].mag, area.localPosition.x, 1);
        NoErrors(game);
    }

    // The night background shows the stars; the day hides them.
    [Fact]
    public void NightShowsTheStars() {
        var game = Started();
        Envirement.Instance.isBackground = 2;
        game.Load("MainMenu");
        game.Wait(0.5f);
        Assert.False(UnityEngine.Object.FindObjectOfType<MainMenuController>().isday);
        Assert.True(GameObject.Find("NightStars").transform.GetChild(0).gameObject.activeSelf);
        Envirement.Instance.isBackground = 1;                            // the options' "day"
        game.Wait(0.1f);
        Assert.False(GameObject.Find("NightStars").transform.GetChild(0).gameObject.activeSelf);
    }

    // With no heart, Start opens a popup whose OK opens the heart store; no heart is spent, no stage loads.
    [Fact]
    public void NoHeartLeadsToTheHeartStore() {
        var game = Started();
        Player.heart = 0;
        game.Load("MainMenu");
        game.Wait(2.5f);
        game.Do("call StageButton.IsSelect");
        game.Do("call StageInfoController.StageStart");
        game.Do("call PopupController.Ok");
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<HeartStoreController>());
        game.Wait(2f);
        Assert.Equal("MainMenu", game.Scene);
        Assert.Equal(0, Player.heart);
    }

    // The stage buttons show lock, open and clear with stars from the saved stages.
    [Fact]
    public void StageButtonsShowLockAndStars() {
        var first = Started();
        Envirement.Instance.SetStageScore(0, 0, 500, 2);
        Envirement.Instance.SetStageOpen(0, 1);
        var game = new GameHost(first.SaveFolder).Load("MainMenu");
        game.Wait(1f);
        StageButton Button(int n) => GameObject.Find("stage_btn_" + n).GetComponent<StageButton>();
        var clear = Button(1);
        Assert.True(Field<GameObject>(clear, "_clear").activeSelf);
        Assert.Equal(new[] { true, true, false }, Field<GameObject[]>(clear, "_star").Select(s => s.activeSelf));
        var open = Button(2);
        Assert.True(Field<GameObject>(open, "_no").activeSelf);
        Assert.False(Field<GameObject>(open, "_lock").activeSelf);
        Assert.True(open.GetComponent<UIButton>().enabled);
        var locked = Button(3);
        Assert.True(Field<GameObject>(locked, "_lock").activeSelf);
        Assert.False(locked.GetComponent<UIButton>().enabled);
        // the balloon waits at the last open stage
        Assert.Equal(1, Envirement.Instance.GetArea(0).selectStage);
        Assert.Equal(open.transform.localPosition + Vector3.up * 90f,
            UnityEngine.Object.FindObjectOfType<PlayButtonController>().transform.localPosition);
        NoErrors(game);
    }

    // A quest done five times shows the quest button; the window's first-visit help closes by its button, then
    // the back key closes the window; its box spins the wheel, which pays out and marks the quest clear (saved); the
    // box can't be opened twice.
    [Fact]
    public void ADoneQuestSpinsTheWheel() {
        var game = Started();
        Player.isQuest1Count = 5;
        World(game);
        var world = UnityEngine.Object.FindObjectOfType<WorldMenuController>();
        Assert.True(Field<GameObject>(world, "questButton").activeSelf);
        int gem = Player.gem, heart = Player.heart, items = Enumerable.Range(0, 6).Sum(i => Player.GetItemCount((Envirement.ItemInfo)i));
        game.Do("call WorldMenuController.Quest");
        // the first visit's help: the back key waits for it; its close button hides it
        var quest = UnityEngine.Object.FindObjectOfType<QuestController>();
        game.Do("key Escape");
        Assert.True(Field<GameObject>(quest, "tutorial").activeSelf);
        game.Do("call TutorialTextEditer.Close");
        Assert.False(Field<GameObject>(quest, "tutorial").activeSelf);
        game.Do("call QuestController.Quest1Open");
        var wheel = UnityEngine.Object.FindObjectOfType<WheelController>();
        Assert.True(Player.isQuest1Clear);
        var reward = WheelController.rewards[wheel.select];
        Assert.Equal(reward.type == WheelController.RewardType.GEM ? reward.count : 0, Player.gem - gem);
        Assert.Equal(reward.type == WheelController.RewardType.HEART ? reward.count : 0, Player.heart - heart);
        Assert.Equal(reward.type == WheelController.RewardType.ITEM ? reward.count : 0,
            Enumerable.Range(0, 6).Sum(i => Player.GetItemCount((Envirement.ItemInfo)i)) - items);
        game.Wait(3.5f);
        Assert.Equal(reward.text, Field<UILabel>(wheel, "label_reward").text);
        Assert.Equal(Player.gem.ToString(), Field<UILabel>(Field<GemInfo>(world, "geminfo"), "count").text);
        Assert.Equal(Player.heart.ToString(), Field<UILabel>(Field<HeartInfo>(world, "heartinfo"), "count").text);
        game.Do("call WheelController.Close");
        Assert.False(Field<GameObject>(world, "questButton").activeSelf);
        game.Do("call QuestController.Quest1Open");
        Assert.Null(UnityEngine.Object.FindObjectOfType<WheelController>());
        game.Do("key Escape");
        Assert.Null(UnityEngine.Object.FindObjectOfType<QuestController>());
        NoErrors(game);

        new GameHost(game.SaveFolder);
        Assert.True(Player.isQuest1Clear);
    }

    // Hearts refill one every 20 minutes while the game is off; the maps show the count and the time to the
    // next heart; both survive a restart.
    [Fact]
    public void HeartsRefillAndShowTheirTimer() {
        var game = Started();
        Player.heart = 2;
        SaveHeartTimer(DateTime.Now.AddMinutes(-45));
        World(game);
        Assert.Equal(4, Player.heart);
        var info = UnityEngine.Object.FindObjectOfType<HeartInfo>();
        Assert.Equal("4", Field<UILabel>(info, "count").text);
        string timer = Field<UILabel>(info, "timer").text;
        Assert.True(timer == "15:00" || timer == "14:59", timer);
        game.Do("call HeartInfo.HeartStoreOpen");
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<HeartStoreController>());

        new GameHost(game.SaveFolder);
        Assert.Equal(4, Player.heart);
        Assert.True(PlayerPrefs.HasKey("HEART_TIMER"));
    }

    // The refill rules - a heart per full 20 minutes, no more than 5, spending from full starts the timer.
    [Fact]
    public void HeartRefillRules() {
        var game = Started();
        Player.heart = 3;
        SaveHeartTimer(DateTime.Now.AddHours(-3));
        game.Load("MainMenu");
        game.Wait(1.5f);
        Assert.Equal(5, Player.heart);
        var hearts = UnityEngine.Object.FindObjectOfType<HeartController>();
        hearts.ComsumeHeart();
        Assert.Equal(4, Player.heart);
        Assert.True((DateTime.Now - Player.heartTimer).TotalSeconds < 5);
        hearts.AddHeart(10);
        Assert.Equal(14, Player.heart);

        Player.heart = 1;
        DateTime start = DateTime.Now.AddMinutes(-19);
        SaveHeartTimer(start);
        hearts.Init();
        Assert.Equal(1, Player.heart);
        SaveHeartTimer(start.AddMinutes(-41));
        hearts.Init();
        Assert.Equal(4, Player.heart);
        Assert.Equal(start.AddMinutes(-41).AddMinutes(60), Player.heartTimer);
    }

    static void SaveHeartTimer(DateTime t) {
        PlayerPrefs.SetString("HEART_TIMER", ConfigurationLibrary.CryptoString.Encrypt(t.ToBinary().ToString()));
    }

    // Not signed in, the record and achievement buttons hide; signed in, the maps report progress and the
    // buttons ask for the boards.
    [Fact]
    public void LeaderboardButtonsFollowTheSignIn() {
        var game = World();
        var world = UnityEngine.Object.FindObjectOfType<WorldMenuController>();
        Assert.False(Field<GameObject>(world, "btn_record").activeSelf);
        Assert.False(Field<GameObject>(world, "achiButton").activeSelf);
        Assert.Empty(SocialController.Instance.requests);

        SocialController.Instance.isLogin = true;
        Envirement.Instance.SetStageScore(0, 0, 300, 3);
        game.Load("MainMenu");
        game.Wait(1f);
        var menu = UnityEngine.Object.FindObjectOfType<MainMenuController>();
        Assert.True(Field<GameObject>(menu, "btn_record").activeSelf);
        Assert.Contains("SetAchivStage 1", SocialController.Instance.requests);
        Assert.Contains("SetAchivStar 3", SocialController.Instance.requests);
        game.Do("call MainMenuController.Record");
        game.Do("call MainMenuController.Achivement");
        Assert.Contains("OpenLeaderboard", SocialController.Instance.requests);
        Assert.Contains("OpenAchiv", SocialController.Instance.requests);
        NoErrors(game);
    }

    // The first world map of the day shows the fortune cookie and of a run the duty-free promo; "don't show"
    // is saved for the day, so the next run shows neither.
    [Fact]
    public void PromoPopupAndNotices() {
        var game = Started().Load("WorldMenu");
        game.Wait(2f);
        Assert.NotNull(GameObject.Find("FortuneCookie(Clone)"));              // the day's first visit
        var promo = UnityEngine.Object.FindObjectOfType<PopADController>();
        Assert.Equal(PopADController.Type.TYPE_AD1, promo.type);
        game.Do("call PopADController.DontShowToday");
        game.Do("call PopADController.GoDutyFree");
        Assert.Equal(DutyFreeController.Page.MAIN, UnityEngine.Object.FindObjectOfType<DutyFreeController>().page);
        Assert.Null(UnityEngine.Object.FindObjectOfType<PopADController>());
        Assert.False(Envirement.Instance.isPopupAd1);
        NoErrors(game);

        var again = new GameHost(game.SaveFolder).Load("WorldMenu");
        again.Wait(2f);
        Assert.Null(UnityEngine.Object.FindObjectOfType<PopADController>());
        Assert.Null(GameObject.Find("FortuneCookie(Clone)"));
        NoErrors(again);
    }

    // A warning booked for the world map shows once, before the promos, and closes itself.
    [Fact]
    public void WarningPopupShowsOnce() {
        var game = Started();
        Envirement.Instance.isPopupWarning = true;
        game.Load("WorldMenu");
        game.Wait(0.5f);
        Assert.Null(UnityEngine.Object.FindObjectOfType<PopADController>());
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<warningController>());
        game.Do("call warningController.ExitObject");
        Assert.Null(UnityEngine.Object.FindObjectOfType<warningController>());
        Assert.False(Envirement.Instance.isPopupWarning);
    }

    // With mileage for a ticket and a locked area left, the entry popup offers the ticket page.
    [Fact]
    public void TicketPromoWhenMileageAllows() {
        var game = Started();
        Envirement.Instance.isPopupAd1 = false;
        Player.mileage = 30;
        game.Load("WorldMenu");
        game.Wait(2f);
        Assert.Equal(PopADController.Type.TYPE_TICKET, UnityEngine.Object.FindObjectOfType<PopADController>().type);
        game.Do("call PopADController.Close");
        Assert.True(Envirement.Instance.isPopupTicket);
        Assert.Equal(Envirement.Focus.WORLD, Envirement.Instance.isFocus);
    }
}

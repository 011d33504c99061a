// The Option window, sharing a screenshot, the data patch and the date picker, run as the program
// runs them; then the rules they rest on (language, notification times, what the patch downloads and when it asks).
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class OptionTests {
    // The Option window, opened by the world map's button.
    static OptionController OpenOptions(GameHost game) {
        if (game.Scene != "WorldMenu") {
            game.Load("WorldMenu");
            game.Wait(1f);
        }
        game.Do("call WorldMenuController.Option");
        return Object.FindObjectOfType<OptionController>();
    }

    static T Field<T>(object o, string name) {
        return (T)Placeholders.Field(o.GetType(), name).GetValue(o);
    }

    // Toggles and choices tapped in the Option window are saved and come back after a restart.
    [Fact]
    public void OptionsAreSavedAndReadBackAfterARestart() {
        var game = new GameHost();
        OpenOptions(game);
        foreach (string tap in new[] { "SetBGM", "SetSFX", "SetVibrate", "NightOnly", "Voice2", "SetSFX" })
            game.Do("call OptionController." + tap);
        game.Do("call OptionController.OpenFacebook");
        game.Do("call OptionController.Close");
        Assert.Null(Object.FindObjectOfType<OptionController>());
        Assert.Contains("https://www.facebook.com/floatyballon/", Engine.OpenedUrls);

        var again = new GameHost(game.SaveFolder);
        OptionController option = OpenOptions(again);
        Envirement env = Envirement.Instance;
        Assert.False(env.isBGM);
        Assert.True(env.isSfx);     // tapped twice: back on
        Assert.False(env.isVibrate);
        Assert.Equal(2, env.isBackground);
        Assert.Equal(1, env.isVoice);
        Assert.False(Field<ToggleButton>(option, "bgm").isValue);
        Assert.True(Field<ToggleButton>(option, "sfx").isValue);
        Assert.Equal(new[] { false, false, true, false }, Field<ToggleButton[]>(option, "bgsetBtn").Select(t => t.isValue));
        Assert.Equal(new[] { false, true }, Field<ToggleButton[]>(option, "voiceBtn").Select(t => t.isValue));
        Assert.Empty(again.Errors);
    }

    // The language switches the texts and fonts of the screens opened after it, and is kept.
    [Fact]
    public void LanguageSwitchesTextsAndIsKept() {
        var game = new GameHost();
        game.Load("WorldMenu");
        game.Wait(1f);
        Envirement.Instance.languege = "eng";   // the phone's language, set for the test
        OpenOptions(game);
        UILabel title = GameObject.Find("Title").GetComponent<UILabel>();
        Assert.Equal("Option", title.text);
        game.Do("call OptionController.Close");

        Envirement.Instance.languege = "kor";
        OptionController option = OpenOptions(game);
        title = GameObject.Find("Title").GetComponent<UILabel>();
        Assert.Equal("옵션", title.text);
        Assert.Equal("Kor_Font", title.bitmapFont.name);
        LanguegeChangeObject credit = option.GetComponentInChildren<LanguegeChangeObject>();
        Assert.True(credit.kor_obj.activeSelf);
        Assert.False(credit.eng_obj.activeSelf);

        new GameHost(game.SaveFolder);
        Assert.Equal("kor", Envirement.Instance.languege);
    }

    // Push on schedules the hearts-full, fortune, mission and play reminders at their times; off clears them.
    [Fact]
    public void PushSchedulesNotificationsAtTheirTimes() {
        var game = new GameHost();
        OpenOptions(game);
        Envirement env = Envirement.Instance;
        env.languege = "eng";
        env.playerInfo.heart = 2;
        DateTime timer = env.playerInfo.heartTimer;
        game.Do("call OptionController.SetPush");
        Assert.False(env.isPush);
        Assert.Empty(LocalNotificationController.Instance.schedule);

        DateTime now = DateTime.Now;
        game.Do("call OptionController.SetPush");
        Assert.True(env.isPush);
        var schedule = LocalNotificationController.Instance.schedule;
        var heart = schedule.Single(n => n.id == "heart");
        Assert.Equal(timer.AddMinutes(2 * 20 + 40), heart.time);   // 20 minutes a heart, the last one after 40
        Assert.Equal("Full of Hearts.", heart.text);
        Assert.Equal(now.Date.AddDays(1).AddHours(9), schedule.Single(n => n.id == "fortune").time);
        Assert.Equal(now.Hour < 15, schedule.Any(n => n.id == "mission" && n.time == now.Date.AddHours(15)));
        Assert.Equal(now.Hour < 12, schedule.Any(n => n.id == "game1" && n.time == now.Date.AddHours(12)));
        Assert.Equal(now.Hour < 18, schedule.Any(n => n.id == "game2" && n.time == now.Date.AddHours(18)));
        Assert.Contains(game.Output, l => l.StartsWith("[notification] scheduled fortune"));

        // hearts full: nothing to announce
        env.playerInfo.heart = 5;
        game.Do("call OptionController.SetPush");
        game.Do("call OptionController.SetPush");
        Assert.DoesNotContain(LocalNotificationController.Instance.schedule, n => n.id == "heart");
    }

    // Sharing (here in the endless run) pauses the game, flashes, writes the screenshot, hands it to the share
    // plugin and resumes.
    [Fact]
    public void ShareWritesTheScreenshotAndCallsTheSharePlugin() {
        var game = new GameHost().Load("InfinityFly_build");
        game.Wait(6f);
        AndroidJavaClass.Calls.Clear();
        game.Do("call ShareSNS.ShareSns");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Object.FindObjectOfType<InfinityFlyGameController>().isPause);
        Assert.True(game.WaitFor(() => AndroidJavaClass.Calls.Any(c => c.Contains("Sharing.Share(")), 5f),
            string.Join("\n", game.Errors));
        Assert.True(File.Exists(Path.Combine(game.SaveFolder, "screenshot.png")));
        Assert.Equal(File.ReadAllBytes(Path.Combine(game.SaveFolder, "screenshot.png")),
            File.ReadAllBytes(Path.Combine(game.SaveFolder, "share_image.png")));
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(game.Errors);
    }

    // A patch-server stand-in serving these files (name, size) under Android/.
    static PatchServer Server(params (string name, int size)[] files) {
        string folder = Path.Combine(Path.GetTempPath(), "patchtest-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(folder, "Android"));
        foreach (var f in files) File.WriteAllBytes(Path.Combine(folder, "Android", f.name), new byte[f.size]);
        return new PatchServer(folder);
    }

    // The Intro (the start's patch step), its patch window pointed at the server before it starts.
    static PatchController Intro(GameHost game, PatchServer server) {
        game.Load("Intro");
        PatchController patch = Object.FindObjectOfType<PatchController>();
        patch.patchUrl = server.HttpUrl;
        patch.ftpUrl = server.FtpUrl;
        return patch;
    }

    // Steps until done or 15 s of game time (the patch's progress frames take real time, as on a phone).
    static bool Until(GameHost game, Func<bool> done, Action each = null) {
        for (int i = 0; i < 15 * Commands.Fps && !done(); i++) {
            game.Step();
            each?.Invoke();
        }
        return done();
    }

    // The start asks the patch server, asks before a big download, downloads with its progress shown, then goes on.
    [Fact]
    public void PatchAsksThenDownloadsWithProgressAndGoesOn() {
        using (PatchServer server = Server(("stage.dat", 150000), ("notice.txt", 10))) {
            var game = new GameHost();
            PatchController patch = Intro(game, server);
            GameObject popup = patch.popup_network;
            Assert.True(Until(game, () => popup.activeSelf), string.Join("\n", game.Output));
            Assert.Equal("There is an update file of 146.49 KB.\nWould you download it?", patch.label_network.text);

            game.Do("call PatchController.StartDownloadOK");
            var seen = new System.Collections.Generic.HashSet<string>();
            Assert.True(Until(game, () => game.Scene != "Intro", () => {
                if (patch != null && patch.label_text.gameObject.activeInHierarchy) seen.Add(patch.label_text.text);
            }), string.Join("\n", game.Output));
            Assert.Contains("1/2", seen);
            Assert.Equal(150000, new FileInfo(Path.Combine(game.SaveFolder, "Android", "stage.dat")).Length);
            Assert.Equal(10, new FileInfo(Path.Combine(game.SaveFolder, "Android", "notice.txt")).Length);
            Assert.Equal(server.Version("android"), Envirement.Instance.versioncode);
            Assert.Contains("POST /patch.php versioncode=0&platform=android", server.Requests);
            Assert.Empty(game.Errors);
        }
    }

    // A small patch downloads without asking; a second start finds it all there; a server that can't be reached, or
    // that answers with an error page, lets the start go on.
    [Fact]
    public void PatchDownloadsOnlyWhatIsMissing() {
        string save;
        using (PatchServer server = Server(("notice.txt", 100))) {
            var game = new GameHost();
            save = game.SaveFolder;
            PatchController patch = Intro(game, server);
            bool asked = false;
            Assert.True(Until(game, () => game.Scene != "Intro", () => asked |= patch != null && patch.popup_network.activeSelf));
            Assert.False(asked);
            Assert.Equal(100, new FileInfo(Path.Combine(save, "Android", "notice.txt")).Length);
            Assert.Single(server.Requests, r => r.StartsWith("RETR"));

            var again = new GameHost(save);
            patch = Intro(again, server);
            Assert.True(Until(again, () => patch.version_state == "0" && patch.list_filepath.Count == 1));
            Assert.True(Until(again, () => again.Scene != "Intro"));
            Assert.Single(server.Requests, r => r.StartsWith("RETR"));
        }

        PatchServer gone = Server();
        gone.Dispose();
        var third = new GameHost(save);
        Intro(third, gone);
        Assert.True(Until(third, () => third.Scene != "Intro"));
        Assert.Contains(third.Output, l => l.StartsWith("Patch error"));

        string page = Path.Combine(Path.GetTempPath(), "patchtest-" + Guid.NewGuid().ToString("N") + ".html");
        File.WriteAllText(page, "<html>Service Unavailable</html>");
        var fourth = new GameHost(save);
        Intro(fourth, gone).patchUrl = new Uri(page).AbsoluteUri;
        Assert.True(Until(fourth, () => fourth.Scene != "Intro"), string.Join("\n", fourth.Output));
        Assert.Empty(fourth.Errors);
    }

    // A listed file the server can't give is not counted as downloaded: the patch stops there and the start goes on.
    [Fact]
    public void PatchStopsAtAFileThatFails() {
        using (PatchServer server = Server(("notice.txt", 10), ("stage.dat", 10))) {
            var game = new GameHost();
            PatchController patch = Intro(game, server);
            Assert.True(Until(game, () => patch.list_filepath.Count == 2));
            File.Delete(Path.Combine(server.Folder, "Android", "notice.txt"));
            var seen = new System.Collections.Generic.HashSet<string>();
            Assert.True(Until(game, () => game.Scene != "Intro", () => {
                if (patch != null) seen.Add(patch.label_text.text);
            }), string.Join("\n", game.Output));
            Assert.DoesNotContain("1/2", seen);
            Assert.DoesNotContain(server.Requests, r => r == "RETR /Android/stage.dat");
        }
    }

    // The date picker's wheels give back the date picked; a day the new month lacks falls back to the 1st.
    [Fact]
    public void DatePickerGivesBackThePickedDate() {
        var game = new GameHost();
        DatePicker picker = null;
        Engine.Build(() => {
            picker = new GameObject("DatePicker").AddComponent<DatePicker>();
            picker.datePicker = new GameObject("Year").AddComponent<IPTextPicker>();
            picker.monthPicker = new GameObject("Month").AddComponent<IPTextPicker>();
            picker.dayPicker = new GameObject("Day").AddComponent<IPTextPicker>();
        });
        Assert.Equal(DateTime.Now.Date, picker.selectedDate.Date);
        picker.SetDate(new DateTime(2024, 1, 31));
        game.Step();
        Assert.Equal(new DateTime(2024, 1, 31), picker.GetSelectedDateTime());

        picker.monthPicker.ResetPickerAtContentIndex(1);
        picker.monthPicker.cycler.onCyclerStopped();
        Assert.Equal(new DateTime(2024, 2, 1), picker.selectedDate);
        Assert.Equal(29, picker.dayPicker.labelsText.Count);
        picker.dayPicker.ResetPickerAtContentIndex(28);
        picker.dayPicker.cycler.onCyclerStopped();
        Assert.Equal(new DateTime(2024, 2, 29), picker.selectedDate);
    }
}

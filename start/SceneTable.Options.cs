// The host's table for the options, language and data patch: the Option window with its toggles wired to
// the controller as the editor wires them, a text and an object that follow the language, and the Intro's patch
// window pointed at the patch-server stand-in, which the run starts on 127.0.0.1 when the table is registered.
using System.IO;
using UnityEngine;

public static partial class SceneTable {
    static partial void Options() {
        Prefab("Game/UI/Option", Root("Option", null, typeof(OptionController))
            .Set("bgm", Toggle("BGM")).Set("sfx", Toggle("SFX")).Set("push", Toggle("Push")).Set("vibrate", Toggle("Vibrate"))
            .Set("bgsetBtn", Toggle("DayNight"), Toggle("DayOnly"), Toggle("NightOnly"), Toggle("Random"))
            .Set("voiceBtn", Toggle("Voice1"), Toggle("Voice2"))
            .With(Child("Title", null, typeof(UILabel), typeof(LanguegeChange)).Set("label_text", "@Option/Title").Empty("sprite_text")
                    .Set("kor", "옵션").Set("jap", "オプション").Set("chi_trad", "選項").Set("chi_simp", "选项").Set("eng", "Option")
                    .Set("fr", "Options").Set("gm", "Optionen").Set("it", "Opzioni").Set("pt", "Opções").Set("sp", "Opciones")
                    .Set("ru", "Настройки"),
                Child("Credit", null, typeof(LanguegeChangeObject)))
            .Buttons("Close", "OpenYoutube", "OpenFacebook", "OpenWebsite", "OpenNanoo"));
        // the toggles' taps, wired in the editor before the toggle's own handler (added in its Awake)
        Clicks("Game/UI/Option", "BGM", "SetBGM", "SFX", "SetSFX", "Push", "SetPush", "Vibrate", "SetVibrate",
            "DayNight", "DaynNight", "DayOnly", "DayOnly", "NightOnly", "NightOnly", "Random", "Random",
            "Voice1", "Voice1", "Voice2", "Voice2");
        // the patch window's OK sits on its question
        AfterScene("Intro", () => Within(GameObject.Find("Patch"), "Network", "StartDownloadOK"));
    }

    // A toggle button: the sprite shows off, the pressed sprite is the on one.
    static Obj Toggle(string name) {
        return Child(name, null, typeof(UISprite), typeof(UIButton), typeof(ToggleButton))
            .Set("mSpriteName", "option_off").Set("pressedSprite", "option_on");
    }

    // Buttons of a prefab wired to methods of the component on its root: pairs of child name and method name.
    static void Clicks(string prefab, params string[] pairs) {
        After(prefab, go => {
            MonoBehaviour target = go.GetComponent<MonoBehaviour>();
            for (int i = 0; i < pairs.Length; i += 2)
                go.transform.Find(pairs[i]).GetComponent<UIButton>().onClick.Add(new EventDelegate(target, pairs[i + 1]));
        });
    }

    // The Intro's patch window: its controller asks the patch-server stand-in on 127.0.0.1. The run starts it
    // when it first registers the table, serving Resources/Patch (src/Resources/Patch, copied next to the program),
    // unless the run has started one already (the tests start an empty one: nothing to download).
    public static PatchServer patchServer;
    static Obj Patch() {
        if (patchServer == null) patchServer = new PatchServer(Path.Combine(Engine.ResourcesRoot, "Patch"));
        return Root("Patch", null, typeof(PatchController))
            .Set("patchUrl", patchServer.HttpUrl).Set("ftpUrl", patchServer.FtpUrl)
            .Set("popup_network", Child("Network", null).Off()
                .With(Child("Text", null, typeof(UILabel)), Child("Text2", null, typeof(UILabel))))
            .Set("label_network", "@Patch/Network/Text").Set("label_network2", "@Patch/Network/Text2")
            .Set("pogressObj", Child("Progress", null, typeof(RealTimeFrames)).Off()
                .With(Child("Gage", null, typeof(UISprite)), Child("Count", null, typeof(UILabel))))
            .Set("gage", "@Patch/Progress/Gage").Set("label_text", "@Patch/Progress/Count")
            .Set("label_coment", Child("Comment", null, typeof(UILabel)).Off())
            .Off("indicator").Buttons("StartDownloadOK");
    }

    // The phone's frame clock while the patch shows its progress: the files come over the network in real time, so
    // these frames take real time too (1/60 s each), as on a phone, also when the commands come piped.
    public class RealTimeFrames : MonoBehaviour {
        void Update() {
            System.Threading.Thread.Sleep(1000 / 60);
        }
    }
}

// Save data - values encrypted in PlayerPrefs, read back after a restart; a tampered value takes Envirement.Error().
using UnityEngine;
using Xunit;

public class SaveDataTests {
    [Fact]
    public void ProgressIsEncryptedAndReadBackAfterARestart() {
        var first = new GameHost().Load("WorldMenu");
        Envirement env = Envirement.Instance;
        env.playerInfo.gem = 123;
        env.SetStageScore(0, 0, 4500, 2);
        env.isBGM = false;
        env.languege = "frn";
        Assert.DoesNotContain("123", PlayerPrefs.GetString("GEM", "123"));
        Assert.DoesNotContain("4500", PlayerPrefs.GetString("AREA1_STAGE_1", "4500"));

        new GameHost(first.SaveFolder).Load("WorldMenu");
        Envirement again = Envirement.Instance;
        Assert.NotSame(env, again);
        Assert.Equal(123, again.playerInfo.gem);
        Assert.Equal(4500, again.GetStageInfo(0, 0).score);
        Assert.Equal(2, again.GetStageInfo(0, 0).starCount);
        Assert.False(again.isBGM);
        Assert.Equal("frn", again.languege);
        Assert.False(again.isHack);
    }

    // The world map then warns in the popup every screen opens (Game/UI/Popup); its OK, pressed after the popup's
    // tween, runs the SetOKEvent callback, which quits.
    [Fact]
    public void TamperedValueTakesTheErrorPathAndThePopupQuits() {
        var first = new GameHost();
        Envirement.Instance.playerInfo.gem = 10;
        PlayerPrefs.SetString("GEM", PlayerPrefs.GetString("GEM").Substring(1) + "A");
        PlayerPrefs.Save();

        var second = new GameHost(first.SaveFolder).Load("WorldMenu");
        Assert.Equal(0, Envirement.Instance.playerInfo.gem);
        Assert.True(Envirement.Instance.isHack);
        PopupController popup = null;
        Assert.True(second.WaitFor(() => (popup = Object.FindObjectOfType<PopupController>()) != null, 1f));
        var tween = popup.GetComponent<TweenScale>();
        Assert.True(second.WaitFor(() => !tween.enabled, 1f));
        Assert.Equal(Vector3.one, popup.transform.localScale);
        Assert.False(Engine.QuitRequested);
        second.Do("call PopupController.Ok");
        Assert.True(Engine.QuitRequested);
        Assert.True(popup == null);
    }
}

// J27: save data - values encrypted in PlayerPrefs, read back after a restart; a tampered value takes Envirement.Error().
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

    [Fact]
    public void TamperedValueTakesTheErrorPath() {
        var first = new GameHost();
        Envirement.Instance.playerInfo.gem = 10;
        PlayerPrefs.SetString("GEM", PlayerPrefs.GetString("GEM").Substring(1) + "A");
        PlayerPrefs.Save();

        var second = new GameHost(first.SaveFolder).Load("WorldMenu");
        Assert.Equal(0, Envirement.Instance.playerInfo.gem);
        Assert.True(Envirement.Instance.isHack);
        second.Wait(1f);
        Assert.NotNull(Object.FindObjectOfType<PopupController>());
    }
}

// The host's table: scenes built as the editor would have saved them.
using System.Linq;
using UnityEngine;
using Xunit;

public class TableTests {
    // The table's scenes come with their serialized references filled, as the editor's scene would have them.
    [Fact]
    public void SceneReferencesAreFilled() {
        var game = new GameHost().Load("WorldMenu");
        var world = Object.FindObjectOfType<WorldMenuController>();
        Assert.NotNull(world);
        Assert.Same(world.gameObject, GameObject.FindGameObjectWithTag("HUDController"));
        Assert.NotNull(world.GetComponent<GemController>());
        foreach (var f in Placeholders.SerializedFields(typeof(WorldMenuController))) {
            object v = f.GetValue(world);
            Assert.True(v != null && !(v is Object o && o == null), f.Name + " is empty");
        }
        var loading2 = (GameObject)Placeholders.Field(typeof(WorldMenuController), "loading2").GetValue(world);
        Assert.False(loading2.activeSelf);
    }

    // A placeholder carries what the code takes from it: StageButton reads a UILabel from the object in `_no`.
    [Fact]
    public void PlaceholdersCarryWhatTheCodeTakes() {
        Assert.Contains(typeof(UILabel), Needs.Of(Placeholders.Field(typeof(StageButton), "_no")));
        var game = new GameHost().Load("WorldMenu");
        var prefab = (GameObject)Resources.Load("Game/UI/StageButton", typeof(GameObject));
        var copy = (GameObject)Object.Instantiate(prefab);
        var no = (GameObject)Placeholders.Field(typeof(StageButton), "_no").GetValue(copy.GetComponent<StageButton>());
        Assert.NotNull(no.GetComponent<UILabel>());
        Assert.Same(copy.transform, no.transform.parent);
    }

    // A field of a scene controller's type points to the scene's one; a prefab can't point into the scene.
    [Fact]
    public void SceneControllersAreNotDuplicated() {
        var game = new GameHost().Load("WorldMenu");
        game.Wait(1f);
        Assert.Single(Object.FindObjectsOfType<WorldMenuController>());
        Assert.Single(Object.FindObjectsOfType<SFXController>());
    }
}

// The desert's objects (stages 1-7 to 1-10), played from the host's table: the reward objects pay out when the
// balloon brings what they ask, the animals watch it, the rocks roll, the smoke weighs it down, the roly-poly
// rocks back.
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class DesertObjectTests {
    // The reward that rose out of a reward object: an active item under its spawner.
    static GameObject Reward(RewardObject o) {
        return o.spawner.GetComponentsInChildren<ItemController>().Select(i => i.gameObject)
            .FirstOrDefault(g => g.activeInHierarchy);
    }

    static string State(Animator a) {
        return (string)typeof(Animator).GetField("stateName", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(a);
    }

    // A wagon calls out when the balloon comes near; without the air it asks nothing happens; with it the air is
    // paid, the wagon plays and a reward rises out, caught once it is up; the light goes out. The second wagon too.
    [Fact]
    public void WagonsPayOutForAir() {
        var game = new GameHost();
        Random.InitState(1);
        GameController core = StageTests.Play(game, 0, 6);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        Wagon wagon = StageTests.Placed("Wagon").GetComponent<Wagon>();
        Vector3 at = wagon.transform.position;

        core.air = 5;
        b.transform.position = at + new Vector3(-2.5f, 3f, 0f);
        game.Wait(0.2f);
        Assert.True(wagon.exclamation.activeSelf);
        b.transform.position = at + new Vector3(0f, 0.75f, 0f);   // on the box, 5 air short
        game.Wait(1.5f);
        Assert.False(wagon.isReward);
        Assert.Null(Reward(wagon));

        core.air = 50;
        Assert.True(game.WaitFor(() => wagon.isReward, 0.2f));
        Assert.InRange(core.air, 39, 40);
        Assert.Equal(1, core.totalReward);
        Assert.True(game.WaitFor(() => Reward(wagon) != null && Reward(wagon).GetComponent<Collider2D>().enabled, 3f));
        GameObject reward = Reward(wagon);
        b.transform.position = reward.transform.position;
        Assert.True(game.WaitFor(() => !reward.activeSelf, 3f));
        Assert.True(game.WaitFor(() => !wagon.light.activeSelf, 1f));

        WagonVer2 wagon2 = StageTests.Placed("WagonVer2").GetComponent<WagonVer2>();
        b.transform.position = wagon2.transform.position + new Vector3(0f, 0.75f, 0f);
        Assert.True(game.WaitFor(() => Reward(wagon2) != null && Reward(wagon2).GetComponent<Collider2D>().enabled, 3f));
        Assert.Equal(2, core.totalReward);

        GameObject meerkat = StageTests.Placed("Meerkat");
        float z = Camera.main.transform.localPosition.z;
        b.transform.position = meerkat.transform.position + new Vector3(-1.5f, 0f, 0f);
        game.Wait(0.5f);
        Assert.Equal("meerkat", State(meerkat.GetComponent<Animator>()));
        Assert.True(Camera.main.transform.localPosition.z < z - 1f);
        Assert.Empty(game.Errors);
    }

    // A well pays out as the wagon does; a water tank paid with air lets out three drops, the balloon's water up by
    // three; a desert fox looks up with a heart when the balloon comes near, the camera zooming out.
    [Fact]
    public void WellTankAndFox() {
        var game = new GameHost();
        Random.InitState(1);
        GameController core = StageTests.Play(game, 0, 7);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        core.air = 60;

        Well well = StageTests.Placed("Well").GetComponent<Well>();
        b.transform.position = well.transform.position + new Vector3(0f, 1f, 0f);
        Assert.True(game.WaitFor(() => Reward(well) != null && Reward(well).GetComponent<Collider2D>().enabled, 3f));
        Assert.Equal(1, core.totalReward);

        WaterTank tank = StageTests.Placed("WaterTank").GetComponent<WaterTank>();
        b.transform.position = tank.transform.position + new Vector3(0f, 1f, 0f);
        Assert.True(game.WaitFor(() => tank.spawner.GetComponentsInChildren<WaterItem>().Length == 3, 3f));
        int water = core.water;
        b.transform.position = tank.spawner.transform.position;
        Assert.True(game.WaitFor(() => core.water == water + 3, 2f), "water " + core.water);

        DesertFox fox = StageTests.Placed("DesertFox").GetComponent<DesertFox>();
        float z = Camera.main.transform.localPosition.z;
        b.transform.position = fox.transform.position + new Vector3(-2f, 0f, 0f);
        game.Wait(0.5f);
        Assert.Equal("heart", State(fox.heart_ani));
        Assert.True(Camera.main.transform.localPosition.z < z - 1f);
        b.transform.position = fox.transform.position + new Vector3(-8f, 0f, 0f);
        Assert.True(game.WaitFor(() => State(fox.heart_ani) == "heart_idle", 4f));
        Assert.Empty(game.Errors);
    }

    // The small windmill gives its air at once and its sails turn; the big one after its turn. The oil pump's smoke
    // clings to the balloon and weighs it down for a while.
    [Fact]
    public void WindmillsAndOilSmoke() {
        var game = new GameHost();
        Random.InitState(1);
        GameController core = StageTests.Play(game, 0, 8);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);

        Windmill2 small = StageTests.Placed("Windmill2").GetComponent<Windmill2>();
        b.transform.position = small.transform.position + new Vector3(0f, 2.5f, 0f);
        game.Wait(0.1f);
        Assert.Equal(3, small.spawner.GetComponentsInChildren<AirItem>().Length);
        Assert.True(small.switchObj.GetComponent<TweenRotation>().enabled);

        Windmill mill = StageTests.Placed("Windmill").GetComponent<Windmill>();
        b.transform.position = mill.transform.position + new Vector3(0f, 2.5f, 0f);
        game.Wait(0.5f);
        Assert.True(mill.isReward);
        Assert.Empty(mill.spawner.GetComponentsInChildren<AirItem>());
        Assert.True(game.WaitFor(() => mill.spawner.GetComponentsInChildren<AirItem>().Length == 3, 2f));

        GameObject pump = StageTests.Placed("OilPump");
        float weight = b.body.gravityScale;
        b.transform.position = pump.transform.position + new Vector3(0f, 2.5f, 0f);
        Assert.True(game.WaitFor(() => b.body.gravityScale > weight, 6f));
        b.transform.position = pump.transform.position + new Vector3(-10f, 0f, 0f);
        Assert.True(game.WaitFor(() => b.body.gravityScale == weight, 5f));
        Assert.Empty(game.Errors);
    }

    // The rocks wait until the balloon flies into their area, then the wind rolls them along; one rolling onto the
    // balloon pinned against the ground bursts it. Time stop holds the roly-poly; pushed away, it rocks back.
    [Fact]
    public void RocksRollAndRolypolyComesBack() {
        var game = new GameHost();
        Random.InitState(1);
        GameController core = StageTests.Play(game, 0, 9);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);

        RockArea area = StageTests.Placed("RockArea").GetComponent<RockArea>();
        RockObject rock = area.rock[1];
        Vector3 rest = rock.transform.position;
        game.Wait(1f);
        Assert.Equal(rest, rock.transform.position);
        b.transform.position = rest + new Vector3(3f, 0f, 0f);
        Assert.True(game.WaitFor(() => rock.transform.position.x > rest.x + 0.5f, 2f), "rock at " + rock.transform.position);
        Assert.True(game.WaitFor(() => b._state == BalloonController.BalloonState.STATE_DEATH, 3f), "rock at " + rock.transform.position);
        Assert.Equal(0, core.air);

        game = new GameHost();
        core = StageTests.Play(game, 0, 9);
        b = core.balloon;
        b.SetBalloonControll(false);
        GameObject toy = StageTests.Placed("Rolypoly");
        Transform body = toy.transform.Find("Body");
        core.SetTimeStop(true);
        body.position = toy.transform.position + new Vector3(2f, 0f, 0f);
        game.Wait(1f);
        Assert.Equal(toy.transform.position.x + 2f, body.position.x, 3);
        core.SetTimeStop(false);
        Assert.True(game.WaitFor(() => (body.position - toy.transform.position).magnitude < 0.5f, 4f), "at " + body.position);
        Assert.Empty(game.Errors);
    }
}

// The street's objects (area 4, stages 4-6 to 4-10) in their stages: what the balloon touching or nearing them does.
using System.Linq;
using UnityEngine;
using Xunit;
using static StageTests;
using State = BalloonController.BalloonState;

public class StreetObjectTests {
    // A stage of area 4 (stage 6-10), the balloon held still where the test puts it.
    static BalloonController Street(GameHost game, int stage, out GameController core) {
        core = Play(game, 3, stage - 1);
        core.balloon.SetBalloonControll(false);
        return core.balloon;
    }

    // The hydrant's valve, touched with enough air, opens it: 2 s later a reward sits on the spout, and it can be
    // taken. The fire truck's switch raises its ladder to the fire; its reward comes out there 5 s later.
    [Fact]
    public void HydrantAndFireTruckGiveRewards() {
        var game = new GameHost();
        Random.InitState(2);   // the usual reward: air
        BalloonController b = Street(game, 6, out GameController core);
        GameObject hydrant = Placed("Hydrant");
        Transform spawner = hydrant.transform.Find("Spawner");
        b.transform.position = hydrant.transform.position + new Vector3(0f, 1.2f, 0f);   // on the valve
        Assert.True(game.WaitFor(() => core.totalReward == 1, 0.2f));
        b.transform.position = hydrant.transform.position + new Vector3(-4f, 3f, 0f);
        game.Wait(1.5f);
        Assert.Equal(0, spawner.childCount);
        Assert.True(game.WaitFor(() => spawner.childCount == 1, 1f));
        GameObject reward = spawner.GetChild(0).gameObject;
        Assert.True(reward.activeSelf && reward.GetComponent<AirItem>() != null);
        game.Wait(1.2f);   // risen off the spout
        core.air = 20;
        b.transform.position = reward.transform.position;
        Assert.True(game.WaitFor(() => core.air >= 29, 1f));

        game = new GameHost();
        b = Street(game, 7, out core);
        GameObject truck = Placed("FireTruck");
        Transform ladder = truck.transform.Find("Ladder");
        spawner = truck.transform.Find("Spawner");
        b.transform.position = truck.transform.position + new Vector3(2f, 1f, 0f);
        game.Wait(1.5f);
        Assert.NotEqual(0f, ladder.localEulerAngles.z);
        Assert.Equal(0, spawner.childCount);
        Assert.True(game.WaitFor(() => spawner.childCount == 1, 4.5f));
        Assert.Empty(game.Errors);
    }

    // The balloon near the delivery truck sends it to its end; there it tips its cargo out (the boxes and bottle
    // fall free) and a bottle hurts; later it drives back to its start.
    [Fact]
    public void DeliveryTruckTipsItsCargo() {
        var game = new GameHost();
        BalloonController b = Street(game, 6, out GameController core);
        GameObject delivery = Placed("DeliveryTruck");
        Transform truck = delivery.transform.Find("Truck");
        Vector3 home = truck.position;
        b.transform.position = home + new Vector3(0f, 4f, 0f);
        BottleObject bottle = delivery.GetComponentsInChildren<BottleObject>().Single(o => o.gameObject.activeInHierarchy);
        game.Wait(1f);
        Assert.True(truck.position.x > home.x + 1f);
        Assert.True(bottle.GetComponent<Rigidbody2D>().isKinematic);
        Assert.True(game.WaitFor(() => !bottle.GetComponent<Rigidbody2D>().isKinematic, 3f), "truck at " + truck.position);
        Assert.True(truck.position.x > home.x + 5.8f);
        Assert.Equal(2, delivery.GetComponentsInChildren<Rigidbody2D>().Count(r => r.tag == "Box" && !r.isKinematic));
        b.transform.position = bottle.transform.position;
        Assert.True(game.WaitFor(() => b._state == State.STATE_DAMAGE, 1f));
        b.SetIdle();
        b.transform.position = home + new Vector3(-8f, 4f, 0f);
        Assert.True(game.WaitFor(() => Mathf.Abs(truck.position.x - home.x) < 0.2f, 8f), "truck at " + truck.position);
        Assert.Empty(game.Errors);
    }

    // A time stop while the truck drives keeps its cargo on it until the delivery.
    [Fact]
    public void DeliveryTruckKeepsItsCargoThroughATimeStop() {
        var game = new GameHost();
        BalloonController b = Street(game, 6, out GameController core);
        GameObject delivery = Placed("DeliveryTruck");
        b.transform.position = delivery.transform.Find("Truck").position + new Vector3(0f, 4f, 0f);
        game.Wait(0.5f);
        core.SetTimeStop(true);
        game.Wait(0.3f);
        core.SetTimeStop(false);
        game.Wait(0.5f);
        Assert.All(delivery.GetComponentsInChildren<Rigidbody2D>().Where(r => r.tag == "Box"), r => Assert.True(r.isKinematic));
        Assert.Empty(game.Errors);
    }

    // Over the manhole the water blows the cover off and spouts up: it hurts. Over the mud manhole the
    // mud spurts up and the balloon, muddy, refuses water.
    [Fact]
    public void ManholesSpoutWaterAndMud() {
        var game = new GameHost();
        BalloonController b = Street(game, 7, out GameController core);
        GameObject manhole = Placed("ManholeCover");
        b.transform.position = manhole.transform.position + new Vector3(0f, 2.5f, 0f);
        game.Wait(0.3f);
        Assert.Equal(State.STATE_IDLE, b._state);
        Assert.True(game.WaitFor(() => b._state == State.STATE_DAMAGE, 1.5f));
        Assert.True(manhole.transform.Find("FlyingCover").gameObject.activeSelf);

        b.SetIdle();
        b.transform.position = Placed("MudManhole").transform.position + new Vector3(0f, 2f, 0f);
        Assert.True(game.WaitFor(() => b.isOil, 3f));
        Assert.False(core.GetWater(1));
        Assert.Empty(game.Errors);
    }

    // A pigeon woken by the balloon chases it and drops its mess on it (the balloon refuses water); it flies home.
    [Fact]
    public void PigeonChasesAndSoils() {
        var game = new GameHost();
        BalloonController b = Street(game, 7, out GameController core);
        GameObject pigeon = Placed("Pigeon");
        Vector3 home = pigeon.transform.position;
        b.transform.position = home + new Vector3(-2f, -1.5f, 0f);
        Assert.True(game.WaitFor(() => b.isOil, 3f));
        Assert.NotEqual(home, pigeon.transform.position);
        b.transform.position = home + new Vector3(-20f, -8f, 0f);
        Assert.True(game.WaitFor(() => pigeon.transform.position == home, 10f), "pigeon at " + pigeon.transform.position);
        Assert.Empty(game.Errors);
    }

    // The subway's train comes in, stops, and speeds off, throwing sparks at the wire's points: they hurt.
    // The road's cars drive from its start to its goal and hurt on touch.
    [Fact]
    public void SubwaySparksAndCarsHurt() {
        var game = new GameHost();
        BalloonController b = Street(game, 8, out GameController core);
        GameObject station = Placed("SubwayStation");
        Transform train = station.transform.Find("Train");
        Transform point = station.transform.Find("Point2");
        b.transform.position = point.position + new Vector3(0f, -2f, 0f);
        Assert.True(game.WaitFor(() => b._state == State.STATE_DAMAGE, 20f), "train at " + train.position);
        Assert.True(train.position.x > point.position.x);

        b.SetIdle();
        b.SetBalloonControll(true);
        CarAreaObject road = Find<CarAreaObject>();
        float start = road.transform.position.x;
        System.Func<CarObject> fresh = () => road.GetComponentsInChildren<CarObject>()
            .FirstOrDefault(c => c.transform.position.x > start - 1f);
        Assert.True(game.WaitFor(() => fresh() != null, 7f));   // one just come in
        CarObject car = fresh();
        game.Wait(0.5f);
        Assert.True(car.transform.position.x < start - 0.9f);
        b.transform.position = car.transform.position + new Vector3(-2f, 1f, 0f);
        b.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        Assert.True(game.WaitFor(() => b._state == State.STATE_DAMAGE, 1.5f));
        Assert.Empty(game.Errors);
    }

    // The parked car's exhaust smoke weighs the balloon down a while.
    [Fact]
    public void SmokeWeighsTheBalloonDown() {
        var game = new GameHost();
        BalloonController b = Street(game, 6, out GameController core);
        Rigidbody2D body = b.GetComponent<Rigidbody2D>();
        float weight = body.gravityScale;
        Vector3 exhaust = Placed("Car").transform.Find("Exhaust").position;
        b.transform.position = exhaust;
        Assert.True(game.WaitFor(() => body.gravityScale > weight, 4.5f));
        b.transform.position = exhaust + new Vector3(-4f, 4f, 0f);   // out of the next puffs
        game.Wait(3.5f);
        Assert.True(body.gravityScale > weight);
        Assert.True(game.WaitFor(() => Mathf.Approximately(body.gravityScale, weight), 1f));
        Assert.Empty(game.Errors);
    }

    // Quick time stops leave one smoke loop: out of the puffs the balloon gets its weight back.
    [Fact]
    public void SmokeLetsGoAfterQuickTimeStops() {
        var game = new GameHost();
        Random.InitState(4);
        BalloonController b = Street(game, 6, out GameController core);
        Rigidbody2D body = b.GetComponent<Rigidbody2D>();
        float weight = body.gravityScale;
        Vector3 exhaust = Placed("Car").transform.Find("Exhaust").position;
        for (int i = 0; i < 3; i++) {
            core.SetTimeStop(true);
            game.Wait(0.1f);
            core.SetTimeStop(false);
            game.Wait(0.1f);
        }
        for (int i = 0; i < 600; i++) {   // 10 s in the puffs
            b.transform.position = exhaust;
            game.Step();
        }
        b.transform.position = exhaust + new Vector3(-4f, 4f, 0f);
        Assert.True(game.WaitFor(() => Mathf.Approximately(body.gravityScale, weight), 6f), "weight " + body.gravityScale);
        Assert.Empty(game.Errors);
    }

    // The umbrella floats to and fro; the balloon touching it is caught under it and burst 2 s later.
    [Fact]
    public void UmbrellaCatchesAndBursts() {
        var game = new GameHost();
        BalloonController b = Street(game, 8, out GameController core);
        Transform umbrella = Placed("Umbrella").transform.Find("Body");
        Vector3 at = umbrella.position;
        game.Wait(1f);
        Assert.NotEqual(at, umbrella.position);
        b.transform.position = umbrella.position + new Vector3(0f, -1f, 0f);
        Assert.True(game.WaitFor(() => b._state == State.STATE_HOLD, 0.5f));
        game.Wait(1.5f);
        Assert.True(Vector3.Distance(b.transform.position, umbrella.Find("Point").position) < 0.1f);
        Assert.True(game.WaitFor(() => b._state == State.STATE_DEATH, 1f));
        Assert.Empty(game.Errors);
    }

    // Near the waste heap its cables shoot up and catch the balloon: held, then burst after 3 s. The wastebasket's
    // bandages do the same.
    [Fact]
    public void CablesAndBandagesHoldThenBurst() {
        foreach (string name in new[] { "Waste", "Wastebasket" }) {
            var game = new GameHost();
            BalloonController b = Street(game, 9, out GameController core);
            b.transform.position = Placed(name).transform.position + new Vector3(0.1f, 2.5f, 0f);
            Assert.True(game.WaitFor(() => b._state == State.STATE_HOLD, 2f), name);
            game.Wait(2.5f);
            Assert.Equal(State.STATE_HOLD, b._state);
            Assert.True(game.WaitFor(() => b._state == State.STATE_DEATH, 1f), name);
            Assert.Empty(game.Errors);
        }
    }

    // The screens show noise at first; 5 s in they start showing their adverts, which change by turns.
    [Fact]
    public void ScreensShowTheirAdverts() {
        var game = new GameHost();
        Street(game, 9, out _);
        Transform display = Placed("Display").transform;
        System.Func<string> showing = () => string.Join(",", display.Cast<Transform>()
            .Where(t => t.name.StartsWith("Screen") && t.gameObject.activeSelf).Select(t => t.name));
        Assert.True(game.WaitFor(() => showing() != "", 5.5f));
        string first = showing();
        Assert.True(game.WaitFor(() => showing() != first, 6f));
        Assert.Empty(game.Errors);
    }

    // The tower fires its missiles at the end of its attack; the trap building's pots fall on the balloon under it;
    // the damage box's glove pops out at the balloon near it: each hurts.
    [Fact]
    public void TowerPotsAndBoxHurt() {
        var game = new GameHost();
        BalloonController b = Street(game, 10, out GameController core);
        GameObject tower = Placed("Tower");
        b.transform.position = tower.transform.position + new Vector3(0f, 3f, 0f);   // in its range
        game.Wait(0.1f);
        b.transform.position = tower.transform.position + new Vector3(0f, 7f, 0f);   // above it
        game.Wait(0.8f);
        Assert.Equal(State.STATE_IDLE, b._state);
        Assert.True(game.WaitFor(() => b._state == State.STATE_DAMAGE, 1f));
        b.SetIdle();

        GameObject building = Placed("TrapBuilding");
        b.transform.position = building.transform.position + new Vector3(-0.8f, -3f, 0f);
        Assert.True(game.WaitFor(() => b._state == State.STATE_DAMAGE, 1.5f));
        Assert.True(building.transform.Find("Pot1").position.y < building.transform.position.y - 1f);
        b.SetIdle();

        b.transform.position = Placed("DamageBox").transform.position + new Vector3(0f, 1.8f, 0f);
        Assert.True(game.WaitFor(() => b._state == State.STATE_DAMAGE, 0.5f));
        Assert.Empty(game.Errors);
    }
}

// The forest's objects (area 2, stages 2-6 to 2-10) as the stages place them: the balloon set near or on them, and
// what their code then does to it - rewards for air, oil, weight, damage, hold and burst, splashes, ink.
using System.Linq;
using UnityEngine;
using Xunit;
using static StageTests;

public class ForestObjectTests {
    static BalloonController.BalloonState State(GameController core) { return core.balloon._state; }

    // The elephant and the rabbit: near, they show their wish; at the switch without the air nothing happens; with
    // it they take the air and the reward comes out of the spawner, catchable once the spawner's tween is over.
    [Fact]
    public void GiversTradeAirForAReward() {
        foreach (var (stage, name) in new[] { (5, "ElephantPond"), (6, "RewardRabbit") }) {
            var game = new GameHost();
            Random.InitState(7);
            GameController core = Play(game, 1, stage);
            BalloonController b = core.balloon;
            b.SetBalloonControll(false);
            GameObject giver = Placed(name);
            RewardObject reward = giver.GetComponent<RewardObject>();
            Transform exclamation = giver.transform.Find("Exclamation"), spawner = giver.transform.Find("Spawner");

            b.transform.position = giver.transform.position + new Vector3(2.5f, 1f, 0f);
            Assert.True(game.WaitFor(() => exclamation.gameObject.activeSelf, 0.5f), name);
            Assert.True(game.WaitFor(() => !exclamation.gameObject.activeSelf, 4f), name);   // tweened back and hidden

            core.air = 4;
            b.transform.position = giver.transform.Find("Switch").position;
            game.Wait(0.5f);
            Assert.False(reward.isReward, name);
            core.air = 20;
            Assert.True(game.WaitFor(() => reward.isReward, 0.2f), name);
            Assert.InRange(core.air, 14, 15);
            Assert.Equal(1, core.totalReward);

            b.transform.position = giver.transform.position + new Vector3(-6f, 2f, 0f);
            Assert.True(game.WaitFor(() => spawner.childCount == 1 && spawner.GetChild(0).gameObject.activeSelf, 1.5f), name);
            GameObject item = spawner.GetChild(0).gameObject;
            Assert.False(item.GetComponent<CircleCollider2D>().enabled);
            Assert.True(game.WaitFor(() => item.GetComponent<CircleCollider2D>().enabled, 1f), name);
            if (name == "ElephantPond")
                Assert.True(game.WaitFor(() => giver.transform.Find("Spray").gameObject.activeSelf, 0.5f));
            b.transform.position = item.transform.position;
            var caught = Placeholders.Field(typeof(ItemController), "istrigger");
            Assert.True(game.WaitFor(() => (bool)caught.GetValue(item.GetComponent<ItemController>()), 0.5f), name);
            Assert.Empty(game.Errors);
        }
    }

    // Stage 2-6: the flamingos zoom the camera out; the tar pond oils the balloon, drips oil once touched, and its
    // smoke puffs cling to the balloon and weigh it down.
    [Fact]
    public void PondOilsAndSmokesAndFlamingosShowOff() {
        var game = new GameHost();
        Random.InitState(3);   // where the smoke puffs rise
        GameController core = Play(game, 1, 5);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        GameObject flamingo = Placed("PondFlamingo");
        float z = Camera.main.transform.localPosition.z;
        b.transform.position = flamingo.transform.position + new Vector3(0f, 2f, 0f);
        Assert.True(game.WaitFor(() => flamingo.GetComponent<PondFlamingo>().istrigger, 0.5f));
        game.Wait(0.5f);
        Assert.True(Camera.main.transform.localPosition.z < z - 1f);

        Rigidbody2D body = b.GetComponent<Rigidbody2D>();
        float weight = body.gravityScale;
        SmokeObject puff = null;
        Assert.True(game.WaitFor(() => (puff = Object.FindObjectOfType<SmokeObject>()) != null, 3f));
        b.transform.position = puff.transform.position;
        game.Wait(0.2f);
        Assert.True(body.gravityScale > weight);
        b.transform.position += new Vector3(-1f, 0f, 0f);
        game.Wait(0.1f);
        Assert.Equal(b.transform.position.x, puff.transform.position.x, 1);   // it goes along

        GameObject pond = Placed("Pond");
        b.transform.position = pond.transform.position + new Vector3(0f, 0.5f, 0f);
        Assert.True(game.WaitFor(() => b.isOil, 0.5f));
        Assert.True(game.WaitFor(() => Object.FindObjectsOfType<OilObject>().Any(o => o.alive), 5f));
        Assert.Empty(game.Errors);
    }

    // Stage 2-7: the bat swoops to where the balloon came into its range, hurts it, and flies back to its perch.
    [Fact]
    public void BatSwoopsAndHurts() {
        var game = new GameHost();
        GameController core = Play(game, 1, 6);
        core.balloon.SetBalloonControll(false);
        GameObject bat = Placed("Bat");
        Vector3 home = bat.transform.position;
        core.balloon.transform.position = home + new Vector3(-1f, -3f, 0f);
        Assert.True(game.WaitFor(() => State(core) == BalloonController.BalloonState.STATE_DAMAGE, 4f), "bat at " + bat.transform.position);
        Assert.True(game.WaitFor(() => bat.transform.position == home, 5f), "bat at " + bat.transform.position);
        Assert.Empty(game.Errors);
    }

    // Stage 2-8: the eagle chases the balloon and hurts it on touch, then flies home.
    [Fact]
    public void EagleChasesAndHurts() {
        var game = new GameHost();
        GameController core = Play(game, 1, 7);
        BalloonController b = core.balloon;
        GameObject eagle = Placed("Eagle");
        Vector3 home = eagle.transform.position;
        b.transform.position = home + new Vector3(-2f, -1.5f, 0f);   // falls to the floor, the eagle after it
        Assert.True(game.WaitFor(() => State(core) == BalloonController.BalloonState.STATE_DAMAGE, 4f), "eagle at " + eagle.transform.position);
        Assert.NotEqual(home, eagle.transform.position);
        b.transform.position = home + new Vector3(-15f, -8f, 0f);
        Assert.True(game.WaitFor(() => eagle.transform.position == home, 8f), "eagle at " + eagle.transform.position);
        Assert.Empty(game.Errors);
    }

    // Stage 2-8: the hanging spider drops on the balloon passing under it and bites (hurts), then climbs back; the
    // web holds the balloon while its spider comes down to the middle, where its bite bursts the balloon.
    [Fact]
    public void SpidersBiteAndTheWebHolds() {
        var game = new GameHost();
        GameController core = Play(game, 1, 7);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        GameObject hanging = Placed("Spider");
        Transform spider = hanging.GetComponent<SpiderWebObject>().spider.transform;
        Vector3 perch = spider.position;
        b.transform.position = hanging.GetComponent<SpiderWebObject>().target.position;
        Assert.True(game.WaitFor(() => State(core) == BalloonController.BalloonState.STATE_DAMAGE, 3f), "spider at " + spider.position);
        Assert.True(game.WaitFor(() => !spider.GetComponent<SpiderObject>().isMove, 3f));
        Assert.True(Vector3.Distance(perch, spider.position) < 0.15f);
        b.SetIdle();

        GameObject web = Placed("SpiderWeb");
        Transform thread = web.GetComponent<SpiderWebObject>().web.transform;
        float length = thread.localScale.y;
        b.transform.position = web.transform.position;
        Assert.True(game.WaitFor(() => State(core) == BalloonController.BalloonState.STATE_HOLD, 0.5f));
        Assert.True(game.WaitFor(() => State(core) == BalloonController.BalloonState.STATE_DEATH, 2f));
        Assert.True(thread.localScale.y > length);   // the thread let out
        Assert.Empty(game.Errors);
    }

    // Stage 2-9: the waterfall splashes where the balloon goes through; near the mud fall its eyes light up and it
    // pours mud that oils the balloon and drops mud drops.
    [Fact]
    public void WaterfallSplashesAndMudFallOils() {
        var game = new GameHost();
        GameController core = Play(game, 1, 8);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        GameObject fall = Placed("WaterFall");
        b.transform.position = fall.transform.position + new Vector3(0f, 3f, 0f);
        Assert.True(game.WaitFor(() => fall.transform.Find("Splash(Clone)") != null, 0.5f));
        game.Wait(1.5f);
        Assert.Null(fall.transform.Find("Splash(Clone)"));   // played out, removed
        b.transform.position = fall.transform.position + new Vector3(-4f, 0f, 0f);

        GameObject mud = Placed("MudWaterFall");
        Transform flow = mud.transform.Find("Mud");
        Assert.False(flow.gameObject.activeSelf);
        b.transform.position = mud.transform.position + new Vector3(0f, -2f, 0f);
        Assert.True(game.WaitFor(() => flow.gameObject.activeSelf, 1f));
        Assert.True(mud.transform.Find("Eye1").GetComponent<SpriteRenderer>().color.a > 0.4f);
        b.transform.position = mud.transform.position + new Vector3(0f, -9f, 0f);
        Assert.True(game.WaitFor(() => b.isOil, 1.5f));
        Assert.True(game.WaitFor(() => Object.FindObjectsOfType<OilObject>().Any(o => o.alive), 3f));
        Assert.Empty(game.Errors);
    }

    // Stage 2-10: the small octopus attacks the balloon coming near and squirts ink a second later, its body hurts;
    // the big one lashes out at most once in 10 s (time stop holds that off too), its arms hurt.
    [Fact]
    public void OctopusesAttack() {
        var game = new GameHost();
        GameController core = Play(game, 1, 9);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        GameObject small = Placed("SmallOctopus");
        SmallOctopusObject octopus = small.GetComponent<SmallOctopusObject>();
        ParticleSystem ink = small.transform.Find("Ink").GetComponent<ParticleSystem>();
        Assert.True(ink.isPlaying);   // played on awake (from this first look), for half a second
        game.Wait(0.6f);
        Assert.False(ink.isPlaying);
        b.transform.position = small.transform.position + new Vector3(-2f, 0f, 0f);
        Assert.True(game.WaitFor(() => octopus.isDamage, 0.5f));
        game.Wait(0.5f);
        Assert.False(ink.isPlaying);
        Assert.True(game.WaitFor(() => ink.isPlaying, 1f));
        b.transform.position = small.transform.position;
        Assert.True(game.WaitFor(() => State(core) == BalloonController.BalloonState.STATE_DAMAGE, 0.5f));
        b.SetIdle();

        GameObject big = Placed("BigOctopus");
        BigOctopusObject bigOne = big.GetComponent<BigOctopusObject>();
        b.transform.position = big.transform.position + new Vector3(0f, 3f, 0f);
        Assert.True(game.WaitFor(() => bigOne.isDamage, 0.5f));
        core.air = 100;   // lasts the wait
        core.SetTimeStop(true);
        game.Wait(11f);
        Assert.True(bigOne.isDamage);
        core.SetTimeStop(false);
        Assert.True(game.WaitFor(() => !bigOne.isDamage, 10.5f));
        b.transform.position = big.transform.Find("Arm1").position;
        Assert.True(game.WaitFor(() => State(core) == BalloonController.BalloonState.STATE_DAMAGE, 0.5f));
        Assert.Empty(game.Errors);
    }
}

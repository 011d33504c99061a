// The ice area's objects (area 3) in their stages: what the balloon touching or nearing them does.
using System.Linq;
using UnityEngine;
using Xunit;
using static StageTests;

public class IceObjectTests {
    const BalloonController.BalloonState Damage = BalloonController.BalloonState.STATE_DAMAGE;

    // A penguin walking towards the balloon slides at it and hurts it.
    [Fact]
    public void PenguinSlidesAtTheBalloonAhead() {
        Random.InitState(1);
        var game = new GameHost();
        GameController core = Play(game, 2, 0);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        GameObject penguin = Placed("Penguin");
        Transform body = penguin.GetComponent<PenguinObject>().penguinObj;
        b.transform.position = penguin.transform.position + new Vector3(2.5f, 0.2f, 0f);   // ahead: it walks right first
        Assert.True(game.WaitFor(() => b._state == Damage, 4f), "penguin at " + body.position);
        Assert.True(body.position.x > penguin.transform.position.x + 1.5f);
        Assert.Empty(game.Errors);
    }

    // The reward places: in the switch with the water or air asked, the balloon pays, the reward rises from the
    // spawner and, once risen, is taken by the balloon.
    [Theory]
    [InlineData(1, "Icehall")]
    [InlineData(3, "SeaWhale")]
    [InlineData(4, "Area3Reward")]
    public void RewardPlacesPayOut(int stage, string name) {
        Random.InitState(1);
        var game = new GameHost();
        GameController core = Play(game, 2, stage);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        RewardObject reward = Placed(name).GetComponent<RewardObject>();
        core.water = 3;
        core.air = 50;
        b.transform.position = reward.switchObj.transform.position;
        Assert.True(game.WaitFor(() => reward.isReward, 1f));
        Assert.Equal(1, core.totalReward);
        Assert.Equal(3 - reward.needWater, core.water);
        Transform spawner = reward.spawner.transform;
        Assert.True(game.WaitFor(() => spawner.childCount == 1, 2f));
        GameObject item = spawner.GetChild(0).gameObject;
        Assert.False(item.GetComponent<CircleCollider2D>().enabled);
        Assert.True(game.WaitFor(() => item.GetComponent<CircleCollider2D>().enabled, 2f));
        int air = core.air;
        b.transform.position = item.transform.position;
        Assert.True(game.WaitFor(() => core.air > air || !item.activeSelf, 1f), item.name);
        Assert.Empty(game.Errors);
    }

    // The statue's breath freezes the balloon in front of it; a snowman bumped on the head loses head and hat.
    [Fact]
    public void StatueFreezesAndSnowmanLosesItsHead() {
        Random.InitState(1);
        var game = new GameHost();
        GameController core = Play(game, 2, 5);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        GameObject statue = Placed("IceStatue");
        b.transform.position = statue.transform.position + new Vector3(-2.5f, 0.5f, 0f);
        game.Wait(0.3f);
        Assert.Equal(BalloonController.BalloonState.STATE_IDLE, b._state);   // the eyes light up first
        Assert.True(game.WaitFor(() => b._state == BalloonController.BalloonState.STATE_FROZEN, 1f));
        b.SetIdle();
        b.SetBalloonControll(false);

        IcemanObject iceman = Placed("Iceman").GetComponent<IcemanObject>();
        Vector3 head = iceman.headObject.transform.position, hat = iceman.hatObject.transform.position;
        game.Wait(1f);
        Assert.Equal(head, iceman.headObject.transform.position);   // it stands still till bumped
        for (int i = 0; i < 60; i++) {   // the balloon flies into it from the right
            b.transform.position = head + new Vector3(1.2f - i * 0.04f, 0f, 0f);
            game.Step();
        }
        Assert.True(game.WaitFor(() => iceman.headObject.transform.position.y < head.y - 0.5f, 3f),
            "head at " + iceman.headObject.transform.position);
        b.transform.position = head + new Vector3(4f, 3f, 0f);
        Assert.True(game.WaitFor(() => iceman.hatObject.transform.position.y < hat.y - 0.5f, 2f));
        Assert.Empty(game.Errors);
    }

    // The harp sends spirits at a balloon staying near, which hurt; the sea elephant's jump drops the icicles
    // above it, which hurt, and hang back later.
    [Fact]
    public void HarpSpiritsAndIciclesHurt() {
        Random.InitState(1);
        var game = new GameHost();
        GameController core = Play(game, 2, 6);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        GameObject harp = Placed("IceHarp");
        b.transform.position = harp.transform.position + new Vector3(-3f, 1f, 0f);
        Assert.True(game.WaitFor(() => Object.FindObjectsOfType<SpiritObject>().Length == 3, 1.5f));
        Assert.True(game.WaitFor(() => b._state == Damage, 3f));
        b.SetIdle();
        b.SetBalloonControll(false);

        SeeeleObject seeele = Placed("Seeele").GetComponent<SeeeleObject>();
        Transform icicle = seeele.icccles[1].transform;
        Vector3 hung = icicle.position;
        b.transform.position = new Vector3(hung.x, seeele.transform.position.y + 1.5f, 0f);
        game.Wait(0.5f);
        Assert.True(seeele.isJump);
        Assert.Equal(hung, icicle.position);   // still hanging while it jumps
        Assert.True(game.WaitFor(() => b._state == Damage, 3f), "icicle at " + icicle.position);
        Assert.True(game.WaitFor(() => icicle.position == hung, 6f));
        Assert.Empty(game.Errors);
    }

    // The yeti's hands up throw an ice ball that rolls into the balloon and hurts; the flower tree blooms at a
    // touch; a time stop holds the big tree's branches.
    [Fact]
    public void YetiThrowsAndTreesAnswer() {
        Random.InitState(1);
        var game = new GameHost();
        GameController core = Play(game, 2, 7);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        GameObject yeti = Placed("Yeti");
        b.transform.position = yeti.transform.position + new Vector3(-9f, -0.6f, 0f);
        Assert.Empty(Object.FindObjectsOfType<IceBallObject>());
        yeti.GetComponent<Animator>().SetTrigger("isHandup");   // what its 20 to 40 seconds' wait ends in
        Assert.True(game.WaitFor(() => Object.FindObjectsOfType<IceBallObject>().Length == 1, 1f));
        Assert.True(game.WaitFor(() => b._state == Damage, 4f),
            "ball at " + Object.FindObjectsOfType<IceBallObject>().Select(o => o.transform.position).FirstOrDefault());
        b.SetIdle();
        b.SetBalloonControll(false);

        GameObject tree = Placed("IceFlowerTree");
        TweenScale[] flowers = tree.GetComponentsInChildren<TweenScale>();
        Assert.NotEmpty(flowers);
        Assert.All(flowers, f => Assert.Equal(Vector3.zero, f.transform.localScale));
        b.transform.position = tree.transform.position;
        game.Wait(1.5f);
        Assert.All(flowers, f => Assert.Equal(Vector3.one, f.transform.localScale));

        Transform branch = Placed("IceBigTree").GetComponentInChildren<RandomTweenRotate>().transform;
        TweenRotation sway = branch.GetComponent<TweenRotation>();
        Assert.True(game.WaitFor(() => sway.enabled, 3f));   // swaying
        core.SetTimeStop(true);
        float held = branch.localEulerAngles.z;
        game.Wait(0.5f);
        Assert.Equal(held, branch.localEulerAngles.z);
        core.SetTimeStop(false);
        game.Step();
        Assert.NotEqual(held, branch.localEulerAngles.z);
        Assert.Empty(game.Errors);
    }

    // The mammoth's spout hurts a balloon above its trunk; the spring penguin spits water at a balloon beside it.
    [Fact]
    public void MammothAndSpringPenguinSpitWater() {
        Random.InitState(1);
        var game = new GameHost();
        GameController core = Play(game, 2, 8);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        GameObject mammoth = Placed("Mammoth");
        b.transform.position = mammoth.transform.position + new Vector3(-2f, 3f, 0f);
        game.Wait(0.8f);
        Assert.Equal(BalloonController.BalloonState.STATE_IDLE, b._state);   // eyes first, the spout a second later
        Assert.True(game.WaitFor(() => b._state == Damage, 1f));
        b.SetIdle();
        b.SetBalloonControll(false);

        GameObject penguin = Placed("SpringPenguin");
        b.transform.position = penguin.transform.position + new Vector3(1.3f, 1.2f, 0f);
        Assert.True(game.WaitFor(() => b._state == Damage, 2f));
        Assert.Empty(game.Errors);
    }

    // The seal claps while the balloon is near (its outline changes) and one of its fish jumps; the colour tree
    // glitters at a touch.
    [Fact]
    public void SealClapsAndColorTreeGlitters() {
        Random.InitState(1);
        var game = new GameHost();
        GameController core = Play(game, 2, 9);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        SealObject seal = Placed("Seal").GetComponent<SealObject>();
        Assert.True(seal.polygon_idle.enabled && !seal.polygon_swing.enabled);
        b.transform.position = seal.transform.position + new Vector3(0f, 3f, 0f);
        game.Wait(0.2f);
        Assert.True(!seal.polygon_idle.enabled && seal.polygon_swing.enabled);
        Assert.True(game.WaitFor(() => seal.fishes.Any(f => f.GetComponent<Animation>().isPlaying), 1f));
        b.transform.position = seal.transform.position + new Vector3(0f, 8f, 0f);
        game.Wait(0.2f);
        Assert.True(seal.polygon_idle.enabled && !seal.polygon_swing.enabled);

        GameObject tree = Placed("ColorTree");
        ParticleSystem glitter = tree.GetComponentInChildren<ParticleSystem>();
        Assert.False(glitter.isPlaying);
        b.transform.position = tree.transform.position;
        game.Wait(0.2f);
        Assert.True(glitter.isPlaying);
        Assert.Empty(game.Errors);
    }
}

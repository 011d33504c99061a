// The jungle's objects in their stages (area 2: 2-1, 2-2, 2-4, 2-5): the balloon put near or on them, and what
// their code does to it - stings, holds, bursts, knocks, gas, thorns - or gives it (a reward), or shows.
using UnityEngine;
using Xunit;
using static StageTests;

public class JungleObjectTests {
    // The balloon floating still at a point (no gravity), still a body that bumps into solid things.
    static void Hover(BalloonController b, Vector3 at) {
        Rigidbody2D body = b.GetComponent<Rigidbody2D>();
        body.gravityScale = 0f;
        body.velocity = Vector2.zero;
        b.transform.position = at;
    }

    // The balloon near the bee house sends the bees after it; a sting hurts, and the swarm flies home.
    [Fact]
    public void BeesChaseStingAndFlyHome() {
        var game = new GameHost();
        GameController core = Play(game, 1, 0);
        BalloonController b = core.balloon;
        GameObject house = Placed("BeeHouse");
        BeeObject[] bees = house.GetComponentsInChildren<BeeObject>();
        Assert.Equal(2, bees.Length);
        Vector3 home = bees[0].transform.position;
        Hover(b, house.transform.position + new Vector3(-2.8f, -2.8f, 0f));
        Assert.True(game.WaitFor(() => b._state == BalloonController.BalloonState.STATE_DAMAGE, 2f), "bee at " + bees[0].transform.position);
        Assert.NotEqual(home, bees[0].transform.position);
        Hover(b, new Vector3(-5f, 0f, 0f));
        Assert.True(game.WaitFor(() => bees[0].transform.position == home, 4f), "bee at " + bees[0].transform.position);
        Assert.Empty(game.Errors);
    }

    // The gorilla's tree: near it, the sign of what it wants shows and slides away; with the water at the tree it
    // takes the water and its reward comes out, catchable. The rabbit near the start makes the camera zoom out.
    [Fact]
    public void GorillaTradesWaterForAReward() {
        var game = new GameHost();
        GameController core = Play(game, 1, 0);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        BananatreeGorilla gorilla = Find<BananatreeGorilla>();
        Assert.Equal(0, core.water);
        b.transform.position = gorilla.transform.position + new Vector3(0f, -1f, 0f);
        game.Wait(0.5f);
        Assert.True(gorilla.exclamation.activeSelf);
        Assert.False(gorilla.isReward);   // no water, no trade
        Assert.True(game.WaitFor(() => !gorilla.exclamation.activeSelf, 4f));

        Assert.True(core.GetWater(1));
        Assert.True(game.WaitFor(() => gorilla.isReward, 1f));
        Assert.Equal(0, core.water);
        Assert.Equal(1, core.totalReward);
        GameObject reward = gorilla.rewardItem;
        Assert.True(game.WaitFor(() => reward.activeInHierarchy, 2f));
        Assert.False(reward.GetComponent<CircleCollider2D>().enabled);   // on its way out
        Assert.True(game.WaitFor(() => reward.GetComponent<CircleCollider2D>().enabled, 2f));
        Assert.Equal(gorilla.spawner.transform, reward.transform.parent);

        float z = Camera.main.transform.localPosition.z;
        b.transform.position = Placed("Rabbit").transform.position + new Vector3(0f, 1f, 0f);
        game.Wait(0.5f);
        Assert.True(Camera.main.transform.localPosition.z < z - 1f);
        Assert.Empty(game.Errors);
    }

    // The anaconda strikes at the balloon coming into its range: out of the strike's reach the balloon is safe;
    // caught, it is held in the mouth and burst.
    [Fact]
    public void AnacondaStrikesHoldsAndBursts() {
        var game = new GameHost();
        GameController core = Play(game, 1, 1);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        Vector3 snake = Placed("Anaconda").transform.position;
        b.transform.position = snake + new Vector3(0f, 2f, 0f);   // in range, away from the head
        game.Wait(3f);
        Assert.Equal(BalloonController.BalloonState.STATE_IDLE, b._state);
        b.transform.position = snake + new Vector3(-8f, 0f, 0f);
        game.Step();
        Vector3 bite = snake + new Vector3(2.5f, 0f, 0f);
        b.transform.position = bite;
        Assert.True(game.WaitFor(() => b._state == BalloonController.BalloonState.STATE_HOLD, 2f));
        game.Wait(0.5f);
        Assert.Equal(bite, b.transform.position);   // held in the mouth
        Assert.True(game.WaitFor(() => b._state == BalloonController.BalloonState.STATE_DEATH, 3f));
        Assert.Equal(0, core.air);
        Assert.Empty(game.Errors);
    }

    // The angry monkey throws fruit at the balloon in its range.
    [Fact]
    public void MonkeyThrowsFruit() {
        var game = new GameHost();
        GameController core = Play(game, 1, 1);
        BalloonController b = core.balloon;
        Hover(b, Placed("AngryMonkey").transform.position + new Vector3(3f, 3f, 0f));
        Assert.True(game.WaitFor(() => GameObject.Find("Fruit(Clone)") != null, 1.5f));
        GameObject fruit = GameObject.Find("Fruit(Clone)");
        Assert.True(game.WaitFor(() => Vector3.Distance(fruit.transform.position, b.transform.position) < 0.85f, 1f),
            "fruit at " + fruit.transform.position);   // thrown at the balloon, bumps into it
        Assert.Empty(game.Errors);
    }

    // The budoo wakes when the balloon comes near and puffs gas that hurts; it stops when the balloon leaves.
    [Fact]
    public void BudooPuffsGasThatHurts() {
        var game = new GameHost();
        GameController core = Play(game, 1, 3);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        GameObject budoo = Placed("Budoo");
        GameObject gas = budoo.transform.Find("Gas").gameObject;
        Assert.False(gas.activeSelf);
        b.transform.position = budoo.transform.position + new Vector3(2.8f, 0f, 0f);   // near, out of the gas
        Assert.True(game.WaitFor(() => gas.activeSelf, 1f));
        Assert.Equal(BalloonController.BalloonState.STATE_IDLE, b._state);
        b.transform.position = budoo.transform.position + new Vector3(1f, 0f, 0f);
        Assert.True(game.WaitFor(() => b._state == BalloonController.BalloonState.STATE_DAMAGE, 1f));
        b.transform.position = budoo.transform.position + new Vector3(-10f, 0f, 0f);
        Assert.True(game.WaitFor(() => !gas.activeSelf, 1f));
        Assert.Empty(game.Errors);
    }

    // Brushed, the trees shed leaves and coconuts; the animal near makes the camera zoom out.
    [Fact]
    public void TreesShedAndAnimalsLook() {
        var game = new GameHost();
        GameController core = Play(game, 1, 3);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        foreach (string[] tree in new[] { new[] { "Tree", "Leaves" }, new[] { "BigTree", "Leaves" }, new[] { "CoconutTree", "Coconuts" } }) {
            GameObject t = Placed(tree[0]);
            ParticleSystem fall = t.transform.Find(tree[1]).GetComponent<ParticleSystem>();
            Assert.False(fall.isPlaying, tree[0]);
            b.transform.position = t.transform.position + new Vector3(0f, 2f, 0f);
            Assert.True(game.WaitFor(() => fall.isPlaying, 0.5f), tree[0]);
        }
        b.transform.position = new Vector3(10f, 5f, 0f);
        game.Step();
        float z = Camera.main.transform.localPosition.z;
        b.transform.position = Placed("Animal").transform.position + new Vector3(0f, 1f, 0f);
        game.Wait(0.5f);
        Assert.True(Camera.main.transform.localPosition.z < z - 1f);
        Assert.Empty(game.Errors);
    }

    // Thorn bushes: the rolling one rolls along the ground; touching one hurts.
    [Fact]
    public void BushesRollAndPrick() {
        var game = new GameHost();
        GameController core = Play(game, 1, 4);
        BalloonController b = core.balloon;
        GameObject rolling = Placed("Bush2");
        Vector3 start = rolling.transform.position;
        game.Wait(2f);
        Assert.True(Mathf.Abs(rolling.transform.position.x - start.x) > 0.5f, "bush at " + rolling.transform.position);
        Assert.True(rolling.transform.position.y > -5.5f);   // on the ground, not through it
        GameObject bush = Placed("Bush");
        Hover(b, bush.transform.position + new Vector3(0f, 1.25f, 0f));
        b.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, -2f);
        Assert.True(game.WaitFor(() => b._state == BalloonController.BalloonState.STATE_DAMAGE, 1f));
        Assert.Empty(game.Errors);
    }
}

// The works' objects (area 4, stages 4-1 to 4-5) in their stages: what they do to the balloon placed on or near them.
using System.Linq;
using UnityEngine;
using Xunit;
using State = BalloonController.BalloonState;

public class WorksObjectTests {
    static GameObject[] PlacedAll(string name) {
        return Object.FindObjectsOfType<Transform>().Select(t => t.gameObject)
            .Where(g => g.name == name + "(Clone)" && g.activeInHierarchy).OrderBy(g => g.transform.position.x).ToArray();
    }

    // A crane's line lowers its bar and raises it again; another lets its bar fall on the balloon under it; the crane
    // car drives to its end and drops its bar there.
    [Fact]
    public void CranesLowerAndDropTheirBars() {
        var game = new GameHost();
        Random.InitState(4);
        GameController core = StageTests.Play(game, 3, 0);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        GameObject[] cranes = PlacedAll("Crane");
        Transform swinging = cranes[0].transform.Find("Ironbar"), falling = cranes[1].transform.Find("Ironbar");
        float top = cranes[0].transform.position.y;   // the line hangs from the crane: its bar goes 1 to 4 below
        Assert.True(game.WaitFor(() => swinging.position.y < top - 3.5f, 6f), "bar at " + swinging.position);
        Assert.True(game.WaitFor(() => swinging.position.y > top - 1.5f, 6f), "bar at " + swinging.position);

        b.transform.position = new Vector3(cranes[1].transform.position.x, 0f, 0f);
        game.Wait(0.8f);   // the fall waits 1 s
        Assert.Equal(State.STATE_IDLE, b._state);
        Assert.True(game.WaitFor(() => b._state == State.STATE_DAMAGE, 3f), "bar at " + falling.position);
        b.SetIdle();   // hold still again
        b.SetBalloonControll(false);

        GameObject craneCar = StageTests.Placed("CraneCar");
        Transform car = craneCar.transform.Find("Car"), bar = craneCar.transform.Find("Ironbar");
        Vector3 at = craneCar.transform.position;
        b.transform.position = new Vector3(at.x - 4.5f, at.y + 1f, 0f);   // under the bar where the car stops
        float reach = car.position.x;
        Assert.True(game.WaitFor(() => {
            reach = Mathf.Min(reach, car.position.x);
            return b._state == State.STATE_DAMAGE;
        }, 12f), "car at " + car.position + ", bar at " + bar.position);
        Assert.True(reach < at.x - 2.8f, "reached " + reach);   // its end, 3 to the left
        Assert.Empty(game.Errors);
    }

    // A pause while a crane waits to drop its bar, or while the crane car drives, keeps the bar on its hook.
    [Fact]
    public void CraneBarsStayHungThroughAPause() {
        var game = new GameHost();
        Random.InitState(4);
        GameController core = StageTests.Play(game, 3, 0);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        GameObject crane = PlacedAll("Crane")[1];
        Transform falling = crane.transform.Find("Ironbar");
        b.transform.position = new Vector3(crane.transform.position.x, 0f, 0f);
        Vector3 hung = falling.position;
        game.Wait(0.3f);
        core.PauseGame(true);
        game.Wait(0.1f);
        core.PauseGame(false);
        game.Wait(0.3f);
        Assert.Equal(hung, falling.position);   // still waiting out its 1 s

        GameObject craneCar = StageTests.Placed("CraneCar");
        CraneCarObject cc = craneCar.GetComponent<CraneCarObject>();
        Vector3 at = craneCar.transform.position;
        b.transform.position = new Vector3(at.x - 4.5f, at.y + 1f, 0f);
        Assert.True(game.WaitFor(() => cc.isDamage, 8f));   // the car sets off
        core.PauseGame(true);
        game.Step();
        core.PauseGame(false);
        game.Step();
        Assert.True(craneCar.transform.Find("Ironbar").GetComponent<Rigidbody2D>().isKinematic);
        Assert.Empty(game.Errors);
    }

    // The bulldozer's bucket shoves the rocks before it, and a rock hurts the balloon; the mixer drives to its end
    // and its cement sets the balloon under the chute; the steel frame's lamps rest while the camera is far.
    [Fact]
    public void BulldozerShovesRocksAndMixerPoursCement() {
        var game = new GameHost();
        Random.InitState(2);
        GameController core = StageTests.Play(game, 3, 1);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        TweenScale lamp = StageTests.Placed("SteelFrame").GetComponentInChildren<TweenScale>();
        Assert.False(lamp.enabled);   // the camera is far, by the balloon's start
        Transform rock = StageTests.Placed("Bulldozer").transform.Find("Rock1");
        float x = rock.position.x;
        Assert.True(game.WaitFor(() => rock.position.x < x - 0.3f, 10f), "rock at " + rock.position);
        b.transform.position = rock.position + new Vector3(0f, 0.6f, 0f);
        Assert.True(game.WaitFor(() => b._state == State.STATE_DAMAGE, 1f));
        b.SetIdle();   // hold still again
        b.SetBalloonControll(false);

        GameObject mixer = StageTests.Placed("Remicon");
        Vector3 chute = mixer.transform.position + new Vector3(-2f - 2.3f, 0.6f, 0f);   // its end 2 to the left
        b.transform.position = chute;
        Assert.True(game.WaitFor(() => b._state == State.STATE_FROZEN, 14f), "mixer at " + mixer.transform.Find("Car").position);
        var cemented = (GameObject)Placeholders.Field(typeof(BalloonController), "cementSprite").GetValue(b);
        Assert.True(cemented.activeSelf);

        b.transform.position = StageTests.Placed("SteelFrame").transform.position + new Vector3(0f, -2f, 0f);
        Assert.True(game.WaitFor(() => lamp.enabled, 2f));
        Assert.Empty(game.Errors);
    }

    // The dump truck's exhaust smoke clings to the balloon and weighs it down; its bed tips and the rocks tumble out
    // the back onto the balloon; a skull rising from the power plant's chimney bursts the balloon; the switch's
    // button lowers its side's gate, which rises again.
    [Fact]
    public void DumpTruckRocksSkullSmokeAndSwitch() {
        var game = new GameHost();
        Random.InitState(5);
        GameController core = StageTests.Play(game, 3, 2);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        GameObject truck = StageTests.Placed("DumpTruck");
        b.transform.position = truck.transform.Find("Car/Exhaust").position + new Vector3(0f, 1f, 0f);   // clear of the rocks
        Assert.True(game.WaitFor(() => b.body.gravityScale > 1.3f, 5f));

        GameObject sw = StageTests.Placed("Switch");
        Transform left = sw.transform.Find("LeftGate/Door"), right = sw.transform.Find("RightGate/Door");
        b.transform.position = sw.transform.position + new Vector3(-1.063f, 0.3f, 0f);
        Assert.True(game.WaitFor(() => left.localPosition.y < -0.6f, 1.5f), "door at " + left.localPosition);
        Assert.True(right.localPosition.y > 0.6f);
        b.transform.position = sw.transform.position + new Vector3(0f, 5f, 0f);
        Assert.True(game.WaitFor(() => left.localPosition.y > 0.6f, 7f), "door at " + left.localPosition);

        Transform rock = truck.transform.Find("Rock1");
        Assert.True(game.WaitFor(() => rock.position.y < truck.transform.position.y + 1f, 12f), "rock at " + rock.position);
        Assert.True(rock.position.x < truck.transform.position.x - 1.5f);   // out the back
        b.transform.position = rock.position + new Vector3(0f, 0.6f, 0f);
        Assert.True(game.WaitFor(() => b._state == State.STATE_DAMAGE, 1f));
        b.SetIdle();   // hold still again
        b.SetBalloonControll(false);

        Transform chimney = StageTests.Placed("NPP").transform.Find("Chimney1");
        b.transform.position = chimney.position + new Vector3(0f, 2f, 0f);
        Assert.True(game.WaitFor(() => b._state == State.STATE_DEATH, 14f));
        Assert.Empty(game.Errors);
    }

    // The pylon's wires spark after its wait and hold the balloon on them a while; near a transformer the balloon is
    // struck by its lightning once it has charged (both kinds).
    [Fact]
    public void PylonShocksAndTransformersStrike() {
        var game = new GameHost();
        GameController core = StageTests.Play(game, 3, 3);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        GameObject pylon = StageTests.Placed("Pylon"), pylon2 = StageTests.Placed("Pylon2");
        GameObject upper = pylon2.transform.Find("Spark1").gameObject, lower = pylon2.transform.Find("Spark2").gameObject;
        b.transform.position = pylon.transform.position + new Vector3(3f, 6f, 0f);   // on the upper wire
        game.Wait(1f);
        Assert.Equal(State.STATE_IDLE, b._state);
        Assert.True(game.WaitFor(() => b._state == State.STATE_HOLD, 3f));
        Assert.True(upper.activeSelf && !lower.activeSelf);   // the pylons wait alike
        Assert.True(game.WaitFor(() => lower.activeSelf, 1.5f));
        Assert.True(game.WaitFor(() => b._state == State.STATE_IDLE, 2f));

        foreach (string name in new[] { "Transformer", "Transformer2" }) {
            b.transform.position = StageTests.Placed(name).transform.position + new Vector3(-1.6f, 1.2f, 0f);
            game.Wait(1.5f);   // it charges 2 s
            Assert.Equal(State.STATE_IDLE, b._state);
            Assert.True(game.WaitFor(() => b._state == State.STATE_DAMAGE, 1f), name);
            b.SetIdle();   // hold still again
            b.SetBalloonControll(false);
        }
        Assert.Empty(game.Errors);
    }

    // The train runs along its track into the balloon; the voltage sticks rise and their arc holds the balloon until
    // it dies down.
    [Fact]
    public void TrainRunsAndVoltageHolds() {
        var game = new GameHost();
        GameController core = StageTests.Play(game, 3, 4);
        BalloonController b = core.balloon;
        b.SetBalloonControll(false);
        GameObject trans = StageTests.Placed("Trans");
        b.transform.position = trans.transform.position + new Vector3(0f, 0.8f, 0f);
        Assert.True(game.WaitFor(() => b._state == State.STATE_DAMAGE, 9f));
        b.SetIdle();   // hold still again
        b.SetBalloonControll(false);

        b.transform.position = StageTests.Placed("VoltageStick").transform.position;
        Assert.True(game.WaitFor(() => b._state == State.STATE_HOLD, 2f));
        game.Wait(4f);
        Assert.Equal(State.STATE_HOLD, b._state);
        Assert.True(game.WaitFor(() => b._state == State.STATE_IDLE, 3f));
        Assert.Empty(game.Errors);
    }
}

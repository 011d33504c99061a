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
        b.SetIdle();

        GameObject craneCar = StageTests.Placed("CraneCar");
        Transform car = craneCar.transform.Find("Car"), bar = craneCar.transform.Find("Ironbar");
        Vector3 at = craneCar.transform.position;
        b.transform.position = new Vector3(at.x - 4.5f, at.y + 1f, 0f);   // under the bar where the car stops
        float reach = car.position.x;
        Assert.True(game.WaitFor(() => {
            reach = Mathf.Min(reach, car.position.x);
            return b._state == State.STATE_DAMAGE;
        }, 12f), "car at " + car.position + ", bar at " + bar.position);
        Assert.True(reach < at.x - 2.8f, "reached " + reach);   // its end, 3 to the left   // its end, 3 to the left
        Assert.Empty(game.Errors);
    }
}

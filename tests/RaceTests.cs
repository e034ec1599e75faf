/*
 * Builds the kart race scene for each test and drives it with axis input, frame steps and trigger
 * messages sent straight to the scripts. Enter raises OnTriggerEnter by hand, so each test chooses
 * which collider touches which trigger. The asserts cover turning and driving, checkpoint
 * counting, item boxes, the shell, tag filtering, the AI racer, the held item and the cloned
 * prefab.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RaceTests : EngineTest
{
    readonly Scenes.Race race;

    public RaceTests()
    {
        // xUnit makes a new instance for each test, so each race is built just after the base
        // constructor's restart.
        race = Scenes.BuildRace();
    }

    Collider Player => race.player.GetComponent<Collider>();

    Collider Obstacle => race.obstacles[0].GetComponent<Collider>();

    /// <summary>
    /// This takes the place of a physics overlap: every script on the trigger's object gets
    /// OnTriggerEnter with the given collider.
    /// </summary>
    static void Enter(Component trigger, Collider other) => trigger.gameObject.SendMessage("OnTriggerEnter", other);

    [Fact]
    public void TurningRotatesTheKartAndDrivingSpeedsItAlongItsFacing()
    {
        var body = race.player.GetComponent<Rigidbody>();
        var animator = race.player.GetComponent<Animator>();
        Host.SetAxis("Horizontal", 1);
        // 1.8 s at a full right turn gives a yaw of 90 degrees, which is 50 degrees a second. The
        // kart stays still and is not running.
        Host.Step(1.8f);
        Assert.Equal(90, race.player.transform.eulerAngles.y, 3);
        Assert.Equal(Vector3.zero, body.velocity);
        Assert.False(animator.GetBool("isRunning"));

        Host.SetAxis("Horizontal", 0);
        Host.SetAxis("Vertical", 1);
        // Facing +x after the 90 degree turn, half a second of throttle gives 7.5 along x and
        // nothing along z.
        Host.Step(0.5f);
        Assert.Equal(7.5f, body.velocity.x, 3);
        Assert.Equal(0, body.velocity.z, 3);
        Assert.True(animator.GetBool("isRunning"));
    }

    [Fact]
    public void CheckpointsCountOnceForThePlayerAndTheFinishLineChecksThem()
    {
        Host.Step(0.25f);
        // Reaching the finish with no checkpoints requests build index 2, while reaching it with
        // all three requests index 1.
        Enter(race.finish, Player);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);

        Enter(race.checkpoints[0], Player);
        Enter(race.checkpoints[0], Player);
        Enter(race.checkpoints[1], Obstacle);
        // A repeated checkpoint counts once and an obstacle's touch not at all, so the count is 1.
        Assert.Equal(1, race.counter.triggeredCheckpoints);

        Enter(race.checkpoints[1], Player);
        Enter(race.checkpoints[2], Player);
        Enter(race.finish, Player);
        Assert.Equal(3, race.counter.numberOfCheckpoints);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void ItemBoxesAreSpacedSpinHideWhenTouchedAndComeBackAfter5Seconds()
    {
        Host.Step(0.25f);
        Host.Step(1);
        var boxes = Host.Objects.Where(o => o.name == "Item box(Clone)").ToList();
        // The three clones sit 4 units apart along x, and each spins about z.
        Assert.Equal(new[] { -4f, 0, 4 }, boxes.Select(b => b.transform.position.x));
        Assert.Equal(30, boxes[0].transform.eulerAngles.z, 3);

        Enter(boxes[0].transform, Player);
        Assert.False(boxes[0].activeSelf);
        // A touched box is still hidden 4 s later and back by 5 s.
        Host.Step(4);
        Assert.False(boxes[0].activeSelf);
        Host.Step(1);
        Assert.True(boxes[0].activeSelf);
    }

    [Fact]
    public void ShellFliesForwardAndRemovesItselfAndTheObstacleItHits()
    {
        Host.Step(0.5f);
        Assert.Equal(new Vector3(0, 0.5f, 20), race.shell.transform.position);

        Enter(race.shell, Obstacle);
        Assert.DoesNotContain(race.shell.gameObject, Host.Objects);
        Assert.DoesNotContain(race.obstacles[0], Host.Objects);
    }

    [Fact]
    public void TriggersIgnoreObjectsWithOtherTags()
    {
        Host.Step(0.25f);
        var box = Host.Objects.First(o => o.name == "Item box(Clone)");
        Enter(race.shell, Player);
        Enter(box.transform, Obstacle);
        Enter(race.finish, Obstacle);

        Assert.Contains(race.shell.gameObject, Host.Objects);
        Assert.True(box.activeSelf);
        // An index of -1 is the scene stub's start value, so no scene was requested.
        Assert.Equal(-1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void AiRacerHeadsForAnObstacle()
    {
        Host.Step(0.25f);
        // Any one of the obstacle positions passes as the destination.
        Assert.Contains(race.racer.agent.destination, race.obstacles.Select(o => o.transform.position));
    }

    [Fact]
    public void PickupIsHeldAndShown()
    {
        Host.Step(0.25f);
        Assert.False(race.holdingUI.showSprite.activeSelf);
        // The pickup message goes to the player and the display message to the UI object. Index 2
        // must select the third source sprite.
        race.player.gameObject.SendMessage("CheckPickUp", 2);
        race.holdingUI.gameObject.SendMessage("CollectibleUpdate", 2);

        Assert.True(race.holding.Verify());
        Assert.Equal(2, race.holding.holdValue);
        Assert.True(race.holdingUI.showSprite.activeSelf);
        Assert.Same(race.holdingUI.collectibleSource[2], race.holdingUI.collectible.sprite);
    }

    [Fact]
    public void ClonedPrefabShowsTheCollectedTexture()
    {
        Host.Step(0.25f);
        Assert.Same(race.clone.textures[1], race.clone.GetComponent<MeshRenderer>().material.mainTexture);
    }
}

/*
 * Plays each level's task through host touch, stay and leave lines between two named objects, plus
 * wait lines. It then checks the guide arrow's target, which objects disappear or appear, and
 * whether the level completed. Play makes the level the highest unlocked one and answers the rate
 * prompt in advance. Completed can therefore expect LevelUp, exactly 400 points and UnlockedLevel
 * raised by one, capped at 14. Levels that share a task run as theories over their indices.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : HostTest
{
    /// <summary>
    /// Name of the object the guide arrow is pointing at right now.
    /// </summary>
    static string Arrow => LookAt.instance.target.name;

    /// <summary>A level of the highest unlocked index, with the rate prompt already answered.</summary>
    static void Play(int n)
    {
        // Without this, the rate prompt would replace LevelUp on some levels, as GamePlayTests
        // shows for level 0.
        PlayerPrefs.SetInt("RateUs", 1);
        PlayerPrefs.SetInt("UnlockedLevel", n);
        Level(n);
    }

    static void Completed(int n)
    {
        Assert.True(Shown("LevelUp"));
        // For example, n = 14 expects UnlockedLevel 14, because Math.Min caps n + 1 at the last
        // index.
        Assert.Equal((400, Math.Min(n + 1, 14)), (Pref("Points"), Pref("UnlockedLevel")));
    }

    [Fact]
    public void Level0CraneDrivesOntoTheTruckWhichParks()
    {
        Play(0);
        // Touching the ramp swaps the crane for dummyCrain, removes Cube and hands control and the
        // camera to the truck.
        Run("touch Crane(Clone) Ramp");
        Assert.False(Shown("Crane(Clone)"));
        Assert.True(Shown("dummyCrain"));
        Assert.False(Shown("Cube"));
        RCC_CarControllerV3 truck = Obj("L1Truck(Clone)").GetComponent<RCC_CarControllerV3>();
        Assert.True(truck.canControl && truck.enabled);
        Assert.Equal("L1Truck(Clone)", Obj("Camera").GetComponent<RCC_Camera>().playerCar.name);
        Run("wait 1.5");
        Assert.Equal("Goal", Arrow);
        Run("touch L1Truck(Clone) Spot(Clone)", "stay L1Truck(Clone) Spot(Clone) 100");
        // 100 stay steps fill the park meter halfway; leaving hides the meter and resets its fill
        // to 0.
        Assert.Equal(0.5f, Obj("ParkMeter").GetComponent<Image>().fillAmount, 2);
        Run("leave L1Truck(Clone) Spot(Clone)");
        Assert.False(Shown("ParkMeter"));
        Assert.Equal(0f, GameManager.Instance.ParkImgFill.GetComponent<Image>().fillAmount);
        // 200 steps of 0.005 add up to just under 1 in floating point: the 201st fills the meter.
        Run("touch L1Truck(Clone) Spot(Clone)", "stay L1Truck(Clone) Spot(Clone) 200");
        Assert.False(Shown("LevelUp"));
        Run("stay L1Truck(Clone) Spot(Clone)");
        // A full meter removes the parking spot and completes the level.
        Assert.False(Shown("Spot(Clone)"));
        Completed(0);
    }

    [Fact]
    public void Level1BucketTakesTheConcreteCamerasSwitchAndTheCraneDelivers()
    {
        Play(1);
        Assert.All(GameManager.Instance.CraneControls, c => Assert.True(c.GetComponent<Image>().enabled));
        // Touching Checker with the bucket swaps Pile for Load, activates the truck's own Arrow
        // child and points the guide at the truck.
        Run("touch Bucket Checker");
        Assert.True(Shown("Load"));
        Assert.False(Shown("Pile"));
        Assert.True(Obj("Truck(Clone)").transform.FindChild("Arrow").gameObject.activeSelf);
        Assert.Equal("Truck(Clone)", Arrow);
        foreach (string view in new[] { "1", "2" })
        {
            // Each camera zone shows its view only while the crane is inside it.
            Run("touch Crane(Clone) Cam" + view);
            Assert.True(Shown("View" + view));
            Run("leave Crane(Clone) Cam" + view);
            Assert.False(Shown("View" + view));
        }
        // 201 stay steps fill the meter, as on level 0.
        Run("touch Crane(Clone) Zone", "stay Crane(Clone) Zone 201");
        Completed(1);
    }

    [Theory, InlineData(2), InlineData(5), InlineData(8), InlineData(10), InlineData(13)]
    public void CheckpointChainThenParking(int n)
    {
        Play(n);
        // Level 10 uses its own truck, and the other levels use Truck.
        string truck = n == 10 ? "L11Truck(Clone)" : "Truck(Clone)";
        for (int i = 0; i < 6; i++)
        {
            // Checkpoints P0 to P5 must be reached in order. Each touch hides that checkpoint,
            // shows the next one and moves the arrow to it, or to Goal after P5.
            Run($"touch {truck} P{i}");
            Assert.False(Shown("P" + i));
            Assert.True(Shown("P" + (i + 1)));
            Assert.Equal(i < 5 ? "P" + (i + 1) : "Goal", Arrow);
        }
        Run($"touch {truck} Spot(Clone)", $"stay {truck} Spot(Clone) 201");
        Completed(n);
    }

    /// <summary>
    /// Levels 3, 12 and 14 have 14, 28 and 56 points numbered from C0, and the level completes only
    /// after the last one.
    /// </summary>
    [Theory, InlineData(3, 14), InlineData(12, 28), InlineData(14, 56)]
    public void DiggerClearsEveryPoint(int n, int points)
    {
        Play(n);
        for (int i = 0; i < points; i++)
        {
            Assert.False(Shown("LevelUp"));
            Run($"touch Digger(Clone) C{i}");
            Assert.False(Shown("C" + i));
        }
        Completed(n);
    }

    [Fact]
    public void Level4DiggerClearsThenLoadsTheTruck()
    {
        Play(4);
        // Clearing all 14 points removes Hint and turns the arrow to the truck, but the level is
        // not finished until the truck is loaded.
        for (int i = 0; i < 14; i++) Run($"touch Digger(Clone) C{i}");
        Assert.False(Shown("Hint"));
        Assert.Equal("Truck(Clone)", Arrow);
        Assert.False(Shown("LevelUp"));
        // Loading starts the digger animation and shows Loaded. After 2.2 seconds Soil is gone and
        // the mud animation is up, and completion follows within a further 1.5 seconds.
        Run("touch Truck(Clone) Digger(Clone)");
        Assert.True(Obj("Digger(Clone)").GetComponent<Animator>().GetBool("IsDiggerOn"));
        Assert.True(Shown("Loaded"));
        Run("wait 2.2");
        Assert.False(Shown("Soil"));
        Assert.True(Obj("Mud").GetComponent<Animator>().GetBool("MudAnimUp"));
        Assert.False(Shown("LevelUp"));
        Run("wait 1.5");
        Completed(4);
    }

    /// <summary>
    /// Level 6 drops the cement on Drop1 and Drop2, and level 9 drops it on ParkPoint1 and
    /// ParkPoint2.
    /// </summary>
    [Theory, InlineData(6, "Drop"), InlineData(9, "ParkPoint")]
    public void ForkliftPicksAndDropsCementTwice(int n, string drop)
    {
        Play(n);
        foreach (int i in new[] { 1, 2 })
        {
            Assert.False(Shown("LevelUp"));
            // A pickup parents the cement to Fork and moves the arrow to its drop point; the drop
            // reparents the cement to that point.
            Run("touch Fork Cement" + i);
            Assert.Equal("Fork", Obj("Cement" + i).transform.parent.name);
            Assert.Equal(drop + i, Arrow);
            Run($"touch Fork {drop}{i}");
            Assert.Equal(drop + i, Obj("Cement" + i).transform.parent.name);
        }
        Completed(n);
    }

    [Theory, InlineData(7), InlineData(11)]
    public void RollerLaysEightyPiecesLeavingStones(int n)
    {
        Play(n);
        for (int i = 0; i < 80; i++)
        {
            Assert.False(Shown("LevelUp"));
            Run($"touch Roller(Clone) R{i}");
            Assert.False(Shown("R" + i));
        }
        // Each of the 80 pieces leaves exactly one Stones clone behind.
        Assert.Equal(80, Engine.Objects.Count(g => g.name == "Stones(Clone)"));
        Completed(n);
    }

    [Fact]
    public void GuideArrowTurnsToItsTargetEachFrame()
    {
        Play(2);
        Transform arrow = LookAt.instance.transform, target = LookAt.instance.target;
        // With the target one unit along +x, the yaw is 90 degrees, so the quaternion's y is
        // sin(45°) ≈ 0.707. Along +z the rotation is the identity, with y 0 and w 1.
        target.position = arrow.position + new Vector3(1, 0, 0);
        Run("wait 0");
        Assert.Equal(Math.Sin(Math.PI / 4), arrow.rotation.y, 3);
        target.position = arrow.position + new Vector3(0, 0, 1);
        Run("wait 0");
        Assert.Equal(0, arrow.rotation.y, 3);
        Assert.Equal(1, arrow.rotation.w, 3);
    }
}

/*
 * Plays Level1 through the host's text commands: load, drags given as x, y and seconds, named
 * button presses and waits. The tests check the soldier's walk into the trigger, the sniper's aim
 * and crosshair, head and body shots, reloading, enemy spawning and fire, the life bar, the timer,
 * the pause menu and how the level ends. Most tests start from WalkIn, which sets the spawner's
 * limits after the load but before the walk.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : HostTest
{
    static Gui_Aim Aim => Get<Gui_Aim>("Sniper");
    static EnemySponner Spawner => Get<EnemySponner>("Spawner");
    /// <summary>
    /// A clone counts as alive only while its Enemy_Status is enabled, so a killed enemy that is
    /// still among the objects is left out.
    /// </summary>
    static int Alive(string name) => Engine.objects.Count(g => g.name == name && g.GetComponent<Enemy_Status>().enabled);

    // Loads a level, lets the test set the hidden spawner up, and walks the soldier into the trigger.
    static void WalkIn(int enemyLimit = 7, int headShotMission = 3)
    {
        Run("load Level1");
        (Spawner.enemyLimit, Spawner.headShotMission) = (enemyLimit, headShotMission);
        // Two seconds of straight forward push carry the soldier from the start into the trigger,
        // so the spawner values set above are already in place when the sniper part begins.
        Run("drag 0 100 2");
    }

    /// <summary>
    /// Leaves the aim untouched. Tests call it only after enemies have had time to reach the point
    /// where the resting crosshair meets a head, as in the head-shot test after its 5 s wait.
    /// </summary>
    static void HeadShot() => Run("button OnPointerDownFire", "wait 0.03", "button OnPointerUpFire", "wait 0.03");

    [Fact]
    public void JoystickWalksTheSoldierIntoTheTrigger()
    {
        Run("load Level1", "drag 0 100 0.5");
        var soldier = Obj("Soldier").transform;
        // Each drag direction picks its own animation: forward runs, back walks backwards,
        // sideways strafes, and 0.1 s with no input returns to standing.
        Assert.Equal("RunAim", Get<Animation>("Soldier").playing);
        Assert.InRange(soldier.position.z, -4.6f, -4.4f);
        Run("drag 0 -100 0.5");
        Assert.Equal("WalkBackwardsAim", Get<Animation>("Soldier").playing);
        Run("drag 100 0 0.5");
        Assert.Equal("StrafeWalkRightAim", Get<Animation>("Soldier").playing);
        Assert.True(soldier.position.x > 0.9f && soldier.position.z < -5.4f);
        Run("wait 0.1");
        Assert.Equal("StandingAim", Get<Animation>("Soldier").playing);
        Run("drag -100 0 0.5", "drag 0 100 2");
        // Reaching the trigger swaps the walking set-up for the sniper one: these six objects turn
        // on, and the joystick, walls and soldier turn off.
        Assert.Equal(new[] { true, true, true, true, true, true }, new[] { "Fire", "TouchPad", "Spawner", "Life Bar", "Pause", "Sniper" }.Select(Active));
        Assert.Equal(new[] { false, false, false }, new[] { "Joystick", "Walls", "Soldier" }.Select(Active));
    }

    [Fact]
    public void TouchPadTurnsTheSniperAndTheCrosshairShowsWhatIsUnderIt()
    {
        WalkIn();
        Run("wait 5");
        Assert.Empty(GUI.drawn);
        Run("wait 0.5");
        // Nothing is drawn for the first 5 s after the walk. By 5.5 s the crosshair is red over an
        // enemy, and it turns white after a 0.2 s drag right swings the view 15 to 25 degrees
        // away.
        Assert.Equal("aimRed", GUI.drawn.Single().name);
        Run("drag 100 0 0.2");
        Assert.InRange(Aim.transform.eulerAngles.y, 15, 25);
        Assert.Equal("aimWhite", GUI.drawn.Single().name);
        Run("drag 0 -100 0.1");
        // Dragging down tips the view down, which eulerAngles reports as a small positive x.
        Assert.InRange(Aim.transform.eulerAngles.x, 5, 15);
    }

    [Fact]
    public void HeadShotKillsAtOnceAndSlowsTimeUntilTheBulletIsDone()
    {
        WalkIn();
        Run("wait 5", "button OnPointerDownFire");
        Assert.Equal("Z_Multiple_Shot", Get<Animation>("Gun").playing);
        Assert.True(Active("Spark"));
        Run("wait 0.03", "button OnPointerUpFire", "wait 0.03");
        Assert.Equal(new[] { "[sound] fire", "[sound] stop fire" }, log.Where(l => l.Contains("fire")));
        Assert.Equal("Idle", Get<Animation>("Gun").playing);
        Assert.False(Active("Spark"));
        Assert.Equal(1, PlayerPrefs.GetInt("HeadShootCounter"));
        Assert.Equal("1", Get<UnityEngine.UI.Text>("Head Shots").text);
        Assert.True(Active("Head Shot"));
        Assert.Equal("Daying_on_back", Obj("enemy1(Clone)").transform.GetChild(0).GetChild(0).GetComponent<Animation>().playing);
        // Time runs at 0.0005 while the bullet is out. It is back at 1 within 0.6 s, by which
        // point the bullet's clone is gone.
        Assert.Equal(0.0005f, Time.timeScale);
        Run("wait 0.6");
        Assert.Equal(1, Time.timeScale);
        Assert.DoesNotContain(Engine.objects, g => g.name == "Bullet(Clone)");
    }

    [Fact]
    public void FireHeldOnABodyDrainsItAndItsLifeBarShrinksByThirds()
    {
        WalkIn();
        // The short drag down moves the aim from the head to the body, so held fire drains the
        // enemy's power instead of killing it at once.
        Run("wait 5", "drag 0 -100 0.03", "button OnPointerDownFire", "wait 0.1");
        var enemy = Get<Enemy_Status>("enemy1(Clone)");
        var bar = enemy.transform.GetChild(1);
        Assert.True(enemy.kill);
        Assert.Equal(1, bar.localScale.x);
        Run("wait 0.4");
        Assert.InRange(enemy.enemyPower, 1, 6);
        Assert.True(bar.localScale.x < 1.1f);
        Run("wait 1");
        Assert.Equal(0, enemy.enemyPower);
        // Assert.False uses Object's bool conversion, which is false once destroyed, so this
        // checks that the life bar was destroyed when the power reached 0.
        Assert.False(bar);
    }

    [Fact]
    public void TenthReleaseReloads()
    {
        WalkIn();
        // Ten press and release pairs run with no wait between them. The tenth release starts the
        // reload, which hides Fire for 2.6 s and then leaves reloadRoutine at 0.
        for (int shot = 0; shot < 10; shot++) Run("button OnPointerDownFire", "button OnPointerUpFire");
        Assert.Equal("Reload", Get<Animation>("Gun").playing);
        Assert.Contains("[sound] reload", log);
        Assert.False(Active("Fire"));
        Run("wait 2.6");
        Assert.True(Active("Fire"));
        Assert.Equal(0, Aim.reloadRoutine);
    }

    [Fact]
    public void EnemiesWalkThenShootAndTheDeadAreReplacedUpToTheLimit()
    {
        WalkIn(enemyLimit: 6);
        Run("wait 0.1");
        Assert.Equal(5, Enumerable.Range(1, 5).Sum(n => Alive("enemy" + n + "(Clone)")));
        Run("wait 5");
        var model = Obj("enemy1(Clone)").transform.GetChild(0).GetChild(0);
        Assert.Equal("Fire_standing", model.GetComponent<Animation>().playing);
        Assert.True(model.GetChild(2).gameObject.activeSelf);
        // The last argument rounds both values to whole degrees before they are compared.
        Assert.Equal(180, Obj("enemy1(Clone)").transform.eulerAngles.y, 0);
        Assert.Contains("[sound] shoot", log);
        // With a limit of 6 and five enemies at the start, one enemy1 is alive right after the
        // first kill, and 5 s later only one enemy1 object is left. After the second kill none is
        // alive, and Enemies Left has gone from 5 to 4.
        HeadShot();
        Assert.Equal(1, Alive("enemy1(Clone)"));
        Assert.Equal("5", Get<UnityEngine.UI.Text>("Enemies Left").text);
        Run("wait 2", "wait 3");
        Assert.Equal(1, Engine.objects.Count(g => g.name == "enemy1(Clone)"));
        HeadShot();
        Run("wait 2");
        Assert.Equal(0, Alive("enemy1(Clone)"));
        Assert.Equal("4", Get<UnityEngine.UI.Text>("Enemies Left").text);
    }

    [Fact]
    public void EnemiesWearTheSoldierDownToGameOver()
    {
        WalkIn();
        Run("wait 7.8");
        // Power holds at 30 for 7.8 s after the walk. By 12.1 s enemy fire has taken it to about
        // 27, which hides life1. About 40 s more ends the level as cond 1.
        Assert.Equal(30, Aim.soldierPower);
        Run("wait 4.3");
        Assert.Equal(27, Aim.soldierPower, 0);
        Assert.Contains("[sound] hurt", log);
        Assert.False(Active("life1"));
        Run("wait 40");
        Assert.Equal("GameOver", Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("cond"));
    }

    /// <summary>
    /// The cases fit six segments of 5 power each, counted whole: 29 shows 5 and hides 1, 12 shows
    /// 2 and hides 4, and 0 hides all six.
    /// </summary>
    [Theory]
    [InlineData(30, 0)]
    [InlineData(29, 1)]
    [InlineData(12, 4)]
    [InlineData(0, 6)]
    public void LifeBarLosesASegmentPerSixthOfThePower(float power, int hidden)
    {
        WalkIn();
        Aim.soldierPower = power;
        Run("wait 0.03");
        Assert.Equal(hidden, Enumerable.Range(1, 6).Count(n => !Active("life" + n)));
    }

    [Theory]
    [InlineData(3, 2)]
    [InlineData(4, 1)]
    public void AllEnemiesDeadEndsTheLevelClearedOnlyAtTheHeadShotMission(int mission, int cond)
    {
        WalkIn(enemyLimit: 3, headShotMission: mission);
        Run("wait 5", "button OnPointerDownFire", "wait 0.2", "button OnPointerUpFire");
        // One held shot kills all three enemies. The level is cleared, with cond 2, only when the
        // mission needs 3 head shots; a mission of 4 gives cond 1. Either way GameOver loads
        // within 3 s with waqt between 7 and 9.
        Assert.Equal(cond == 2, Active("Great Job"));
        Assert.Equal(cond, PlayerPrefs.GetInt("cond"));
        Run("wait 3");
        Assert.Equal("GameOver", Scene);
        Assert.InRange(PlayerPrefs.GetInt("waqt"), 7, 9);
        Run("wait 0.1");
        Assert.True(Active(cond == 2 ? "Level Cleared" : "Game Over"));
    }

    [Fact]
    public void TimerCountsDownAndRunsOut()
    {
        Run("load Level1");
        Get<time_time>("time_time").total_time = 65;
        Aim.soldierPower = 1000;
        Run("drag 0 100 2", "wait 0.1");
        // Seconds are unpadded, so 1:4 means 64 s left of 65. Reading that 2.1 s after the load
        // shows the count began after the load. Later 0:1 shows, and time runs out with cond 3 and
        // all 65 s stored.
        Assert.Equal("1:4", Get<UnityEngine.UI.Text>("time_time").text);
        Run("wait 63");
        Assert.Equal("0:1", Get<UnityEngine.UI.Text>("time_time").text);
        Run("wait 1.6");
        Assert.Equal(3, PlayerPrefs.GetInt("cond"));
        Assert.Equal("GameOver", Scene);
        Assert.Equal(65, PlayerPrefs.GetInt("waqt"));
    }

    [Fact]
    public void PauseMenuStopsTimeResumesZoomsAndLeaves()
    {
        WalkIn();
        Run("button pause");
        Assert.Equal(0, Time.timeScale);
        // Pausing stops time and swaps the pause button and camera control for the menu. zoomIn
        // toggles the field of view between 10 and 60. Restart and menu load within 1.1 s, but
        // next takes longer than 1.9 s.
        Assert.Equal(new[] { true, false, false }, new[] { "Pause Menu", "Pause", "CNControlCamera" }.Select(Active));
        Run("button resume");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(new[] { false, true, true }, new[] { "Pause Menu", "Pause", "CNControlCamera" }.Select(Active));
        Run("button zoomIn");
        Assert.Equal(10, Camera.main.fieldOfView);
        Run("button zoomIn");
        Assert.Equal(60, Camera.main.fieldOfView);
        PlayerPrefs.SetInt("Level", 3);
        Run("button restart", "wait 1.1");
        Assert.Equal("Level3", Scene);
        Run("button next", "wait 1.9");
        Assert.Equal("Level3", Scene);
        Run("wait 0.2");
        Assert.Equal("Level4", Scene);
        Run("button menu");
        Assert.True(Active("Loading"));
        Run("wait 1.1");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void EffectTurnsRandomlyAndGoesAfterItsDelay()
    {
        Run("load Level1");
        var angles = Obj("Effect").transform.eulerAngles;
        // The effect gets a random yaw only, with x and z left at 0, and it is destroyed between
        // 1.9 and 2.1 s after the load.
        Assert.True(angles.y > 0 && angles.y < 360 && angles.x == 0 && angles.z == 0);
        Run("wait 1.9");
        Assert.True(Active("Effect"));
        Run("wait 0.2");
        Assert.DoesNotContain(Engine.objects, g => g.name == "Effect");
    }
}

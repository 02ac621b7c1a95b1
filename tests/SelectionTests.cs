/*
 * Plays scripted input through the inherited Run helper (scene loads, clicks, key presses, drags
 * and timed waits) against the level selection and person select screens. It then checks object
 * visibility, PlayerPrefs values and the current scene name. Tests that need a given unlock state
 * set it in PlayerPrefs before loading the scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SelectionTests : HostTest
{
    /// <summary>
    /// Reads the visibility of the first child of the object named "level" plus the number; these
    /// tests treat that child as the lock.
    /// </summary>
    static bool Locked(int level) => Obj("level" + level).transform.GetChild(0).gameObject.activeSelf;

    [Fact]
    public void LevelsUpToTheUnlockedOneLoseTheirLock()
    {
        Run("load Level Selection", "wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel"));
        // With UnlockedLevel at 1, only level1 is shown without its lock.
        Assert.Equal(new[] { false, true }, new[] { Locked(1), Locked(2) });
        PlayerPrefs.SetInt("UnlockedLevel", 3);
        Run("load Level Selection", "wait 0.1");
        // Raising UnlockedLevel to 3 removes the lock from levels 1 to 3 and leaves it on level 4.
        Assert.Equal(new[] { false, false, false, true }, Enumerable.Range(1, 4).Select(Locked));
    }

    [Fact]
    public void UnlockedLevelLoadsAfterASecondLockedLevelDoesNot()
    {
        Run("load Level Selection", "click level2", "wait 1.5");
        Assert.Equal("Level Selection", Scene);
        // A locked level starts no load, so the Loading object stays hidden even after 1.5
        // seconds.
        Assert.False(Active("Loading"));
        Run("click level1");
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.True(Active("Loading"));
        // The scene must still be unchanged at 0.8 seconds but must be Level1 by 1.0 second, which
        // pins the delay between those two times.
        Run("wait 0.8");
        Assert.Equal("Level Selection", Scene);
        Run("wait 0.2");
        Assert.Equal("Level1", Scene);
    }

    [Fact]
    public void NextLoadsAnUnlockedChoiceElseShowsTheLockDialog()
    {
        Run("load Level Selection", "click level4", "click Next");
        Assert.True(Active("Lock Dialog"));
        Run("click OK");
        Assert.False(Active("Lock Dialog"));
        // The choice of level1 is still in effect after the scene is reloaded, so Next loads it.
        Run("click level1", "load Level Selection", "click Next", "wait 0.5");
        Assert.Equal("Level1", Scene);
    }

    [Fact]
    public void BackShowsLoadingThenLoadsMainMenuAndEscapeLoadsItAtOnce()
    {
        Run("load Level Selection", "click Back");
        Assert.True(Active("Loading"));
        Run("wait 0.5");
        Assert.Equal("MainMenu", Scene);
        // Escape needs no wait, unlike the Back button.
        Run("load Level Selection", "key Escape");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void DragScrollsTheStripWithinItsBounds()
    {
        Run("load Level Selection", "drag -100 0 1", "wait 0.1");
        float x = Obj("Levels").transform.localPosition.x;
        Assert.InRange(x, -40, -20);
        Run("drag -100 0 3", "wait 0.1");
        // Both positions are compared to three decimal places.
        Assert.Equal(-71.2f, Obj("Levels").transform.localPosition.x, 3);
        Run("drag 100 0 4", "wait 0.1");
        Assert.Equal(0.17f, Obj("Levels").transform.localPosition.x, 3);
    }

    [Fact]
    public void ArrowsBrowseThePersonsOneAtATime()
    {
        Run("load Select", "wait 0.1");
        Assert.False(Active("left-01"));
        Run("click right-01");
        // Only one person and its matching info are shown at a time.
        Assert.Equal(new[] { false, true, false }, new[] { "person1", "person2", "person3" }.Select(Active));
        Assert.Equal(new[] { false, true, false }, new[] { "info1", "info2", "info3" }.Select(Active));
        Assert.True(Active("left-01"));
        Run("click right-01");
        Assert.True(Active("person3"));
        // The right arrow hides itself on the last person.
        Assert.False(Active("right-01"));
        Run("click left-01", "click left-01");
        Assert.Equal(new[] { true, false, false }, new[] { "person1", "person2", "person3" }.Select(Active));
        Assert.False(Active("left-01"));
        Assert.True(Active("right-01"));
    }

    [Fact]
    public void LockedPersonShowsTheLockUntilItsLevelIsCleared()
    {
        Run("load Select", "click right-01");
        Assert.True(Active("lock"));
        Assert.False(Active("select-01"));
        // Storing 2 under person2 removes the lock on the second person; selecting that person
        // then stores 2 under Vehicle.
        PlayerPrefs.SetInt("person2", 2);
        Run("load Select", "click right-01");
        Assert.False(Active("lock"));
        Run("click select-01");
        Assert.Equal(2, PlayerPrefs.GetInt("Vehicle"));
        Assert.Equal("Level Selection", Scene);
    }

    [Fact]
    public void BackAndEscapeLeaveTheSelectScreen()
    {
        Run("load Select", "click BACK-01");
        Assert.Equal("MainMenu", Scene);
        Run("load Select", "key Escape");
        Assert.Equal("MainMenu", Scene);
    }
}

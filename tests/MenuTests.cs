/*
 * Drives the splash scene and the main menu through the host. Sprite buttons are clicked by name,
 * canvas buttons are pressed, and Escape opens the exit dialogs. Links and quitting show up in the
 * log as url and quit lines, and the tests also check the Runner's waypoint loop and the aspect
 * scaling of the background.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : HostTest
{
    /// <summary>
    /// Counts the active ones among a parent's first 15 children; GetChild throws if the parent has
    /// fewer.
    /// </summary>
    static int Dots(GameObject dots) => Enumerable.Range(0, 15).Count(i => dots.transform.GetChild(i).gameObject.activeSelf);

    [Fact]
    public void SplashShowsDotsOneByOneThenLoadsMainMenu()
    {
        // The splash turns on one dot by 0.7 s and eight by 5.7 s, then loads MainMenu by 10.2 s.
        Run("wait 0.7");
        Assert.Equal(1, Dots(Obj("DotLoadingAnimation")));
        Run("wait 5");
        Assert.Equal(8, Dots(Obj("DotLoadingAnimation")));
        Run("wait 4.5");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void SpriteMenuOpensHelpAddressesAndLevelSelection()
    {
        Run("load MainMenu", "click Help");
        Assert.True(Active("Help Screen"));
        Run("click Help Screen", "click Facebook", "click MoreGames");
        Assert.False(Active("Help Screen"));
        Assert.Equal(new[] { "[url] https://www.facebook.com/examplegamespage", "[url] https://play.google.com/store/apps/developer?id=Example+Games" },
            log.Where(l => l.StartsWith("[url]")));
        Run("click Play");
        Assert.Equal("Level Selection", Scene);
    }

    [Fact]
    public void SpriteMenuExitDialogDimsRestoresAndQuits()
    {
        Run("load MainMenu", "key Escape");
        Assert.True(Active("Exit Dialog"));
        // The open exit dialog sets the Play sprite's alpha to 0, and No sets it back to 1.
        Assert.Equal(0, Get<SpriteRenderer>("Play").color.a);
        Run("click No");
        Assert.False(Active("Exit Dialog"));
        Assert.Equal(1, Get<SpriteRenderer>("Play").color.a);
        Run("key Escape", "click Yes");
        Assert.Contains("[quit]", log);
    }

    [Fact]
    public void CanvasPlaySetsFirstPlayPrefsOnceShowsLoadingThenLoadsLevelSelection()
    {
        Run("load MainMenu", "button Play", "wait 1");
        Assert.True(Active("Loading"));
        Assert.Equal(15, Dots(Obj("Loading").transform.GetChild(0).gameObject));
        Run("wait 1.9");
        // Level Selection loads between 2.9 and 3.1 s after the press.
        Assert.Equal("MainMenu", Scene);
        Run("wait 0.2");
        Assert.Equal("Level Selection", Scene);
        Run("load MainMenu", "button Play");
        Assert.Equal(1, PlayerPrefs.GetInt("startAdd"));
        Assert.Equal(1, PlayerPrefs.GetInt("startACShowed"));
    }

    [Fact]
    public void CanvasExitPanelAndMoreGames()
    {
        Run("load MainMenu", "key Escape");
        Assert.True(Active("Exit Panel"));
        Run("button No", "button MoreGames");
        Assert.False(Active("Exit Panel"));
        Assert.Contains("[url] https://play.google.com/store/apps/developer?id=Example+Games", log);
        Run("button Yes");
        Assert.Contains("[quit]", log);
    }

    [Fact]
    public void BackgroundRunnerLoopsItsWaypoints()
    {
        Run("load MainMenu");
        int highest = 0;
        // Samples once a second for up to 40 s and stops once the index has reached 3 and come
        // back to 0, so an index held for less than a second can go unseen.
        for (int second = 0; second < 40 && !(highest == 3 && Get<MainMenu>("Runner").i == 0); second++)
        {
            Run("wait 1");
            highest = System.Math.Max(highest, Get<MainMenu>("Runner").i);
        }
        Assert.Equal(3, highest);
        Assert.Equal(0, Get<MainMenu>("Runner").i);
    }

    [Fact]
    public void MultiresScalesForTheAspect()
    {
        Screen.width = 1024;
        Screen.height = 768;
        Run("load MainMenu", "wait 0.1");
        // The last argument compares to 3 decimal places; 1024 by 768 is a 4:3 screen.
        Assert.Equal(4 * 0.8f, Obj("Background").transform.localScale.x, 3);
        Assert.Equal(2 * 0.8f, Obj("Background").transform.localPosition.x, 3);
    }
}

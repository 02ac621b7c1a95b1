/*
 * Checks the GameOver screen against the PlayerPrefs that a finished level leaves. Open writes
 * cond, Level, UnlockedLevel and waqt, loads the scene through the host and waits. Each test then
 * reads which panel shows, the time and earnings texts, the unlocks written back to the prefs, the
 * delayed loads from the buttons and a counter of openings.
 */
using UnityEngine;
using Xunit;

public class GameOverTests : HostTest
{
    // Opens the GameOver screen after the prefs that a level leaves.
    static void Open(int cond, int level = 1, int unlocked = 1, int waqt = 42)
    {
        (PlayerPrefs.values["cond"], PlayerPrefs.values["Level"], PlayerPrefs.values["UnlockedLevel"], PlayerPrefs.values["waqt"]) = (cond, level, unlocked, waqt);
        Run("load GameOver", "wait 0.1");
    }

    [Theory]
    [InlineData(1, "Game Over", "$ 0")]
    [InlineData(3, "Time Out", "$ 0")]
    [InlineData(2, "Level Cleared", "$ 200")]
    public void CondPicksThePanelAndTheEarnings(int cond, string panel, string earnings)
    {
        Open(cond);
        Assert.True(Active(panel));
        // Exactly one of the three panels must be active, so an extra active panel fails here just
        // as a missing one does.
        Assert.Single(new[] { "Game Over", "Time Out", "Level Cleared" }, Active);
        Assert.Equal("42 SEC", Get<TextMesh>("Time").text);
        Assert.Equal(earnings, Get<TextMesh>("Earn").text);
    }

    [Fact]
    public void NoCondGivesTheDefaultLayout()
    {
        Run("load GameOver", "wait 0.1");
        // No prefs are written before this load, and the screen still shows Game Over with Time
        // Out and Result hidden.
        Assert.Equal(new[] { true, false, false }, new[] { Active("Game Over"), Active("Time Out"), Active("Result") });
    }

    /// <summary>
    /// Only clearing the level equal to UnlockedLevel raises it, as 7 goes to 8. A lower level
    /// leaves 7 with NEXT still shown, and level 20 stays at 20 with NEXT hidden.
    /// </summary>
    [Theory]
    [InlineData(7, 7, 8, true)]
    [InlineData(3, 7, 7, true)]
    [InlineData(20, 20, 20, false)]
    public void ClearingTheHighestUnlockedLevelUnlocksTheNext(int level, int unlocked, int after, bool next)
    {
        Open(2, level, unlocked);
        Assert.Equal(after, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.Equal(next, Active("NEXT"));
    }

    [Theory]
    [InlineData(5, "person2", 2)]
    [InlineData(10, "person3", 3)]
    public void ClearingLevelFiveOrTenUnlocksAPerson(int level, string person, int value)
    {
        Open(2, level, level);
        Assert.Equal(value, PlayerPrefs.GetInt(person));
    }

    [Theory]
    [InlineData("MENU", "MainMenu", 4)]
    [InlineData("RESTART", "Level4", 4)]
    [InlineData("NEXT", "Level5", 5)]
    public void ButtonsShowLoadingThenLoadAfterTwoSeconds(string button, string scene, int level)
    {
        // From level 4, RESTART reloads Level4, NEXT loads Level5 and stores Level 5, and MENU
        // keeps Level 4. Each scene loads between 1.8 and 2 s after the click.
        Open(2, 4, 4);
        Run("click " + button);
        Assert.True(Active("Loading"));
        Run("wait 1.8");
        Assert.Equal("GameOver", Scene);
        Run("wait 0.2");
        Assert.Equal(scene, Scene);
        Assert.Equal(level, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void EachOpeningCountsAGameOver()
    {
        // GOcounter rises once per load whatever the cond, so two Game Overs and one Time Out make
        // 3.
        Open(1);
        Open(1);
        Open(3);
        Assert.Equal(3, PlayerPrefs.GetInt("GOcounter"));
    }
}

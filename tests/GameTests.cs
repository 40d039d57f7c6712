/*
 * Plays the game scene through the Play helpers. Each test sets preferences, opens a level from
 * the menu's level list with OpenLevel or StartLevel, then drives it with shoot, wait, key and
 * click commands. It checks which objects are shown, their texts, the stored preferences and
 * Time.timeScale. Run returns what the commands printed, which is how the tests see death
 * animations, sounds and the interstitial. The opened level counts as the newest unlocked one
 * unless a test passes a higher unlock count.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The game scene: level start, win, fail, timer, pause, what follows a level, and the animation
/// event.
/// </summary>
public class GameTests : Play
{
    [Theory]
    [InlineData(5, false)]
    [InlineData(15, false)]
    [InlineData(25, true)]
    public void EachLevelGroupMapsOntoSlotsZeroToNine(int level, bool timer)
    {
        // Levels 5, 15 and 25 all come up as Player 5 with objective 5, so each group of ten
        // reuses the same ten slots. Of these three, only the level above 20 expects the timer.
        OpenLevel(level);
        Assert.True(Shown("Player 5") && Shown("Objective panel"));
        Assert.Equal("Objective 5: take out the terrorist, spare the civilian", Text("Objective"));
        Run("click LetGo");
        Assert.True(Shown("Level 5") && !Shown("Objective panel"));
        Assert.Equal(timer, Shown("Timer"));
    }

    [Fact]
    public void GunsAndTheManagerFollowTheSoundSetting()
    {
        Run("click Setting", "toggle Sound");
        StartLevel(1);
        Assert.False(Get("Gun").GetComponent<AudioSource>().enabled);
        Assert.False(Get("Manager").GetComponent<AudioSource>().enabled);
    }

    [Fact]
    public void HeadshotOnTheNewestLevelWinsWithTheBonus()
    {
        StartLevel(3);
        GameObject terrorist = Get("Terrorist");
        // A headshot on level 3 when three levels are unlocked should raise LevelsUnlocked to 4
        // and Score from 0 to 400. The panel then reads 1 headshot, 400 and 200.
        string said = Run("shoot terrorist head");
        Assert.Contains("Terrorist plays death", said);
        Assert.False(terrorist.GetComponent<hoMove>().enabled);
        Assert.False(Shown("Enter"));
        // The win panel must not appear after 1.8 s but must appear by 2.3 s, so its delay lies
        // between the two.
        Run("wait 1.8");
        Assert.False(Shown("Win panel"));
        said = Run("wait 0.5");
        Assert.True(Shown("Win panel") && !Shown("Controls"));
        Assert.Equal(4, PlayerPrefs.GetInt("LevelsUnlocked"));
        Assert.Equal(400, PlayerPrefs.GetInt("Score"));
        Assert.Equal(new[] { "1", "400", "200" }, new[] { Text("Headshots"), Text("Score"), Text("Amount") });
        Assert.Contains("interstitial", said);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void OnlyTheNewestLevelRaisesTheUnlocksAndTheScore()
    {
        // Level 2 is played with three levels unlocked, so the win leaves the unlocks and the
        // score as they were and the panel texts stay 0, 0 and empty. Level 3 afterwards is the
        // newest, and a body shot there adds 200.
        StartLevel(2, 3);
        Run("shoot terrorist", "wait 2.5");
        Assert.True(Shown("Win panel"));
        Assert.Equal(new[] { 3, 0 }, new[] { PlayerPrefs.GetInt("LevelsUnlocked"), PlayerPrefs.GetInt("Score") });
        Assert.Equal(new[] { "0", "0", "" }, new[] { Text("Headshots"), Text("Score"), Text("Amount") });
        Run("click MainMenu");
        StartLevel(3);
        Run("shoot terrorist", "wait 2.5");
        Assert.Equal(new[] { 4, 200 }, new[] { PlayerPrefs.GetInt("LevelsUnlocked"), PlayerPrefs.GetInt("Score") });
    }

    [Fact]
    public void ShootingACivilianFailsWithBloodOnce()
    {
        StartLevel(1);
        GameObject civilian = Get("Civilian");
        Assert.Contains("Civilian plays death01", Run("shoot civilian"));
        Assert.False(civilian.GetComponent<hoMove>().enabled);
        Assert.Equal(civilian.transform.position, Get("Blood(Clone)").transform.position);
        // A second shot at the dead civilian prints nothing and leaves a single Blood clone.
        Assert.Equal("", Run("shoot civilian"));
        Assert.Single(Host.Objects, o => o.name == "Blood(Clone)");
        string said = Run("wait 2.5");
        Assert.True(Shown("Fail panel") && !Shown("Controls") && !Shown("Win panel"));
        Assert.Contains("interstitial", said);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void NoBloodWhenBloodIsOff()
    {
        Run("click Setting", "toggle Blood");
        StartLevel(1);
        Run("shoot civilian");
        Assert.DoesNotContain(Host.Objects, o => o.name == "Blood(Clone)");
    }

    [Fact]
    public void TerroristReachingTheGateFails()
    {
        StartLevel(1);
        Run("reach", "wait 1.8");
        Assert.False(Shown("Fail panel"));
        Run("wait 0.3");
        Assert.True(Shown("Fail panel"));
    }

    [Fact]
    public void TimerCountsOneMinuteDownAndFailsAtZero()
    {
        StartLevel(21);
        // The display reads minutes:seconds:hundredths. After 0.8 s the hundredths drop from 89 to
        // 09. About 0.19 s is then left after the next 58.9 s, and the following 2.5 s reaches
        // 0:0:00 and covers the fail panel's delay.
        Assert.Equal("0:59:89", Text("Timer"));
        Run("wait 0.8");
        Assert.Equal("0:59:09", Text("Timer"));
        Run("wait 58.9");
        Assert.False(Shown("Fail panel"));
        Run("wait 2.5");
        Assert.Equal("0:0:00", Text("Timer"));
        Assert.True(Shown("Fail panel"));
    }

    [Fact]
    public void EscapePausesAndResumeBringsAllBack()
    {
        PlayerPrefs.SetInt("Score", 800);
        StartLevel(1);
        Assert.Contains("interstitial", Run("key escape"));
        Assert.True(Shown("Pause panel") && Shown("Pause text") && !Shown("Controls"));
        Assert.Equal("800", Text("Score"));
        Assert.Equal(0f, Time.timeScale);
        Run("click Resume");
        Assert.True(!Shown("Pause panel") && !Shown("Pause text") && Shown("Controls"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void RestartReloadsTheLevelAndMainMenuGoesThroughLoading()
    {
        StartLevel(4);
        Run("shoot civilian", "wait 2.5", "click Restart");
        Assert.True(Shown("Objective panel") && Shown("Player 4") && !Shown("Fail panel"));
        Assert.Equal(1f, Time.timeScale);
        Run("click MainMenu");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.True(Shown("Main panel"));
    }

    [Theory]
    [InlineData(9, "Page 1")]
    [InlineData(10, "Page 2")]
    [InlineData(20, "Mission group 2")]
    public void NextlevelOpensThePageOfTheLevelPlayed(int level, string page)
    {
        StartLevel(level);
        Run("shoot terrorist", "wait 2.5", "click Nextlevel");
        Assert.True(Shown(page) && !Shown("Main panel"));
    }

    [Fact]
    public void AnimationEventShowsItsText()
    {
        StartLevel(1);
        Run("shoot terrorist", "wait 2.5");
        Assert.False(Shown("Win text"));
        Run("event Win panel");
        Assert.True(Shown("Win text"));
    }
}

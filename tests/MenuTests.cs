/*
 * Checks the menu scene through the Play helpers, starting each test from cleared preferences.
 * Clicks open and close panels, and the Back button and the escape key step back one panel at a
 * time. Settings toggles write 0 or 1 to their preferences and switch the audio sources. The level
 * list loads only unlocked levels, showing a loading bar before the Game scene comes up. The gun
 * shop selects a gun and charges 200 score for each upgrade step until that upgrade reaches its
 * cap.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The loading scene, the menu panels, the settings, the level list and the gun shop.
/// </summary>
public class MenuTests : Play
{
    [Fact]
    public void BootGoesToTheMenuWithFirstRunDefaultsAndTheStoredScore()
    {
        PlayerPrefs.SetInt("Score", 600);
        // The constructor has already started once from cleared preferences. This second start
        // must keep the first-run defaults at 1 and show the score set just before it.
        Program.Start();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        foreach (string key in new[] { "LevelsUnlocked", "Sound", "Music", "Blood" })
        {
            Assert.Equal(1, PlayerPrefs.GetInt(key));
        }
        Assert.All(new[] { "Sound", "Music", "Blood" }, t => Assert.True(Get(t).GetComponent<Toggle>().isOn));
        Assert.Equal("600", Text("Score"));
    }

    [Fact]
    public void MenuButtonsOpenTheirPanels()
    {
        Run("click Setting");
        Assert.True(Shown("Settings panel"));
        // With the earlier click, the Setting clicks open, close and reopen the settings panel,
        // and Play is then expected to hide it.
        Run("click Setting", "click Setting", "click Play");
        Assert.False(Shown("Settings panel"));
        Assert.True(Shown("Gun panel") && !Shown("Main panel"));
        Run("click Mission");
        Assert.True(Shown("Mission list") && !Shown("Score"));
        Run("click 1", "click Next");
        Assert.True(Shown("Page 2") && !Shown("Page 1"));
        Run("click Previous");
        Assert.True(Shown("Page 1") && !Shown("Page 2"));
        Run("click Back", "click 2");
        Assert.True(Shown("Mission group 2") && !Shown("Mission list"));
        // Carriage returns are removed so the check holds whatever newline the console writes.
        Assert.Equal("sound: click\n", Run("click More").Replace("\r", ""));
    }

    [Fact]
    public void BackStepsBackOnePanelAndQuitsFromTheMainMenu()
    {
        Run("click Play", "click Upgrade", "click Back");
        Assert.True(Shown("Gun main") && !Shown("Upgrade"));
        Run("click Mission", "click 1", "click Back");
        Assert.True(Shown("Mission list"));
        Run("click Back");
        Assert.True(Shown("Gun panel") && Shown("Score"));
        Run("click Back", "click Setting", "key escape");
        Assert.True(Shown("Main panel") && !Shown("Settings panel") && !Shown("Quit prompt"));
        Assert.Contains("interstitial", Run("key escape"));
        Assert.True(Shown("Quit prompt"));
        Run("click No");
        Assert.False(Shown("Quit prompt"));
        int quits = 0;
        System.Action quit = () => quits++;
        Application.quitting += quit;
        // Yes on the quit prompt and Exit each raise Application.quitting once, giving the count
        // of 2.
        Run("click Yes", "click Exit");
        Application.quitting -= quit;
        Assert.Equal(2, quits);
    }

    [Fact]
    public void SettingsTogglesWriteTheirPrefsAndSwitchTheAudio()
    {
        Run("click Setting", "toggle Sound", "toggle Music", "toggle Blood");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound") + PlayerPrefs.GetInt("Music") + PlayerPrefs.GetInt("Blood"));
        Assert.False(Get("Manager").GetComponent<AudioSource>().enabled);
        Assert.False(Get("Music player").GetComponent<AudioSource>().enabled);
        // With Sound off the menu's clicks are silent.
        Assert.Equal("", Run("click Setting"));
        Run("click Setting", "toggle Sound", "toggle Music");
        Assert.Equal(2, PlayerPrefs.GetInt("Sound") + PlayerPrefs.GetInt("Music"));
        Assert.True(Get("Music player").GetComponent<AudioSource>().enabled);
        // The toggle with SettingPanel takes the stored Sound when the panel is shown.
        Run("click Setting");
        PlayerPrefs.SetInt("Sound", 0);
        Run("click Setting");
        Assert.False(Get("Sound").GetComponent<Toggle>().isOn);
    }

    [Fact]
    public void LockedLevelsIgnoreTheClickAndUnlockedOnesLoad()
    {
        Run("click Mission", "click 1");
        Assert.Equal("Locked", Get("Level 2").GetComponent<Image>().sprite.name);
        Assert.Equal("Level", Get("Level 1").GetComponent<Image>().sprite.name);
        // A locked level prints nothing, not even a click sound, and shows no loading panel.
        Assert.Equal("", Run("level 2"));
        Assert.False(Shown("Loading panel"));
        Assert.Contains("interstitial", Run("level 1"));
        Assert.True(Shown("Loading panel") && Get("Loading bar").GetComponent<Slider>().value > 0f);
        // The scene is still Menu after 0.7 s and is Game by 1.0 s, which is why OpenLevel waits a
        // full second.
        Run("wait 0.7");
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Run("wait 0.3");
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Assert.True(Shown("Player 1"));
    }

    [Fact]
    public void GunShopPicksGunsAndOpensItsPanels()
    {
        Run("click Play", "click Upgrade");
        Assert.True(Shown("Upgrade") && !Shown("Gun main"));
        Run("click Gun");
        Assert.True(Shown("Gun choice") && !Shown("Upgrade"));
        Run("click Blast");
        Assert.Equal("Blast", Get("Gun image").GetComponent<Image>().sprite.name);
        Assert.True(Shown("Blast selected") && !Shown("Barret selected"));
        // Picking the gun already selected prints nothing.
        Assert.Equal("", Run("click Blast"));
        Run("click Barret");
        Assert.Equal("Barret", Get("Gun image").GetComponent<Image>().sprite.name);
        Assert.True(Shown("Barret selected") && !Shown("Blast selected"));
    }

    [Theory]
    [InlineData("Barret", "Zoom", "zoomslider", 3, 0.99f)]
    [InlineData("Barret", "Range", "rangeslider", 3, 0.99f)]
    [InlineData("Barret", "Stability", "stabilityslider", 3, 0.99f)]
    [InlineData("Blast", "Zoom", "zoomslider1", 2, 0.66f)]
    [InlineData("Blast", "Range", "rangeslider1", 2, 0.8f)]
    [InlineData("Blast", "Stability", "stabilityslider1", 3, 0.99f)]
    public void UpgradesCost200AStepUpToTheirCaps(string gun, string upgrade, string key, int steps, float stored)
    {
        PlayerPrefs.SetInt("Score", 2000);
        Run("click Play", "click Gun", "click " + gun, "click Upgrade");
        // Four clicks always try one step more than the cap allows, so only the allowed steps are
        // charged. Barret takes three steps, stored as 0.99. Blast zoom and range stop after two
        // steps, at 0.66 and 0.8.
        Run("click " + upgrade, "click " + upgrade, "click " + upgrade, "click " + upgrade);
        Assert.Equal(2000 - 200 * steps, PlayerPrefs.GetInt("Score"));
        Assert.Equal((2000 - 200 * steps).ToString(), Text("Score"));
        Assert.Equal(stored, PlayerPrefs.GetFloat(key), 3);
        // The bar reads full at the cap even where the stored value is 0.66 or 0.8.
        Assert.True(Get(gun + " " + upgrade.ToLower()).GetComponent<Slider>().value >= 0.99f);
    }

    [Fact]
    public void UpgradesNeedAtLeast200Score()
    {
        PlayerPrefs.SetInt("Score", 199);
        // With 199 score, Range charges nothing, writes no key and leaves the bar at 0.
        Run("click Play", "click Upgrade", "click Range");
        Assert.Equal(199, PlayerPrefs.GetInt("Score"));
        Assert.False(PlayerPrefs.HasKey("rangeslider"));
        Assert.Equal(0f, Get("Barret range").GetComponent<Slider>().value);
    }
}

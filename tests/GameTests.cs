/*
 * Drives the example through Program.Run commands, as a player would type them, and checks the
 * objects on screen, Time and PlayerPrefs afterwards. The helpers look objects up by name with
 * GameObject.Find, which sees only active objects, so a hidden object reads as null. Wave sets the
 * static mission number before the Game level is laid out and started. Timings count in
 * 0.02-second frames, so each delay check brackets the expected moment with a shorter wait that
 * must show nothing and a longer one that must.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Through the example's levels and commands. The scripts keep static and saved state, so the
// tests share one class, which xunit runs one test at a time, and each sets what it relies on.
public class GameTests {

    /// <summary>
    /// Throws if the Game level is not the loaded scene, since Find then returns null.
    /// </summary>
    static GameController Controller() {
        return GameObject.Find("GeneralScripts").GetComponent<GameController>();
    }

    static string Text(string name) {
        return GameObject.Find(name).GetComponent<UILabel>().text;
    }

    /// <summary>
    /// The load takes effect in the first of Run's two frames, so the wave's scripts have already
    /// started when this returns.
    /// </summary>
    static void Wave(int number) {
        GameController.missionNumber = number;
        Program.Run("load Game");
    }

    /// <summary>
    /// The object's name is the failure message, so a failing check says which object was wrong.
    /// </summary>
    static void AssertShown(bool shown, params string[] names) {
        foreach (string name in names) {
            Assert.True(shown == (GameObject.Find(name) != null), name);
        }
    }

    [Fact]
    public void WaveCompletesThreeSecondsAfterTheTargetAndWinsOverFailed() {
        Wave(1);
        // Ten is wave 1's target; by the later tests the target is ten times the wave.
        Program.Run("kill 10");
        // The kill's own two frames plus 145 frames put this at 2.94 seconds after the kill, just
        // short of three.
        Program.Run("wait 2.9");
        AssertShown(false, "Mission Complete Bar", "Mission Next Button");

        Program.Run("wait 0.2");
        AssertShown(true, "Pause BG", "Mission Complete Bar", "Mission Description", "Mission Next Button",
            "Mission Menu Button", "Mission Replay Button");
        AssertShown(false, "ScoreLabel", "Camera", "Joystick");
        // At timeScale 0 each frame's deltaTime is 0.02 × 0, so Time.time must stand still over
        // the next 50 frames.
        Assert.Equal(0, Time.timeScale);
        float time = Time.time;
        // Completion came first, so a later failure must not also raise its bar.
        Controller().missionFailed = true;
        Program.Run("wait 1");
        Assert.Equal(time, Time.time);
        AssertShown(false, "Mission Failed Bar");
    }

    [Fact]
    public void MenuAppliesTheSoundSetting() {
        // Sound 2 is expected to mean off and 1 on, with the buttons and the menu music following.
        Program.Run("pref Sound 2");
        Program.Run("load Main Menu");
        AssertShown(false, "Sound On Button");
        AssertShown(true, "Sound Off Button");
        Assert.False(GameObject.Find("Main Menu").GetComponent<AudioSource>().enabled);

        Program.Run("pref Sound 1");
        Program.Run("load Main Menu");
        AssertShown(true, "Sound On Button");
        AssertShown(false, "Sound Off Button");
        Assert.True(GameObject.Find("Main Menu").GetComponent<AudioSource>().enabled);
    }

    [Fact]
    public void EscapeOnTheMenuShowsTheExitDialog() {
        Program.Run("load Main Menu");
        // The press is seen by GetKeyDown only in the first of Run's two frames.
        Program.Run("escape");
        AssertShown(true, "Exit Bar", "Exit No Button", "Exit Yes Button", "Exit Rate Button");
        AssertShown(false, "Play Button", "More Button", "Share Button");
    }

    [Fact]
    public void WaveStartSetsTheTargetAndSound() {
        Program.Run("pref Sound 2");
        Wave(3);
        Assert.Equal(30, Controller().enemiesToKill);
        foreach (string name in new[] { "WeaponManager", "Deagle", "MP5KA4" }) {
            Assert.False(GameObject.Find(name).GetComponent<AudioSource>().enabled, name);
        }
        // Past wave 10 the target stays at the 100 set when the level is laid out.
        Wave(11);
        Assert.Equal(100, Controller().enemiesToKill);
    }

    [Fact]
    public void WaveFailsThreeSecondsAfterHealthRunsOut() {
        Wave(1);
        PlayerScript player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerScript>();
        player.health = 3;
        // One frame per pass until health reaches zero, capped at 5000 frames, 100 seconds, so the
        // loop ends even if health never drops.
        for (int i = 0; i < 5000 && player.health > 0; i++) {
            Program.Run("wait 0.02");
        }
        // The bar's fill is expected to be health over 100, whatever value health stopped at.
        Assert.Equal(player.health / 100f, GameObject.Find("Health Bar").GetComponent<UISprite>().fillAmount);
        Program.Run("wait 2.9");
        AssertShown(false, "Mission Failed Bar");
        Program.Run("wait 0.2");
        AssertShown(true, "Mission Failed Bar", "Mission Replay Button");
        AssertShown(false, "Mission Next Button");
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PauseStopsTheTimerAndResumeGoesOn() {
        Wave(1);
        Program.Run("click Pause Button");
        TimerScript timer = GameObject.Find("GeneralScripts").GetComponent<TimerScript>();
        // Read after the pause has taken hold, so two seconds of frames at timeScale 0 must leave
        // it unchanged.
        int seconds = timer.TotalSeconds;
        Program.Run("wait 2");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("Pause"));
        AssertShown(true, "Pause Menu Button", "Pause Resume Button");
        Assert.Equal(seconds, timer.TotalSeconds);

        Program.Run("click Pause Resume Button");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, PlayerPrefs.GetInt("Pause"));
        AssertShown(false, "Pause Menu Button");
    }

    [Fact]
    public void EscapeAndTheMenuButtonsGoBackToTheMenu() {
        // Each way is a comma-separated command list that starts from a fresh wave 1; "Main Menu"
        // is the object laid out by level 0.
        foreach (string way in new[] { "escape", "click Pause Button,click Pause Menu Button", "kill 10,wait 3.1,click Mission Menu Button" }) {
            Wave(1);
            foreach (string command in way.Split(',')) {
                Program.Run(command);
            }
            AssertShown(true, "Main Menu");
        }
    }

    [Fact]
    public void NextRaisesTheWaveAndReplayRepeatsIt() {
        Wave(2);
        Program.Run("kill 20");
        Program.Run("wait 3.1");
        // Next is expected to move from wave 2 to 3 and reload with the target of 30.
        Program.Run("click Mission Next Button");
        Assert.Equal(3, GameController.missionNumber);
        Assert.Equal(30, Controller().enemiesToKill);
        AssertShown(false, "Mission Complete Bar");

        Program.Run("kill 30");
        Program.Run("wait 3.1");
        // Replay keeps wave 3 and starts its kills again from 0.
        Program.Run("click Mission Replay Button");
        Assert.Equal(3, GameController.missionNumber);
        Assert.Equal(0, Controller().enemyKilled);
        AssertShown(false, "Mission Complete Bar");
    }

    [Fact]
    public void LabelsShowTheWaveKillsAndScore() {
        Wave(4);
        // Set before the kill so the score is worked out from exactly 2 minutes.
        GameObject.Find("GeneralScripts").GetComponent<TimerScript>().TotalSeconds = 120;
        Program.Run("kill 7");
        Assert.Equal("Wave 4 Initiating Kill 40 Enemies to complete the Mission....", Text("Mission Description"));
        Assert.Equal("Kills:     7", Text("Kills"));
        // Kills times 2000 to 3499, over 2 minutes plus one, rounded up.
        int score = int.Parse(Text("Score").Substring("Score: ".Length));
        // For example, multiplier 2000 gives 7 × 2000 / 3 = 4666.67, rounded up to 4667.
        Assert.Contains(score, Enumerable.Range(2000, 1500).Select(m => (int)Math.Ceiling(7 * m / 3f)));
    }

    [Fact]
    public void TimerCountsWholeSecondsAsMinutesAndSeconds() {
        Wave(1);
        TimerScript timer = GameObject.Find("GeneralScripts").GetComponent<TimerScript>();
        int seconds = timer.TotalSeconds;
        // 125 frames make 2.5 seconds, of which only the 2 whole seconds count.
        Program.Run("wait 2.5");
        Assert.Equal(seconds + 2, timer.TotalSeconds);

        // Paused first, so setting 125 seconds is not disturbed by the timer counting on.
        Program.Run("click Pause Button");
        timer.TotalSeconds = 125;
        Program.Run("wait 0.04");
        // 125 seconds shown as two-digit minutes and seconds.
        Assert.Equal("02 : 05", Text("TimeLabel"));
    }

    [Fact]
    public void GunSwitchAndZoomButtonsSetTheirPrefs() {
        Wave(1);
        Program.Run("click Gun Switch Button");
        // Each button's click is delivered in its own Run, a frame after the command.
        Program.Run("click Zoom Button");
        Assert.Equal(1, PlayerPrefs.GetInt("SwitchGun"));
        Assert.Equal(1, PlayerPrefs.GetInt("Zoom"));
        Program.Run("click Zoom Button");
        Assert.Equal(0, PlayerPrefs.GetInt("Zoom"));

        // Zoom is on again here, so the reload below must be what clears both prefs.
        Program.Run("click Zoom Button");
        Wave(1);
        Assert.Equal(0, PlayerPrefs.GetInt("SwitchGun"));
        Assert.Equal(0, PlayerPrefs.GetInt("Zoom"));
    }

    [Fact]
    public void HelicopterFliesLeftAtItsSpeed() {
        Wave(1);
        GameObject helicopter = GameObject.Find("Helicopter");
        float x = helicopter.GetComponent<Transform>().position.x;
        Program.Run("wait 1");
        // 50 frames of 0.02 seconds at speed 2 move it 2 to the left; three decimals absorb the
        // float drift of summing 50 steps.
        Assert.Equal(x - 2, helicopter.GetComponent<Transform>().position.x, 3);
        Assert.Equal("Test", helicopter.GetComponent<Animation>().playing);
    }
}

using UnityEngine;
using Xunit;

// Through the example's levels and commands. The scripts keep static and saved state, so the
// tests share one class, which xunit runs one test at a time, and each sets what it relies on.
public class GameTests {

    static GameController Controller() {
        return GameObject.Find("GeneralScripts").GetComponent<GameController>();
    }

    static void Wave(int number) {
        GameController.missionNumber = number;
        Program.Run("load Game");
    }

    static void AssertShown(bool shown, params string[] names) {
        foreach (string name in names) {
            Assert.True(shown == (GameObject.Find(name) != null), name);
        }
    }

    [Fact]
    public void WaveCompletesThreeSecondsAfterTheTargetAndWinsOverFailed() {
        Wave(1);
        Program.Run("kill 10");
        Program.Run("wait 2.9");
        AssertShown(false, "Mission Complete Bar", "Mission Next Button");

        Program.Run("wait 0.2");
        AssertShown(true, "Pause BG", "Mission Complete Bar", "Mission Description", "Mission Next Button",
            "Mission Menu Button", "Mission Replay Button");
        AssertShown(false, "ScoreLabel", "Camera", "Joystick");
        Assert.Equal(0, Time.timeScale);
        float time = Time.time;
        Controller().missionFailed = true;
        Program.Run("wait 1");
        Assert.Equal(time, Time.time);
        AssertShown(false, "Mission Failed Bar");
    }
}

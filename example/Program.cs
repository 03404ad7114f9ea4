// Does the engine's part on a console: lays out the two levels from the real scripts, since the
// engine's scenes are not here, and plays frames on the player's typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program {

    /// <summary>
    /// Every frame advances by this many unscaled seconds, and "wait" turns seconds into frames
    /// with it.
    /// </summary>
    const float step = 0.02f;

    /// <summary>
    /// Registration order gives the level indexes: Main Menu is 0 and Game is 1, which LoadLevel by
    /// index and by name both rely on.
    /// </summary>
    static Program() {
        PlayerLoop.levels.Add(("Main Menu", MainMenu));
        PlayerLoop.levels.Add(("Game", Game));
    }

    public static void Main() {
        // Only marks level 0 as pending; the Step below lays it out and starts its scripts, so the
        // first screen already shows the menu.
        Application.LoadLevel(0);
        PlayerLoop.Step(step);
        Console.WriteLine(Screen());
        string line;
        // Reads until the input ends, when ReadLine returns null.
        while ((line = Console.ReadLine()) != null) {
            Console.WriteLine(Run(line));
        }
    }

    // Runs one command and the frames it takes, and gives the screen after them.
    public static string Run(string line) {
        // The first word picks the command and the rest is rejoined, so "click Pause Button" gives
        // rest "Pause Button"; an empty line falls through to the help text.
        string[] words = line.Trim().Split(' ');
        string rest = string.Join(" ", words.Skip(1));
        // Two frames: one for the input, one for a level that it loads.
        int frames = 2;
        switch (words[0]) {
            case "load":
                Application.LoadLevel(rest);
                break;
            case "pref":
                PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
                break;
            case "escape":
                PlayerLoop.Press(KeyCode.Escape);
                break;
            case "click":
                // Find sees only active objects, so a hidden button is reported as not on screen
                // and no frames run.
                GameObject target = GameObject.Find(rest);
                if (target == null) {
                    return rest + " is not on screen";
                }
                // NGUI delivers OnClick to the clicked object's scripts.
                PlayerLoop.input = () => target.SendMessage("OnClick");
                break;
            case "kill":
                // As the weapons would; their scripts are not here.
                GameObject scripts = GameObject.Find("GeneralScripts");
                if (scripts == null) {
                    return "no wave is playing";
                }
                // The count is added directly; the two frames below then let the controller's
                // Update act on it.
                scripts.GetComponent<GameController>().enemyKilled += int.Parse(rest);
                break;
            case "wait":
                // Invariant culture so "2.5" parses on any locale; for example wait 2.9 gives 2.9
                // / 0.02 = 145 frames, rounding absorbing float error, and wait 0 runs no frames
                // at all.
                frames = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / step);
                break;
            default:
                return "commands: load SCENE, pref KEY VALUE, escape, click NAME, kill N, wait SECONDS";
        }
        // Frames still run at timeScale 0, but Step scales deltaTime by it, so scripts update
        // while Time.time stands still.
        for (int i = 0; i < frames; i++) {
            PlayerLoop.Step(step);
        }
        return Screen();
    }

    /// <summary>
    /// A header of the time and four prefs, which read 0 until set, then one line per active object
    /// in scene order with whichever of label, fill, audio and x it has.
    /// </summary>
    static string Screen() {
        StringBuilder screen = new StringBuilder(string.Format(CultureInfo.InvariantCulture,
            "time {0:0.00}  timeScale {1}  Sound {2}  Pause {3}  SwitchGun {4}  Zoom {5}\n", Time.time, Time.timeScale,
            PlayerPrefs.GetInt("Sound"), PlayerPrefs.GetInt("Pause"), PlayerPrefs.GetInt("SwitchGun"), PlayerPrefs.GetInt("Zoom")));
        foreach (GameObject o in PlayerLoop.objects.Where(o => o.activeSelf)) {
            screen.Append("  " + o.name);
            UILabel label = o.GetComponent<UILabel>();
            UISprite sprite = o.GetComponent<UISprite>();
            AudioSource audio = o.GetComponent<AudioSource>();
            Transform transform = o.GetComponent<Transform>();
            if (label != null) {
                screen.Append("  \"" + label.text + "\"");
            }
            if (sprite != null) {
                screen.Append("  fill " + sprite.fillAmount.ToString(CultureInfo.InvariantCulture));
            }
            if (audio != null) {
                screen.Append(audio.enabled ? "  audio on" : "  audio off");
            }
            if (transform != null) {
                screen.Append("  x " + transform.position.x.ToString("0.00", CultureInfo.InvariantCulture));
            }
            screen.Append('\n');
        }
        return screen.ToString();
    }

    /// <summary>
    /// The constructor puts the object into the scene being laid out; a hidden one is neither
    /// started, updated nor found by name, so scripts must hold it by reference.
    /// </summary>
    static GameObject Add(string name, bool active) {
        GameObject o = new GameObject(name);
        o.SetActive(active);
        return o;
    }

    // Level 0: the menu and its music, with the sound and exit dialog buttons.
    static void MainMenu() {
        // Runs inside Step after the old scene is cleared, so every object created here belongs to
        // the new scene.
        GameObject menu = new GameObject("Main Menu");
        menu.AddComponent<AudioSource>();
        MainMenuScript script = menu.AddComponent<MainMenuScript>();
        script.soundOnButton = Add("Sound On Button", true);
        script.soundOffButton = Add("Sound Off Button", false);
        script.playBtn = Add("Play Button", true);
        script.MoreBtn = Add("More Button", true);
        script.shareBtn = Add("Share Button", true);
        script.exitBar = Add("Exit Bar", false);
        script.exitNoBtn = Add("Exit No Button", false);
        script.exitYesBtn = Add("Exit Yes Button", false);
        script.exitRateBtn = Add("Exit Rate Button", false);
    }

    // Level 1: one wave.
    static void Game() {
        // The "kill" command and the tests look the controller and timer up by this name.
        GameObject general = new GameObject("GeneralScripts");
        GameController controller = general.AddComponent<GameController>();
        general.AddComponent<TimerScript>();
        // The Inspector's target, kept past wave 10.
        controller.enemiesToKill = 100;

        // Tagged so FindGameObjectWithTag("Player") can find it.
        GameObject player = new GameObject("Player") { tag = "Player" };
        GameObject healthBar = new GameObject("Health Bar");
        healthBar.AddComponent<UISprite>();
        player.AddComponent<PlayerScript>().healthBar = healthBar;

        // Audio sources whose enabled flag the Sound pref is expected to switch.
        foreach (string name in new[] { "WeaponManager", "Deagle", "MP5KA4" }) {
            new GameObject(name).AddComponent<AudioSource>();
        }
        foreach (string name in new[] { "ScoreLabel", "TimeLabel", "Mission Description", "Kills", "Score", "Time" }) {
            GameObject label = new GameObject(name);
            label.AddComponent<UILabel>();
            label.AddComponent<LabelsScript>();
        }
        // Found by name only because the labels above were just created active in this scene.
        controller.label = GameObject.Find("ScoreLabel");
        controller.missionDescription = GameObject.Find("Mission Description");
        // Visible at start, hidden with the score label once a wave ends.
        controller.camera = Add("Camera", true);
        controller.joyStick = Add("Joystick", true);

        // Found and clicked by name; its script is separate from the controller.
        Add("Pause Button", true).AddComponent<PauseButtonScript>();
        controller.pauseBG = Add("Pause BG", false);
        controller.pauseBar = Add("Pause Bar", false);
        controller.pauseMenu = Add("Pause Menu Button", false);
        controller.pauseMenu.AddComponent<PauseButtonScript>();
        controller.pauseResume = Add("Pause Resume Button", false);
        controller.pauseResume.AddComponent<PauseButtonScript>();

        // Hidden until a wave ends; only active objects can be clicked.
        controller.missionCompleteBar = Add("Mission Complete Bar", false);
        controller.missionFailedBar = Add("Mission Failed Bar", false);
        controller.missionNextBtn = Add("Mission Next Button", false);
        controller.missionNextBtn.AddComponent<MissionButtonsScript>();
        controller.missionMenuBtn = Add("Mission Menu Button", false);
        controller.missionMenuBtn.AddComponent<MissionButtonsScript>();
        controller.missionRetryBtn = Add("Mission Replay Button", false);
        controller.missionRetryBtn.AddComponent<MissionButtonsScript>();

        Add("Gun Switch Button", true).AddComponent<GunSwitchButton>();
        Add("Zoom Button", true).AddComponent<ZoomButtonScript>();

        // Starts at x 0, the default position, and is expected to move left by its speed of 2
        // units each scaled second.
        GameObject helicopter = new GameObject("Helicopter");
        helicopter.AddComponent<Transform>();
        helicopter.AddComponent<Animation>();
        helicopter.AddComponent<Helicopter>().speed = 2;
    }
}

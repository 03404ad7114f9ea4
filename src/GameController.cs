/*
 * Runs one level's state. Start resets the time scale, applies the saved sound setting and sets
 * the kill target from the static wave number. Update then redraws the UI every frame from four
 * flags in a fixed priority: completed, failed, unpaused, paused. Other scripts only change those
 * flags or counters, such as isPaused or missionFailed, and this class turns them into screens and
 * a time scale.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour {

    public GameObject pauseBG;
    public GameObject pauseBar;
    public GameObject pauseMenu;
    public GameObject pauseResume;
    public GameObject label;

    public GameObject missionCompleteBar;
    public GameObject missionFailedBar;
    public GameObject missionDescription;
    public GameObject missionNextBtn;
    public GameObject missionMenuBtn;
    public GameObject missionRetryBtn;

    public GameObject joyStick;
    public GameObject camera;

    public bool isPaused;

    public int enemiesToKill;
    public int enemyKilled;
    public bool missionCompleted;
    public bool missionFailed;
    private bool completeStarted;

    /// <summary>
    /// Static, so it keeps its value across scene reloads; the next-mission button raises it before
    /// reloading, and Start reads it.
    /// </summary>
    public static int missionNumber = 1;

    void Start () {
        // Resets the clock, which a frozen end or pause screen in the previous scene may have left
        // at 0.
        Time.timeScale = 1;

        // Sound setting 1 turns the weapon audio on and 2 turns it off; any other stored value
        // leaves the sources as the scene set them.
        if (PlayerPrefs.GetInt("Sound") == 1) {
            GameObject.Find("WeaponManager").GetComponent<AudioSource>().enabled = true;
            GameObject.Find("Deagle").GetComponent<AudioSource>().enabled = true;
            GameObject.Find("MP5KA4").GetComponent<AudioSource>().enabled = true;
        } 

        else if (PlayerPrefs.GetInt("Sound") == 2) {
            GameObject.Find("WeaponManager").GetComponent<AudioSource>().enabled = false;
            GameObject.Find("Deagle").GetComponent<AudioSource>().enabled = false;
            GameObject.Find("MP5KA4").GetComponent<AudioSource>().enabled = false;
        }

        // For waves 1 to 10 the target is ten times the wave, e.g. wave 3 needs 30 kills.
        // Past wave 10, enemiesToKill keeps its Inspector value.
        for (int i = 1; i <= 10;i++) {
            if (missionNumber == i) {
                enemiesToKill = missionNumber * 10;
            } 
        }

        // AdMob

        AdMob.SetLayoutPosition(Gravity.CENTER_HORIZONTAL);
        AdMob.SetBannerPosition(Gravity.CENTER_HORIZONTAL);
        AdMob.startAdMob();
    }

    void Update () {

        // Escape leaves for the menu from any state, even while time is frozen, since key input is
        // not scaled.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            AdMob.showInterstitial();
            Application.LoadLevel("Main Menu");
        }

        // The complete screen appears 3 seconds after the kill target is reached.
        // One wait is enough; one a frame would pile up once time is frozen.
        if (enemyKilled >= enemiesToKill && !completeStarted) {
            completeStarted = true;
            StartCoroutine(waitForMissionComplete());
        }

        // Completion is tested first, so if both flags are set the complete screen wins; each
        // branch reapplies its state every frame.
        if (missionCompleted) {
            Time.timeScale = 0;
            pauseBG.SetActive(true);
            missionCompleteBar.SetActive(true);
            missionDescription.SetActive(true);
            missionNextBtn.SetActive(true);
            missionMenuBtn.SetActive(true);
            missionRetryBtn.SetActive(true);

            label.SetActive(false);
            camera.SetActive(false);
            joyStick.SetActive(false);
        } 

        else if (missionFailed) {
            Time.timeScale = 0;
            pauseBG.SetActive(true);
            missionFailedBar.SetActive(true);
            missionDescription.SetActive(true);
            // Only the fail screen hides the next button, so a failed wave can be retried but not
            // skipped.
            missionNextBtn.SetActive(false);
            missionMenuBtn.SetActive(true);
            missionRetryBtn.SetActive(true);

            label.SetActive(false);
            camera.SetActive(false);
            joyStick.SetActive(false);
        } 

        else if (!isPaused) {
            // Written every frame while playing, so the stored flag tracks isPaused.
            PlayerPrefs.SetInt("Pause",0);
            Time.timeScale = 1;
            pauseBG.SetActive(false);
            pauseBar.SetActive(false);
            pauseMenu.SetActive(false);
            pauseResume.SetActive(false);

            label.SetActive(true);
            camera.SetActive(true);
            joyStick.SetActive(true);
        } 

        else if (isPaused) {
            PlayerPrefs.SetInt("Pause", 1);
            Time.timeScale = 0;
			pauseBG.SetActive(true);
            pauseBar.SetActive(true);
            pauseMenu.SetActive(true);
            pauseResume.SetActive(true);

            label.SetActive(false);
            camera.SetActive(false);
            joyStick.SetActive(false);
        }
    }

    IEnumerator waitForMissionComplete() {
        // WaitForSeconds counts scaled time, so pausing during the delay holds back the
        // completion.
        yield return new WaitForSeconds(3);
        missionCompleted = true;
    } 
}

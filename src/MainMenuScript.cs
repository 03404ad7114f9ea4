/*
 * Drives the main menu: Start shows the sound button matching the stored setting, and Update shows
 * either the exit dialog or the normal menu buttons every frame from the sureToExit flag.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {

    public GameObject soundOnButton;
    public GameObject soundOffButton;

    public bool sureToExit;

    public GameObject exitBar;
    public GameObject exitNoBtn;
    public GameObject exitYesBtn;
    public GameObject exitRateBtn;
    public GameObject playBtn;
    public GameObject MoreBtn;
    public GameObject shareBtn;

    void Start () {

        // Values other than 1 and 2, such as an unset key reading 0, leave both buttons and the
        // music as the scene set them.
        if (PlayerPrefs.GetInt("Sound") == 1) {
            soundOnButton.SetActive(true);
            soundOffButton.SetActive(false);
            gameObject.GetComponent<AudioSource>().enabled = true;
        } 

        if (PlayerPrefs.GetInt("Sound") == 2) {
            soundOnButton.SetActive(false);
            soundOffButton.SetActive(true);
            gameObject.GetComponent<AudioSource>().enabled = false;
        }
    }

    void Update () {

        if (Input.GetKeyDown(KeyCode.Escape)) {
            // Nothing in this class clears the flag, so the dialog stays until other code sets it
            // back to false.
            sureToExit = true;
        }

        if (sureToExit) {
            exitBar.SetActive(true);
            exitNoBtn.SetActive(true);
            exitYesBtn.SetActive(true);
            exitRateBtn.SetActive(true);
            playBtn.SetActive(false);
            MoreBtn.SetActive(false);
            shareBtn.SetActive(false);
        } 

        else if (!sureToExit) {
            exitBar.SetActive(false);
            exitNoBtn.SetActive(false);
            exitYesBtn.SetActive(false);
            exitRateBtn.SetActive(false);
            playBtn.SetActive(true);
            MoreBtn.SetActive(true);
            shareBtn.SetActive(true);
        }
    }
}

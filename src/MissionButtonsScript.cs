/*
 * End-of-wave buttons, told apart by object name: menu loads the main menu, next raises the wave
 * number and reloads, replay reloads the same wave.
 */
using UnityEngine;

public class MissionButtonsScript : MonoBehaviour {

    void Start () {

    }

    void Update () {

    }

    void OnClick() {
        
        //Back to Menu button
        if (gameObject.name == "Mission Menu Button") {
            AdMob.showInterstitial();
            Application.LoadLevel("Main Menu");
        }

        //Next Mission button
        if (gameObject.name == "Mission Next Button") {
            GameController.missionNumber++;
            AdMob.showInterstitial();
            // Reloading runs GameController.Start again, which sets the kill target from the new
            // wave number.
            Application.LoadLevel(Application.loadedLevel);
        }

        //Replay button
        if (gameObject.name == "Mission Replay Button") {
            AdMob.showInterstitial();
            Application.LoadLevel(Application.loadedLevel);
        }
    }
}

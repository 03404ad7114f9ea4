/*
 * Pause screen buttons, told apart by object name, only flip the controller's isPaused flag or
 * load the menu; GameController.Update then shows the matching screen and time scale.
 */
using UnityEngine;

public class PauseButtonScript : MonoBehaviour {

    private GameController controller;

    void Start () {
        // Needs an object named GeneralScripts that carries a GameController.
        controller = GameObject.Find("GeneralScripts").GetComponent<GameController>();
    }

    void Update () {

    }

    void OnClick() {

        //Pause
        if (gameObject.name == "Pause Button") {
            AdMob.showInterstitial();
            controller.isPaused = true;
        }

        //Back to Menu
        if (gameObject.name == "Pause Menu Button") {
            AdMob.showInterstitial();
            Application.LoadLevel("Main Menu");
        }

        //Back to game
        if (gameObject.name == "Pause Resume Button") {
            AdMob.showInterstitial();
            controller.isPaused = false;
        }
    }
}

/*
 * Fills one UI label per frame, choosing the text by the object's name, from the player's score,
 * the timer string and the controller's wave, target and kill count.
 */
using UnityEngine;

public class LabelsScript : MonoBehaviour {

    private PlayerScript pl;
    private GameController controller;
    private TimerScript timer;
    private int multiplier;

    void Start () {
        pl = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerScript>();
        controller = GameObject.Find("GeneralScripts").GetComponent<GameController>();
        timer = GameObject.Find("GeneralScripts").GetComponent<TimerScript>();
        // The int Range excludes the top, so the factor is 2000 to 3499, fixed for this label's
        // life.
        multiplier = Random.Range (2000, 3500);
    }

    void Update () {

        if (gameObject.name == "ScoreLabel") {
            gameObject.GetComponent<UILabel>().text = "" + pl.score; 
        }

        if (gameObject.name == "TimeLabel") {
            gameObject.GetComponent<UILabel>().text = "" + timer.time; 
        }

        if (gameObject.name == "Mission Description") {
            gameObject.GetComponent<UILabel>().text = "Wave " + GameController.missionNumber + " Initiating "
                            + "Kill " + controller.enemiesToKill + " Enemies to complete the Mission....";
        }

        if (gameObject.name == "Kills") {
            gameObject.GetComponent<UILabel>().text = "Kills:     " + controller.enemyKilled;
        }

        if (gameObject.name == "Score") {
            // minutes is a float, so the division is not truncated: 12 kills with a multiplier of
            // 2500 at 1 minute gives 30000 / 2 = 15000.
            gameObject.GetComponent<UILabel>().text = "Score: " + Mathf.Ceil(controller.enemyKilled * multiplier / (timer.minutes+1));
        }

        if (gameObject.name == "Time") {
            gameObject.GetComponent<UILabel>().text = "Time: " + timer.time;
        }
    }
}

/*
 * Counts whole seconds of scaled game time and formats them as "MM : SS" for other scripts to
 * read.
 */
using UnityEngine;

public class TimerScript : MonoBehaviour {

    public int TotalSeconds;
    public float seconds;
    public float minutes;
    public string time;
    public string secondOne;
    public string minutesOne;
    public float gameSecond = 1;
	
    void Start () {
    }
	
    void Update () {

        // Time.time stops while timeScale is 0, so paused time is not counted.
        if (gameSecond <= Time.time) { 
            TotalSeconds++; 
            gameSecond = Time.time + 1; 
        }
    }

    void OnGUI () {

        seconds = TotalSeconds % 60;

        if (seconds <= 9) {
            secondOne = "0" + seconds.ToString();
        }
        else {
            secondOne = seconds.ToString();
        }

        // Integer division comes first: 125 seconds gives minutes 2 and seconds 5, so "02 : 05".
        minutes = TotalSeconds / 60;

        if (minutes <= 9) {
            minutesOne = "0" + minutes.ToString();
        }
        else {
            minutesOne = minutes.ToString();
        }

        time = minutesOne + " : " + secondOne;
    }
}

using UnityEngine;
using System.Collections;

public class PlayerScript : MonoBehaviour {

    public int health = 100;
    public int score;
    private float waitTime;
    private bool failStarted;

    public GameObject healthBar;
    private UISprite healthBarSprite;
    private GameController controller;

    void Start () {
        waitTime = 5;
        healthBarSprite = healthBar.GetComponent<UISprite>();
        controller = GameObject.Find("GeneralScripts").GetComponent<GameController>();
    }

    void Update () {

        // Health drops 0 to 3 every 3 to 6 seconds, with upper bounds exclusive. The first drain
        // comes once Time.time reaches 5.
        if (waitTime <= Time.time) {
            health -= Random.Range(0,4);
            // Dividing by 100f keeps fillAmount between 0 and 1.
            healthBarSprite.fillAmount = health/100f;
            waitTime = Time.time + Random.Range(3,7);
        }

        // The mission fails 3 seconds after health reaches zero.
        // One wait is enough; one a frame would pile up once time is frozen.
        if (health <= 0 && !failStarted) {
            failStarted = true;
            StartCoroutine(waitForMissionFailed());
        }
    }

    IEnumerator waitForMissionFailed() {
        yield return new WaitForSeconds(3);
        controller.missionFailed = true;
    }
}

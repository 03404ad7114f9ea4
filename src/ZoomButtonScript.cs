/*
 * Toggles the Zoom preference between 0 and 1 on each click, starting from 0 at every scene load.
 */
using UnityEngine;

public class ZoomButtonScript : MonoBehaviour {

    void Start () {
        PlayerPrefs.SetInt("Zoom",0);
    }

    void Update () {
    }

    void OnClick() {

        if (PlayerPrefs.GetInt("Zoom") == 0) {
            PlayerPrefs.SetInt("Zoom",1);
        }

        else if (PlayerPrefs.GetInt("Zoom") == 1) {
            PlayerPrefs.SetInt("Zoom",0);
        }
    }
}

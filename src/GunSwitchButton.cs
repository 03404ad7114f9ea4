/*
 * Raises the SwitchGun preference flag on click; each scene load resets it to 0.
 */
using UnityEngine;

public class GunSwitchButton : MonoBehaviour {

    void Start () {
        PlayerPrefs.SetInt("SwitchGun",0);
    }

    void Update () {
    }

    void OnClick(){
        PlayerPrefs.SetInt("SwitchGun",1);
    }
}

/*
 * Plays the Test animation and drifts the object left at speed units per second.
 */
using UnityEngine;

public class Helicopter : MonoBehaviour {

    public float speed;

    void Start () {
    }

    void Update () {
        animation.Play("Test");
        transform.Translate(Vector3.left * speed * Time.deltaTime);
    }
}

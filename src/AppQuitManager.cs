/*
 * Keeps this object alive across scene loads and quits the application whenever Escape is pressed.
 */
using UnityEngine;

public class AppQuitManager : MonoBehaviour {
    void Awake () {
        DontDestroyOnLoad (gameObject);
    }

    void Update () {
        if (Input.GetKeyDown (KeyCode.Escape)) {
            Application.Quit ();
        }
    }
}

/*
 * Shows the logo scene for two seconds, then loads the OutGame scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class LogoScene : MonoBehaviour {
    // Use this for initialization
    void Start () {
        StartCoroutine(LoadOutGame());
	}
	
    IEnumerator LoadOutGame()
    {
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene("OutGame");
    }
}

/*
 * Static helper that loads a scene by name without needing an instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour {
    public static void SceneLoad(string loadSceneName) {
        SceneManager.LoadScene(loadSceneName);
    }
}

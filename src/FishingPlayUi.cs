/*
 * On Start it hands its Text to FishingManager so food totals show there. The pause button
 * switches the UI to Pause, which freezes time.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FishingPlayUi : MonoBehaviour {

    public Text foodText;

    // Use this for initialization
    void Start () {

        FishingManager.instance.foodText = foodText;
    }

    public void PauseButton()
    {
        FishingManager.instance.UIChange(DigUiState.Pause);
    }
}

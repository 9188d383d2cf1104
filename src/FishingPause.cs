/*
 * Button handlers for the pause panel. Resume returns to Play and restores time; Exit starts the
 * fade and scene change.
 */
using UnityEngine;

public class FishingPause : MonoBehaviour {

	public void PlayButtonClick()
    {
        FishingManager.instance.UIChange(DigUiState.Play);
    }

    public void ExitButtonClick()
    {
        FishingManager.instance.UIChange(DigUiState.Exit);
    }
}

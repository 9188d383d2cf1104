/*
 * Help screen whose back button returns the out-game UI to the Base state.
 */
using UnityEngine;

public class UISceneGameHelp : MonoBehaviour {
    
    public void BackButtonClick()
    {
        OutGameManager.instance.ChangeUI(UiState.Base);
    }
}

/*
 * Returns from the cooking screen to the base screen when Back is pressed.
 */
using UnityEngine;

public class UISceneCooking : MonoBehaviour {

    public void BackButtonClick()
    {
        OutGameManager.instance.ChangeUI(UiState.Base);
    }
}

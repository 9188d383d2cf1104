/*
 * Pause-menu buttons hand DigManager a Play or Exit UI state.
 */
using UnityEngine;

public class DigPauseUi : MonoBehaviour {

	public void PlayButtonClick(){
		DigManager.instance.UIChange (DigUiState.Play);
	}
	
	public void ExitButtonClick(){
		DigManager.instance.UIChange (DigUiState.Exit);
	}
}

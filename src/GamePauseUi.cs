/*
 * Pause-menu handlers. Resume and exit are passed to InGameManager as UI states. Next skips ahead
 * one stage, restores normal time, clears the step-back replay flag, saves the new level, and
 * loads its scene after a 3-second fade.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GamePauseUi : MonoBehaviour {
	
	private string dungeonName;

	public void PlayButtonClick(){
		InGameManager.instance.ChangeUI (InGameUiState.GameUi);
	}

	public void ExitButtonClick(){
		InGameManager.instance.ChangeUI (InGameUiState.PauseExit);
	}
	
	public void NextButtonClick(){
		int nextClickStageNumber = DataSaveLoad.LoadDungeonLevel () + 1;
		int clearStageNumber = DataSaveLoad.LoadClearDungeonNumber () + 1;
		// Passes when the current level is at most the cleared number: level 6 with 6 cleared goes
		// to 7, while level 7 is refused.
		if (nextClickStageNumber <= clearStageNumber) {
			int tmpRemainder = nextClickStageNumber % 20;
			
			if (tmpRemainder > 0 && tmpRemainder <= 5) {
				dungeonName = "BlizzardCanyon";
			} else if (tmpRemainder > 5 && tmpRemainder <= 10) {
				dungeonName = "DungeonRed";
			} else if (tmpRemainder > 10 && tmpRemainder <= 15) {
				dungeonName = "RockCanyon";
			} else {
				dungeonName = "DestructionRuins";
			}
			// Invoke runs on scaled time, so setting 1 here lets the 3-second load fire even if
			// the game was paused at scale 0.
			Time.timeScale = 1.0f;
			DataSaveLoad.SaveOverBackStage (false);
			DataSaveLoad.SaveDungeonLevel (nextClickStageNumber);
			
			BlackFadeOut();
			Invoke ("NextSceneLoad",3);
		}
	}
	
	private void BlackFadeOut(){
		GameObject tmpBlackFade = (GameObject)Instantiate (Resources.Load ("UI/BlackFadeOut"));
		tmpBlackFade.transform.SetParent (transform.parent, false);
	}

	private void NextSceneLoad(){
		SceneManager.LoadScene (dungeonName);
	}	
}

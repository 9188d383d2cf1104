/*
 * Runs the end-of-stage screen. Start picks a path from thisOverState: a clear advances one stage,
 * or repeats it after a step back, while a loss drops one stage. Either way the new dungeon level
 * is saved, a fade overlay is spawned, and the matching scene loads 3 s later. All four navigation
 * handlers share the buttonClick latch, and Start always sets it, so later replay, exit, next or
 * back clicks return at once. The ad members only toggle objects and set text.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOverUi : MonoBehaviour {
	
	public enum GameOverState{
		Over,
		Clear
	}
	
	public GameOverState thisOverState;
	
	public GameObject exitButton;
	public GameObject replayButton;
	public GameObject nextButton;
	
	public GameObject showAdsButtonCoin;
	public GameObject showAdsButtonExp;
	public GameObject adsCoinIcon;
	public GameObject adsExpIcon;
	public Text adsCoinText;
	public Text adsExpText;
	
	public Text stageGetGoin;
	
	/// <summary>
	/// Never reset in this class; the first navigation handler to run blocks the rest.
	/// </summary>
	private bool buttonClick;
	
	private string nextDungeonName;
		
	public void Start(){
		if (thisOverState == GameOverState.Clear) {
			NextStageButtonClick();
		} else {
			BeforeStageButtonClick();
		}
	}
	
	private void ButtonShow(){
		if (exitButton != null) {
			exitButton.SetActive (true);
		}
		
		if (replayButton != null) {
			replayButton.SetActive (true);
		}
		
		// The next button appears only while the saved dungeon level is below 140.
		if (nextButton != null && DataSaveLoad.LoadDungeonLevel() < 140) {
			nextButton.SetActive (true);
		}
	}
	
	private void AdsButtonShow(){
		AdsButtonEnabled (true);
	}
	
	public void ReplayButtonClick(){
		if (buttonClick)
			return;
		buttonClick = true;
		BlackFadeOut ();
		// Scene loading waits 3 s after the fade overlay is spawned.
		Invoke("GameReplay",3);
	}
	
	public void ExitButtonClick(){
		if (buttonClick)
			return;
		buttonClick = true;
		BlackFadeOut ();
		Invoke ("InGameExit", 3);
	}
	
	public void NextStageButtonClick(){
		if (buttonClick)
			return;
		buttonClick = true;
		BlackFadeOut ();
		NextStage ();
	}

	public void BeforeStageButtonClick(){
		if (buttonClick)
			return;
		buttonClick = true;
		BlackFadeOut ();
		BeforeStage ();
	}
	
	public void ShowAdsButtonClickCoin(){
		print ("Show Ads Button Click");
	}
	
	public void ShowAdsButtonClickExp(){
		print ("Show Ads Button Click");
	}
	
	public void AdsButtonEnabled(bool buttonShow){
		showAdsButtonCoin.SetActive (buttonShow);		
		showAdsButtonExp.SetActive (buttonShow);				
	}
	
	public void GetAdsCoinInfoShow(int getAdsCoinNumber){
		adsCoinIcon.SetActive (true);
		adsCoinText.text = getAdsCoinNumber + "";
	}
	
	public void GetAdsExpInfoShow(float getAdsExpNumber){
		adsExpIcon.SetActive (true);
		// The cast truncates, so 12.7 shows as "12%".
		adsExpText.text = (int)getAdsExpNumber + "%";
	}
	
	private void GameReplay(){
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}
	
	private void BlackFadeOut(){
		GameObject tmpBlackFade = (GameObject)Instantiate (Resources.Load ("UI/BlackFadeOut"));
		// Passing false keeps the prefab's local layout under this UI's parent instead of
		// preserving its world position.
		tmpBlackFade.transform.SetParent (transform.parent, false);
	}
	
	private void InGameExit(){
		SceneManager.LoadScene ("OutGame");
	}
	
	private void NextStage(){
		// After a step back, the flag is set, and the next clear replays the saved level once
		// instead of advancing.
		bool isStageReplay = DataSaveLoad.LoadOverBackStage();
		// Example: losing on stage 5 saves 4 with the flag set; clearing 4 keeps 4 and clears the
		// flag, and the next clear moves to 5.
		int tmpInGameStage = 0;
		if( !isStageReplay ){
			tmpInGameStage = DataSaveLoad.LoadDungeonLevel () + 1;
		}else{
			tmpInGameStage = DataSaveLoad.LoadDungeonLevel ();
			DataSaveLoad.SaveOverBackStage (false);
		}
		// Stages map to scenes in blocks of 20: remainders 1-5, 6-10, 11-15, and otherwise 16-19
		// or 0. Stage 27 gives 7, which is DungeonRed, and stage 40 gives 0, which is
		// DestructionRuins.
		int tmpRemainder = tmpInGameStage % 20;
		
		if (tmpRemainder > 0 && tmpRemainder <= 5) {
			nextDungeonName = "BlizzardCanyon";
		} else if (tmpRemainder > 5 && tmpRemainder <= 10) {
			nextDungeonName = "DungeonRed";
		} else if (tmpRemainder > 10 && tmpRemainder <= 15) {
			nextDungeonName = "RockCanyon";
		} else {
			nextDungeonName = "DestructionRuins";
		}
		DataSaveLoad.SaveDungeonLevel (tmpInGameStage);
		Invoke ("NextSceneLoad",3);
	}
	
	private void BeforeStage(){
		// A loss drops one stage, never below stage 1, and uses the same 20-stage mapping as NextStage.
		int tmpInGameStage = DataSaveLoad.LoadDungeonLevel () - 1;
		if (tmpInGameStage < 1) {
			tmpInGameStage = 1;
		}
		
		int tmpRemainder = tmpInGameStage % 20;
		
		if (tmpRemainder > 0 && tmpRemainder <= 5) {
			nextDungeonName = "BlizzardCanyon";
		} else if (tmpRemainder > 5 && tmpRemainder <= 10) {
			nextDungeonName = "DungeonRed";
		} else if (tmpRemainder > 10 && tmpRemainder <= 15) {
			nextDungeonName = "RockCanyon";
		} else {
			nextDungeonName = "DestructionRuins";
		}
		
		DataSaveLoad.SaveOverBackStage (true);
		DataSaveLoad.SaveDungeonLevel (tmpInGameStage);
		
		Invoke ("NextSceneLoad",3);
	}
	
	private void NextSceneLoad(){
		// nextDungeonName is filled in by NextStage or BeforeStage before this is scheduled.
		SceneManager.LoadScene (nextDungeonName);
	}
}

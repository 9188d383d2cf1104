/*
 * Runs the result panel. It reads the active scene name in Awake and shows the gem total for
 * "DungeonGray" or the ore total for "MineSton". The exit button appears two seconds later, and
 * the replay button only if a pickaxe is saved. Replay spends one pickaxe, fades out and reloads
 * the current scene a second later. Exit fades out and loads OutGame a second later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DigOverUi : MonoBehaviour {


	public GameObject exitButton;
	public GameObject replayButton;
    public GameObject showAdsButtonCoin;
    public GameObject showAdsButtonExp;
    public GameObject adsCoinIcon;
    public GameObject adsExpIcon;
    public Text adsCoinText;
    public Text adsExpText;
	public Text stageGetGoin;
	
	private string sceneName;
	private InGameManager getInGameManager;

	// Use this for initialization
	void Awake () {
		GetSceneName();
	}

	private void GetSceneName(){
		// 현재 실행중인 씬을 가져옵니다.
    	sceneName = SceneManager.GetActiveScene().name;
	}
	
	public void Start(){
        if (sceneName == "DungeonGray"){
            stageGetGoin.text = "GEM   " + PropertyManager.instance.gem;
        }
        else if (sceneName == "MineSton"){
            stageGetGoin.text = "Ore   " + PropertyManager.instance.ston;
        }
		// Invoke counts scaled time, so the buttons only appear while Time.timeScale is above 0.
		Invoke("ButtonShow", 2.0f);
	}
	private void ButtonShow(){

        int pickaxeNumber = DataSaveLoad.LoadPickaxeNumber();

        // Replay needs at least one pickaxe; exit is always offered.
        if (pickaxeNumber > 0)
        {
            if (replayButton != null)
                replayButton.SetActive(true);
        }
        if (exitButton != null)
            exitButton.SetActive(true);
	}

    private void AdsButtonShow()
    {
        AdsButtonEnabled(true);
    }

	public void ReplayButtonClick(){
        this.BlackFadeOut();

		// The reload is only scheduled here. The pickaxe count below is lowered at once, so a
		// count of 2 is saved as 1 before the scene restarts.
		Invoke("GameReplay", 1.0f);

        int pickaxeNumber = DataSaveLoad.LoadPickaxeNumber();

        DataSaveLoad.SavePickaxeNumber(pickaxeNumber - 1);
	}
	
	public void ExitButtonClick(){
        this.BlackFadeOut();

		Invoke("InGameExit", 1.0f);
	}
	
	public void ShowAdsButtonClickCoin(){
		print("Show Ads Button Click");
	}
	
    public void ShowAdsButtonClickExp(){
        print("Show Ads Button Click");
    }
	
	public void AdsButtonEnabled(bool buttonShow){
        showAdsButtonCoin.SetActive(buttonShow);
        showAdsButtonExp.SetActive(buttonShow);
	}

	public void GetAdsCoinInfoShow(int getAdsCoinNumber){
		adsCoinIcon.SetActive(true);
		adsCoinText.text = getAdsCoinNumber.ToString();
	}

    public void GetAdsExpInfoShow(float getAdsExpNumber)
    {
		adsExpIcon.SetActive(true);
		// The cast drops the fraction, so 42.7 shows as "42%".
		adsExpText.text = ((int)getAdsExpNumber).ToString() + "%";
	}

	void GameReplay(){
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}
	
	private void BlackFadeOut(){
        GameObject blackOutEffect = (GameObject)Instantiate(Resources.Load("UI/BlackFadeOut"));

        // The fade goes under this panel's parent so it covers the same UI.
        blackOutEffect.transform.SetParent(transform.parent, false);
	}

	void InGameExit(){
		SceneManager.LoadScene("OutGame");
	}
}

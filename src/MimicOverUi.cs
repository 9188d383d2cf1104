/*
 * Runs the end-of-run result panel. Start shows the coins earned, except in the DungeonGray and
 * MineSton scenes. Two seconds later it offers a replay button if the player owns a gold key, or
 * an exit button otherwise. Replay spends one key and reloads the current scene, and exit returns
 * to OutGame; both first spawn a black fade and wait one second.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MimicOverUi : MonoBehaviour {
    //버튼
    public GameObject exitButton;
    public GameObject replayButton;
    public GameObject showAdsButtonCoin;
    public GameObject showAdsButtonExp;
    //추가 획득량-코인
    public GameObject adsCoinIcon;
    public GameObject adsExpIcon;
    public Text adsCoinText;
    public Text adsExpText;
    //획득한 코인
    public Text stageGetGoin;
    //sceneName
    private string sceneName;

    private void Awake() {
        GetSceneName();
    }

    public void Start() {
        if(sceneName != "DungeonGray" && sceneName != "MineSton") {
            stageGetGoin.text = string.Format("COIN   {0}", InGameManager.instance.coin);
        }

        // Invoke looks the method up by name, so renaming ButtonShow breaks the delayed call
        // without a compile error.
        Invoke("ButtonShow", 2f);
    }

    private void GetSceneName() {
        sceneName = SceneManager.GetActiveScene().name;
    }

    private void ButtonShow() {
        if(DataSaveLoad.LoadGoldKeyNumber() > 0) {
            if(replayButton != null)
                replayButton.SetActive(true);
        }
        else {
            if(exitButton != null)
                exitButton.SetActive(true);
        }
    }

    private void AdsButtonShow() {
        AdsButtonEnabled(true);
    }

    #region Button Click
    //ReGame
    public void ReplayButtonClick() {
        BlackFadeOut();
        Invoke("GameReplay", 1f);
        // The key is spent and saved at once, before the scene reloads one second later.
        --PropertyManager.instance.goldKey;
        DataSaveLoad.SaveGoldKeyNumber(PropertyManager.instance.goldKey);
    }
    //OutGame
    public void ExitButtonClick() {
        BlackFadeOut();
        Invoke("InGameExit", 1f);
    }

    public void ShowAdsButtonClickCoin() {
        print("Show Ads Button Click");
    }

    public void ShowAdsButtonClickExp() {
        print("Show Ads Button Click");
    }

    public void AdsButtonEnabled(bool buttonShow) {
        showAdsButtonCoin.SetActive(buttonShow);
        showAdsButtonExp.SetActive(buttonShow);
    }

    public void GetAdsCoinInfoShow(int getAdsCoinNumber) {
        adsCoinIcon.SetActive(true);
        adsCoinText.text = getAdsCoinNumber.ToString();
    }

    public void GetAdsExpInfoShow(float getAdsExpNumber) {
        adsExpIcon.SetActive(true);
        // The experience bonus is truncated toward zero, so 12.9 shows as 12%.
        adsExpText.text = ((int)getAdsExpNumber).ToString() + "%";
    }
    #endregion

    private void GameReplay() {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    private void BlackFadeOut() {
        GameObject blackFadeOut = (GameObject)Instantiate(Resources.Load("UI/BlackFadeOut"));
        // Passing false keeps the prefab's local layout under the new parent instead of keeping
        // its world position.
        blackFadeOut.transform.SetParent(this.transform.parent, false);
    }

    //아웃게임으로 나가기
    private void InGameExit() {
        SceneManager.LoadScene("OutGame");
    }
}

/*
 * Runs the fishing scene. Awake publishes the singleton. Start applies the saved sound setting,
 * switches to the Play UI, starts the player fishing and shows the food count. UIChange is the
 * single switch for UI state: it hides both panels, shows the one asked for and sets
 * Time.timeScale. Choosing Exit starts a fade, then Update counts down loadSceneDelayTime and
 * loads the OutGame scene. GetFish adds a catch to the shared food total, saves it and refreshes
 * the text.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FishingManager : MonoBehaviour {

    static FishingManager returnFishingManager;

    public GameObject BGM;

    public Transform getCanvas;

    public DigDungeonState nowGameState;

    public DigUiState nowDigUiState;           //현재 UI 상태

    public FishingPlayer fishingPlayer;

    public Text foodText;

    public bool source;

    public float loadSceneDelayTime = 0;

    public GameObject playUi;
    public GameObject pauseUi;

    /// <summary>
    /// Returns the manager set by the latest Awake; it is null before any Awake has run.
    /// </summary>
    public static FishingManager instance
    {
        get
        {
            return returnFishingManager;
        }
    }

    private void Awake()
    {
        returnFishingManager = this;
    }

    // Use this for initialization
    void Start()
    {
        // Gives the exit fade one second, which Update counts down only while the UI state is
        // Exit.
        loadSceneDelayTime = 1;
        BGM_OnOffCheck();
        UIChange(DigUiState.Play);
        DigStart();
        FoodNumberUpdate();
    }

    // Update is called once per frame
    void Update () {

        if (nowDigUiState.Equals(DigUiState.Exit))
        {
            if (loadSceneDelayTime > 0)
            {
                loadSceneDelayTime -= Time.deltaTime;
            }
            if (loadSceneDelayTime <= 0)
            {
                InGameExit();
            }
        }
    }

    private void BGM_OnOffCheck()
    {
        source = DataSaveLoad.LoadSoundOnOff();

        BGM.SetActive(source);
    }

    private void DigStart()
    {
        nowGameState = DigDungeonState.Play;

        fishingPlayer.FishingStart();
    }

    public void UIChange(DigUiState changeState)
    {
        nowDigUiState = changeState;

        // Hiding every panel first means only the panel for the new state stays visible.
        UIHideAll();

        switch (nowDigUiState)
        {
            case (DigUiState.Play):
                playUi.SetActive(true);
                Time.timeScale = 1;
                    break;
            case (DigUiState.Pause):
                pauseUi.SetActive(true);
                // A timeScale of 0 freezes Time.deltaTime, which stops Cork timers and the water
                // scroll while paused.
                Time.timeScale = 0;
                    break;
            case (DigUiState.Exit):
                // Exit restores timeScale to 1 so the load delay can count down even when Exit
                // comes from the pause screen.
                Time.timeScale = 1;
                BlackFadeOut();
                    break;
        }
    }

    private void BlackFadeOut()         //씬변환이펙트 フェードイン/アウトシーン遷移エフェクト 
    {
        GameObject instantBlackFadeOut = (GameObject)Instantiate(Resources.Load("UI/BlackFadeOut"));
        // Passing false keeps the prefab's local layout inside the canvas instead of its world
        // position.
        instantBlackFadeOut.transform.SetParent(getCanvas, false);
    }

    void InGameExit()                   //OutGame 씬으로 전환
    {
        SceneManager.LoadScene("OutGame");
    }

    void UIHideAll()                    //사용하지 않는 UI 비활성화
    {
        playUi.SetActive(false);
        pauseUi.SetActive(false);
    }

    public void GetFish(int getFish)
    {
        PropertyManager.instance.food += getFish;
        // Saves after every catch, so the total persists without a separate save step.
        DataSaveLoad.SaveFoodNumber(PropertyManager.instance.food);
        FoodNumberUpdate();
    }

    void FoodNumberUpdate()
    {
        foodText.text = PropertyManager.instance.food.ToString();
    }
}

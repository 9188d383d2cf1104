/*
 * Runs the dig scene. Start loads the saved gem and ore totals, builds one hidden crystal and one
 * hidden stone, and arms a zero-second spawn delay. Update then reveals one of the two and hands
 * it to DigPlayer as its target. GetGem and GetOre add to the totals, save them and show them,
 * using the Text fields that DigPlayUi passes in. UIChange switches panels and Time.timeScale. Its
 * Exit case sets the End state, and Update then loads OutGame after loadSceneDelayTime runs out.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/**
 * StartGame 씬에서 DigDungeon 씬으로 넘어왔을때, 보여지는 던전화면을 담당하는 매니저 클래스
 */
public class DigManager : MonoBehaviour {

    // 인스턴스화 변수
    private static DigManager returnDigManager;
    public Transform getCanvas;
    public DigDungeonState nowGameState;
    public DigUiState nowDigUiState;
    public Text gemText;
    public Text stonText;
    // BGM_Play
    public bool source;

    public int gem;
    public int ore;
    public float spawnDelayTime;
    public float loadSceneDelayTime;

    public GameObject BGM;
    public GameObject playUI;
    public GameObject pauseUI;
    public GameObject overUI;
    public GameObject crystalObj;
    public GameObject stonObj;
    private Crystal crystalTarget;
    private Crystal stonTarget;

    // 인스턴스 변수는 프로퍼티 통해서만 접근 가능
    public static DigManager instance {
        get {
            return returnDigManager;
        }
    }

    // 공용 인스턴스 변수 초기화 시점은 Awake()
    void Awake()
    {
        // Other scripts read this static instance in their Start and Update, so it has to be set
        // in Awake, before any of them run.
        returnDigManager = this;
    }
   
    // Use this for initialization
    // 초기화
    void Start()
    {
        // With 1.0, the fade-out after Exit gets about one second of scaled time before OutGame
        // loads.
        loadSceneDelayTime = 1.0f;
        gem = DataSaveLoad.LoadGemNumber();
        ore = DataSaveLoad.LoadStonNumber();
        BGM_OnOffCheck();
        
        // 크리스탈 프리팹 로드
        ResourcesLoadCrystal();
        
        // 촐 프리팹 로드
        ResourcesLoadSton();

        // 던전시작
        DigStart();

        // UI게임모드로 변경
        UIChange(DigUiState.Play);
    }



    // 업데이트
    void Update()
    {
        // Delay시 크리스탈 생성
        if (nowGameState.Equals(DigDungeonState.SpawnDelay)){
            // 크리스탈 생성 Delay
            if (spawnDelayTime > 0)
                spawnDelayTime -= Time.deltaTime;

            // CrystalSpawn moves the state to Play, so it runs once per DigSpawn call. For
            // example, DigSpawn(0.0f) from Start spawns on the first Update.
            if (spawnDelayTime <= 0)
            {
                this.CrystalSpawn();
            }
        }
        else if (nowGameState.Equals(DigDungeonState.End))
        {
            // Time.deltaTime is scaled, so this countdown and the spawn countdown both stop while
            // Pause holds timeScale at 0.
            if (loadSceneDelayTime > 0)
                loadSceneDelayTime -= Time.deltaTime;

            if (loadSceneDelayTime <= 0) {
                this.NextSceneLoad();
            }
        }

    }




    /**
     * BGM 체크
     */
    private void BGM_OnOffCheck()
    {
        source = DataSaveLoad.LoadSoundOnOff();
        BGM.SetActive(source);
    }

    /**
     * 던전 시작
     */
    private void DigStart()
    {
        // 크리스탈 생성
        DigSpawn(0.0f);
    }

    /**
     * UI 변경
     */
    public void UIChange(DigUiState changeState)
    {
        // ui 상태 변경
        nowDigUiState = changeState;
        // 인게임 Ui 일단 다 끄고 
        UIHideAll();

        // Pause sets timeScale to 0 and every other case sets it back to 1. Exit shows no panel
        // because UIHideAll has already hidden all three.
        switch (nowDigUiState)
        {
            case DigUiState.Play:
                playUI.SetActive(true);
                Time.timeScale = 1.0f;
                break;
            case DigUiState.Pause:
                pauseUI.SetActive(true);
                Time.timeScale = 0.0f;
                break;
            case DigUiState.End:
                overUI.SetActive(true);
                Time.timeScale = 1.0f;
                break;
            case DigUiState.Exit:
                Time.timeScale = 1.0f;

                // 게임 상태 변경
                nowGameState = DigDungeonState.End;

                // The fade is parented to getCanvas, so that field must be assigned before an
                // Exit.
                this.BlackFadeOut();
                
                break;
        }


        // This runs after every UI change, whichever case was taken.
        Resources.UnloadUnusedAssets();
    }
    /**
     * UI 다 숨기기
     */
    private void UIHideAll()
    {
        playUI.SetActive(false);
        pauseUI.SetActive(false);
        overUI.SetActive(false);
    }

    private void BlackFadeOut(){
        GameObject blackOutEffect = (GameObject)Instantiate(Resources.Load("UI/BlackFadeOut"));
        
        blackOutEffect.transform.SetParent(getCanvas, false);
    }

    /**
     * 다음 씬 로드
     */
    private void NextSceneLoad(){

        SceneManager.LoadScene("OutGame");
    }

    /**
     * 크리스탈 생성을 위한 Delay
     */
    public void DigSpawn(float delayTime){
        // Setting this state makes Update count spawnDelayTime down and then spawn the next
        // object.
        nowGameState = DigDungeonState.SpawnDelay;
        spawnDelayTime = delayTime;
    }


    /**
     * 크리스탈 생성
     */
    void CrystalSpawn()
    {
        // 게임 상태 변경
        nowGameState = DigDungeonState.Play;

        // The integer Random.Range excludes the upper bound, so this yields 0 to 4. The crystal
        // appears one time in five and the stone four times in five.
        var randomSpawn = Random.Range(0, 5);
        if (randomSpawn == 0)
        {
            this.crystalObj.SetActive(true);
            // DigPlayer reads getCrystal in AttackTimeCheck and starts swinging once it is set.
            DigPlayer.instance.getCrystal = crystalTarget;
        }
        else {
            this.stonObj.SetActive(true);
            DigPlayer.instance.getCrystal = stonTarget;
        }

    }


    /**
     * 젬 캐기
     * */
    public void GetGem(int getGem)
    {
        this.gem += getGem;
        
        // Saves the running total, not the increment; gem starts from the saved value in Start.
        DataSaveLoad.SaveGemNumber(gem);

        // gemText is null until DigPlayUi.Start assigns it.
        PropertyManager.instance.gem = gem;
        
        gemText.text = gem.ToString();
    }


    public void GetOre(int getOre)
    {
        this.ore += getOre;

        DataSaveLoad.SaveStonNumber(ore);

        PropertyManager.instance.ston = ore;

        stonText.text = ore.ToString();
    }
    /**
     * 크리스탈 로드
     */
    void ResourcesLoadCrystal(){
        // 리소스 폴더의 DigCrystals 폴더에서 캠프 레벨에 맞는 크리스탈 오브젝트 로드
        
        switch (PropertyManager.instance.camplevel)
        {
            case 1:
                // Only camp levels 1 to 5 load a prefab. Any other level leaves crystalObj with
                // its previous value.
                crystalObj = (GameObject)Instantiate(Resources.Load("DigCrystals/DigCrystals_Gray"));
                break;
            case 2:
                crystalObj = (GameObject)Instantiate(Resources.Load("DigCrystals/DigCrystals_Blue"));
                break;
            case 3:
                crystalObj = (GameObject)Instantiate(Resources.Load("DigCrystals/DigCrystals_Green"));
                break;
            case 4:
                crystalObj = (GameObject)Instantiate(Resources.Load("DigCrystals/DigCrystals_Purple"));
                break;
            case 5:
                crystalObj = (GameObject)Instantiate(Resources.Load("DigCrystals/DigCrystals_Red"));
                break;
        }
        
        
        // 캐싱
        crystalTarget = crystalObj.GetComponent<Crystal>();
        
        // The object is placed at (0, 0, -5) and hidden until CrystalSpawn activates it.
        crystalObj.transform.position = Vector3.back * 5;
        crystalObj.SetActive(false);
        
    }
    
    
    void ResourcesLoadSton()
    {

        stonObj = (GameObject)Instantiate(Resources.Load("DigSton/DigSton"));
        
        // 캐싱
        stonTarget = stonObj.GetComponent<Crystal>();

        stonObj.transform.position = Vector3.back * 5;
        stonObj.SetActive(false);

    }
}

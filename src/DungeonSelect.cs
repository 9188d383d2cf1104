using UnityEngine;
using UnityEngine.UI;

public class DungeonSelect : MonoBehaviour {

    /// <summary>
    /// The Mimic value is the treasure stage and Mine is the mine stage.
    /// </summary>
    public enum DungeonType // t : 던전 타입 가이드
    {
        Nomal = 0,
        Mimic,
        Mine
    }
    public DungeonType thisDungeonType;

    // 선택된 난이도
    public Transform dungeonInfo; // 캔버스 던전 타입 - 게임 오브젝트
    [Header("Dungeon Difficulty")]
    public int difficulty; // 몇 스테이지 시작 (난이도 조절)

    public int dungeonLevel;

    // 버튼 잠김 확인
    private bool buttonUnLock; // 잠김 여부 확인
    // 버튼 로그 잠김 표시
    private GameObject lockImage;

    public Language dungeonNameLocalization;
    public Language dungeonLevelLocalization;
    public Language rewardLocalization;
  
    // 반환 된 정보를 이 버튼 인스턴스 정보화 해 줄 정보 
    private Text dungeonNameText;
    private Text dungeonLvText;
    private Text rewardCoinText;
    private Text rewardExpText;
    private Image bossIcon;

    void Awake()
    {
        GetDungeonInfoText();
    }

    /// <summary>
    /// SetThisDungeonLevel must run before the lock check, which compares and positions using the
    /// shifted level, while the icon path still uses the unshifted per-difficulty number.
    /// </summary>
    void Start()
    {
        // 보스던전의 경우 아이콘을 설정
        if (thisDungeonType == DungeonType.Nomal)
        {
            bossIcon.sprite = Resources.Load<Sprite>("DungeonDifficultyIcon/" + difficulty + "/" + dungeonLevel);
        }

        SetThisDungeonLevel();
        GetLockImageObject(); // 잠금이미지 확보
        SetDungeonInfoText();
    }

    void OnEnable()
    {
        Button thisButton = GetComponent<Button>();
        // Runs on every enable; the listener of an earlier enable is taken off first, so one click
        // fires OnClick once.
        thisButton.onClick.RemoveListener(OnClick);
        thisButton.onClick.AddListener(OnClick);
    }
   
    void OnClick()
    {
        if (thisDungeonType == DungeonType.Nomal)
        {
            if (buttonUnLock)
            {
                // 선택된 색인 찾아서 해당 씬 보내기 
                OutGameManager.instance.DungeonLoad(transform.name);
                // 기록 세이브 (던전에서 돌아오면 맵을 초기화해버리기때문에)
                DataSaveLoad.SaveDungeonLevel(dungeonLevel);

                // 초기화 bool
                DataSaveLoad.SaveOverBackStage(false);
            }
        }
        else if (thisDungeonType.Equals(DungeonType.Mimic))
        {
            // MimicGoldKey 확인
            if (buttonUnLock && 0 < PropertyManager.instance.goldKey)
            {
                // 사용 1번 감소 
                PropertyManager.instance.goldKey -=1;
                OutGameManager.instance.DungeonLoad(transform.name);
                // set player prefs 기록 
                DataSaveLoad.SaveMimicDungeonLevel(dungeonLevel);
                // set player prefs MimicGoldKey
                DataSaveLoad.SaveGoldKeyNumber(PropertyManager.instance.goldKey);

            }
           

        }else if (thisDungeonType == DungeonType.Mine)
        {
            // 해금 확인 내부 로직
            if (buttonUnLock && 0 < PropertyManager.instance.pickaxe)
            {
                PropertyManager.instance.pickaxe-= 1;
                OutGameManager.instance.DungeonLoad(transform.name);
                DataSaveLoad.SaveMineLevel(dungeonLevel);
                DataSaveLoad.SavePickaxeNumber(PropertyManager.instance.pickaxe);
            }
              
        }
    }

    /// <summary>
    /// 던전의 종류에 따라서 과거 클리어 정보를 불러옵니다.
    /// 불러온 정보를 현재 캐릭터에 대입하여 자물쇠를 열어줍니다.
    /// </summary>
    void GetLockImageObject()
    {
        lockImage = transform.FindChild("LockImage").gameObject;
        switch (thisDungeonType)
        {
            case DungeonType.Nomal:
                int lockCheck = DataSaveLoad.LoadClearDungeonNumber();
                // Opens every cleared stage plus the next one; the next one is the newest stage
                // and gets scrolled into view.
                if (dungeonLevel <= lockCheck + 1)
                {
                    lockImage.SetActive(false); // 이미지 끄기
                    buttonUnLock = true;
                    if (dungeonLevel == lockCheck + 1)
                    {
                        // Scrolls the list so the newest stage shows, using the stage's position
                        // within its 20-stage block; e.g. level 23 at difficulty 2 gives 3280 -
                        // 310*3 = 2350.
                        float pos = 3280 - 310 * (dungeonLevel - (difficulty - 1) * 20);
                        transform.parent.localPosition = new Vector3(pos, 320, 0);
                    }
                }
                break;
            case DungeonType.Mimic:
                int mimicLockCheck = DataSaveLoad.LoadClearMimicDungeonNumber();
                if (dungeonLevel <= DataSaveLoad.LoadClearMimicDungeonNumber()+1)
                {
                    lockImage.SetActive(false); // 이미지 끄기
                    buttonUnLock = true;
                    if (dungeonLevel == mimicLockCheck + 1)
                    {
                        // Each stage is 310 wide; e.g. level 2 gives 795 - 620 = 175.
                        float pos = 795 - 310 * dungeonLevel;
                        transform.parent.localPosition = new Vector3(pos, 320, 0);
                    }
                }
                break;
            case DungeonType.Mine:
                // Mine stages unlock by camp level, not by clears; with camp level 2, stages 1 and
                // 2 are open.
                if (dungeonLevel <= DataSaveLoad.LoadCamapLevel()) // 캠프 0 이면 1스테이지만 열리고 캠프 1이면 2 스테이지 까지 열림
                {
                    lockImage.SetActive(false); // 이미지 끄기
                    buttonUnLock = true;
                    if (dungeonLevel == DataSaveLoad.LoadCamapLevel())
                    {
                        float pos = 975 - 310 * dungeonLevel;
                        transform.parent.localPosition = new Vector3(pos, 320, 0);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// 
    /// 이 아이템 리스트의 정보 확보 텍스트를 반환합니다.
    /// </summary>
    void GetDungeonInfoText()
    {
        // Mine entries have no info panel, so these references stay null; SetDungeonInfoText skips
        // mine for the same reason.
        if (thisDungeonType == DungeonType.Mine)
        { return; }

        dungeonNameText = dungeonInfo.FindChild("DungeonName").GetComponent<Text>();
        dungeonLvText = dungeonInfo.FindChild("DungeonLV").GetComponent<Text>();
        rewardCoinText = dungeonInfo.FindChild("CoinNumber").GetComponent<Text>();
        rewardExpText = dungeonInfo.FindChild("ExpNumber").GetComponent<Text>();
        bossIcon = dungeonInfo.FindChild("BossIcon").GetComponent<Image>();
    }
    /// <summary>
    /// 
    /// 던전의 난이도, 레벨 정보를 출력합니다.
    /// </summary>
    void SetDungeonInfoText()
    {
        if (thisDungeonType == DungeonType.Mine)
        { return; }

        dungeonNameText.text = transform.name; //this
        dungeonLvText.text = "Dungeon LV " + dungeonLevel;

        // 난이도별 다른 값 
        if(thisDungeonType == DungeonType.Nomal)
        {
            rewardCoinText.text = (100 + dungeonLevel * 50).ToString();
            rewardExpText.text = (200 + dungeonLevel * 85).ToString();
        }else // 미믹일 때
        {
            // Scales with the saved normal dungeon level, so it is 0 until a normal stage has been
            // entered; coin and exp show the same value.
            int mimicCoin = 100 * DataSaveLoad.LoadDungeonLevel() * dungeonLevel;
            rewardCoinText.text = mimicCoin.ToString();
            rewardExpText.text = mimicCoin.ToString();
        }
    }

   
    /// <summary>
    /// 
    /// 이 아이템 리스트의 단계를 초기화 합니다.
    /// </summary>
    void SetThisDungeonLevel()
    {
        if (difficulty > 1) // 난이도 2단 계부터
        {
            // Difficulty 2 turns local levels 1 to 20 into 21 to 40.
            dungeonLevel += (difficulty - 1) * 20; //  1= 1던전 2 = 21, 20마다 리셋
            //예) 2 - 1 * 20
        }
    }
}

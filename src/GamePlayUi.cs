/*
 * Drives the in-game HUD. Awake finds the skill and spell images by child name. Start loads the
 * equipped skills, spell and cook items and hands the HUD texts and sliders to InGameManager.
 * Update redraws the cooldown overlays and the experience percentage every frame from Player and
 * saved data. Button handlers pass presses on to Player or InGameManager, most of them only while
 * the game state is Play.
 */
using UnityEngine;
using UnityEngine.UI;
public class GamePlayUi : MonoBehaviour {
    //ui info
    public Slider HpBarSlider;
    public Slider MpBarSlider;
    public Text WaveInfo;
    public Text PageInfo;
    public Text CoinInfo;
    public Text HpInfo;
    public Text ExpInfo;
    public Text stageNumber;
    //CookInfo
    public Text[] cookCount = new Text[3];
    public Image[] cookIcon = new Image[3];

    //skill                          0     1     2
    public Image[] skillButton;
    public Image[] skillColldown;

    /// <summary>
    /// Filled per slot by SetSkillIcon and read by SkillCooldownTime to pick the cooldown divisor;
    /// it holds three entries, so no more than three skill slots can be used.
    /// </summary>
    private SkillType[] getSkillType = new SkillType[3];

    public Image spellButton;
    public Image spellCollDown;

    private float exp;
    private int levelNumber;

    private void Awake() {
        // skillButton and skillColldown must already be sized in the Inspector, since the loop
        // only fills existing slots. They come from children named SkillButton1, SkillCooldown1
        // and so on, and a missing child stops Awake with a null reference.
        for(int i = 0; i < skillButton.Length; i++) {
            skillButton[i] = transform.FindChild("SkillButton" + (i + 1)).GetComponent<Image>();
            skillColldown[i] = transform.FindChild("SkillCooldown" + (i + 1)).GetComponent<Image>();
        }
        spellButton = transform.FindChild("SpellButton").GetComponent<Image>();
        spellCollDown = transform.FindChild("SpellCooldown").GetComponent<Image>();
        stageNumber.text = "STAGE " + DataSaveLoad.LoadDungeonLevel().ToString();
    }

    private void Start() {
        //스킬아이콘 셋팅
        SetSkillIcon();
        //스펠아이콘 셋팅
        SetSpellIcon();
        //인게임 Ui 표시 텍스트 오브젝트 설정
        InGameUITextSetting();
        //인게임 플레이어 Hp,Mp bar 세팅
        InGamePlayerUiSetting();
        //COOKINFO
        SetCookInfo();
    }

    private void Update() {
        SkillCooldownTime();

        SpellCoolDownTime();

        //UserLevelCheck
        levelNumber = DataSaveLoad.LoadUserLevel();
        // The level threshold is level * 165 * level, so level 2 needs 660. Stored experience is
        // divided by it, scaled to a percentage and truncated to an integer for display.
        exp = DataSaveLoad.LoadUserExp() / ((levelNumber * 165) * levelNumber);
        exp *= 100;
        ExpInfo.text = (int)exp + "%";
    }

    private void SkillCooldownTime() {
        // This loop runs over the player's cooldown array, so skillColldown, skillButton and
        // getSkillType need at least that many entries. The overlay is shown only while cooldown
        // remains.
        for(int i = 0; i < Player.instance.skillInfo.skillCooldownTime.Length; i++) {
            if(Player.instance.skillInfo.skillCooldownTime[i] > 0) {
                if(!skillColldown[i].gameObject.activeSelf)
                    skillColldown[i].gameObject.SetActive(true);
            }
            else if(Player.instance.skillInfo.skillCooldownTime[i] <= 0) {
                if(skillColldown[i].gameObject.activeSelf)
                    skillColldown[i].gameObject.SetActive(false);
            }
            // Image clamps fillAmount to 0..1, so a healing overlay reads full at 20 or more
            // remaining and other skills at 40. A value of 10 gives half for healing and a quarter
            // for the others.
            if(getSkillType[i] == SkillType.HEALING) {
                skillColldown[i].fillAmount = Player.instance.skillInfo.skillCooldownTime[i] / 20;
            }
            else { skillColldown[i].fillAmount = Player.instance.skillInfo.skillCooldownTime[i] / 40; }
            if(Player.instance.skillInfo.skillHoldingTime[i] > 0) {
                skillButton[i].color = Color.gray;
            }
            else if(Player.instance.skillInfo.skillHoldingTime[i] <= 0) {
                skillButton[i].color = Color.white;
            }
        }
    }

    private void SpellCoolDownTime() {
        // Remaining spell cooldown over its full length, so 3 of 12 gives a quarter fill.
        spellCollDown.fillAmount = Player.instance.spellCoolDown / Player.instance.spellCoolDownFull;
    }

    private void SetSkillIcon() {
        for(int i = 0; i < skillButton.Length; i++) {
            getSkillType[i] = DataSaveLoad.LoadSkillType((SkillSlot)i);
            // The sprite path uses the enum's name, so each SkillType needs a sprite of that name
            // under Resources/SkillIcon.
            skillButton[i].sprite = Resources.Load<Sprite>("SkillIcon/" + getSkillType[i]);
            if(getSkillType[i] == SkillType.HP_UP) {
                skillButton[i].color = Color.yellow;
            }
        }
    }

    private void SetSpellIcon() {
        spellButton.sprite = Resources.Load<Sprite>("SpellIcon/" + (Spell)DataSaveLoad.LoadSelectSpell());
    }

    private void InGameUITextSetting() {
        //코인,스테이지,페이지 텍스트 오브젝트 연결
        InGameManager.instance.getCoinText = CoinInfo;
        InGameManager.instance.getWaveText = WaveInfo;
        InGameManager.instance.getPageText = PageInfo;
        InGameManager.instance.getHpText = HpInfo;
        CoinInfo.text = InGameManager.instance.coin.ToString();
    }

    private void InGamePlayerUiSetting() {
        InGameManager.instance.HpBarUI = HpBarSlider;
        InGameManager.instance.MpBarUI = MpBarSlider;
        HpInfo.text = Player.instance.ability.Hp + " / " + Player.instance.RetrunMaxHP();
    }

    private void SetCookInfo() {
        for(int i = 0; i < 3; i++) {
            // Cook counts and in-use flags come from PlayerDefine on the player. A slot in use
            // shows a white icon and an unused one shows a grey icon.
            cookCount[i].text = Player.instance.GetComponent<PlayerDefine>().cookCount[i].ToString();
            if(Player.instance.GetComponent<PlayerDefine>().cookUseing[i])
                cookIcon[i].color = Color.white;
            else
                cookIcon[i].color = Color.gray;
        }
    }
    //Button Click Method
    #region Ui_Button_Method
    public void PauseButtonClick() {
        if(InGameManager.instance.gameStageInfo.nowGameState != InGameState.Play)
            return;
        InGameManager.instance.ChangeUI(InGameUiState.PauseUi);
    }

    public void TapButtonClick() {
        if(InGameManager.instance.gameStageInfo.nowGameState != InGameState.Play)
            return;
        Player.instance.TapChoose();
    }

    public void SkillButtonClick(int skillNumber) {
        if(InGameManager.instance.gameStageInfo.nowGameState != InGameState.Play)
            return;
        // A press during cooldown is ignored, so SkillPlay is only called once the slot is ready.
        if(Player.instance.skillInfo.skillCooldownTime[skillNumber] <= 0) {
            Player.instance.SkillPlay(skillNumber);
        }
    }
    public void SpellButtonClick() {
        Player.instance.SpellPlay();
    }
    #endregion
}

/*
 * Fills the top bar with the player's level, experience bar and currency counts from
 * PropertyManager, writing each value to a text and its shadow text. Start registers this bar with
 * OutGameManager so other code can call the public update methods after values change, then
 * refreshes every field once. The bar also toggles background music, saving the setting through
 * DataSaveLoad and showing an x icon while sound is off.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISceneTop : MonoBehaviour {

    public Text levelText;
    public Text levelShadowText;
    public Text coinText;
    public Text coinShadowText;
    public Text goldKeyText;
    public Text goldKeyShadowText;
    public Text pickaxeText;
    public Text pickaxeShadowText;
    public Text gemText;
    public Text gemShadowText;
    public Text stonText;
    public Text stonShadowText;
    public Text foodText;
    public Text foodShadowText;

    public GameObject x_Icon;
    public Slider expBar;

    int levelNumber;
    bool soundOnOff;

    void Awake()
    {
        soundOnOff = DataSaveLoad.LoadSoundOnOff();
        // The icon marks muted sound, so it shows when the saved flag is false.
        x_Icon.SetActive(!soundOnOff);
    }

    void Start()
    {
        OutGameManager.instance.GetTopUI(GetComponent<UISceneTop>());

        CoinTextUpdate();
        GoldKeyUpdate();
        PickaxeUpdate();
        GemUpdate();
        StonUpdate();
        FoodUpdate();
        LevelTextUpdate();
        // Must come after LevelTextUpdate, which caches the level this method divides by.
        ExpTextUpdate();
    }
    public void CoinTextUpdate()
    {
        coinText.text = PropertyManager.instance.coin.ToString();
        coinShadowText.text = coinText.text;
    }

    public void GoldKeyUpdate()
    {
        goldKeyText.text = PropertyManager.instance.goldKey.ToString();
        goldKeyShadowText.text = goldKeyText.text;
    }

    public void PickaxeUpdate()
    {
        pickaxeText.text = PropertyManager.instance.pickaxe.ToString();
        pickaxeShadowText.text = pickaxeText.text;
    }

    public void GemUpdate()
    {
        gemText.text = PropertyManager.instance.gem.ToString();
        gemShadowText.text = gemText.text;
    }

    public void StonUpdate()
    {
        stonText.text = PropertyManager.instance.ston.ToString();
        stonShadowText.text = stonText.text;
    }

    public void FoodUpdate()
    {
        foodText.text = PropertyManager.instance.food.ToString();
        foodShadowText.text = foodText.text;
    }

    public void LevelTextUpdate()
    {
        levelNumber = PropertyManager.instance.userLevel;
        levelText.text = "LV " + levelNumber.ToString();
        levelShadowText.text = levelText.text;
    }

    public void ExpTextUpdate()
    {
        // The bar fills toward level squared times 50. At level 3 the target is 450, so 225
        // experience shows half a bar.
        expBar.value = PropertyManager.instance.userExp / (levelNumber * 50 * levelNumber);
    }
    
    public void SoundOnOffButtonClick()
    {
        // Reads the saved flag, not the cached one. The icon takes the old value, because
        // switching sound off (old true) has to show it. The flipped value is then saved and sent
        // to the music.
        soundOnOff = DataSaveLoad.LoadSoundOnOff();

        x_Icon.SetActive(soundOnOff);
        DataSaveLoad.SaveSoundOnOff(!soundOnOff);
        OutGameManager.instance.BGMOnOff(!soundOnOff);
    }

    public void OptionButtonClick()
    {
        OutGameManager.instance.ChangeUI(UiState.Option);
    }

    public void HelpButtonClick()
    {
        OutGameManager.instance.ChangeUI(UiState.GameHelp);
    }

    public void MoreGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
    }
}

/*
 * Runs the out-of-game hub as a scene singleton. It switches UI screens by spawning prefabs from
 * Resources under a shared canvas, loads dungeon scenes after a fade, and applies currency
 * spending. ChangeUI is the central entry point: UI scripts call it through instance, and it
 * removes the previous popup before building the next one. The top and base panels of the Base
 * screen are created once and reused, being hidden rather than destroyed. The purchase methods
 * subtract from PropertyManager, save through DataSaveLoad and refresh the top bar.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OutGameManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; instance returns null until then.
    /// </summary>
    private static OutGameManager returnOutGameManager;

    public enum CampLevel { Non, Camp1, Camp2, Camp3, Camp4, Camp5};

    public CampLevel campSpawn;
    public UiState nowUiState;
    public Transform getCanvas;

    public bool itemBuy;

    public GameObject BGM;

    public GameObject snowEffect;

    public UISceneTop getTopUI;

    private GameObject topUi;
    public GameObject baseUi;
    private GameObject popupUi;

    private GameObject baseCamp;

    private string selectDungeon;
    private string dungeonName;



    public static OutGameManager instance
    {
        get
        {
            return returnOutGameManager;
        }
    }

    void Awake()
    {
        // Runs before the singleton is assigned; it shows or hides the BGM object according to the
        // saved sound setting.
        DataLoad();
        returnOutGameManager = this;
    }

    void DataLoad()
    {
        BGM.SetActive(DataSaveLoad.LoadSoundOnOff());
    }

    void Start()
    {
        // ChangeUI(Title) sets titleShow, so after the title has been shown once, later Start
        // calls open Base directly.
        if(!PropertyManager.instance.titleShow)
        {
            ChangeUI(UiState.Title);
        }
        else
        {
            ChangeUI(UiState.Base);
        }
        BaseCampSpawn();
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// Replaces any existing camp model. The prefab path uses the enum name, so Camp2 loads
    /// "BaseCamp/Camp2".
    /// </summary>
    void BaseCampSpawn()
    {
        if(baseCamp != null)
        {
            Destroy(baseCamp);
        }
        baseCamp = Instantiate(Resources.Load("BaseCamp/" + campSpawn)) as GameObject;
    }

    /// <summary>
    /// Stores the target scene and shows a fade overlay on the canvas. Invoke loads the scene by
    /// name three seconds later, so DungeonSceneLoad must keep its method name.
    /// </summary>
    public void DungeonLoad(string sceneName)
    {
        selectDungeon = sceneName;
        GameObject blackFadeOut = Instantiate(Resources.Load("UI/BlackFadeOut")) as GameObject;
        blackFadeOut.transform.SetParent(getCanvas, false);
        Invoke("DungeonSceneLoad", 3.0f);
    }

    public void DungeonSceneLoad()
    {
        SceneManager.LoadScene(selectDungeon);
    }

    /// <summary>
    /// Every change first removes the current popup and hides the base panel, so at most one popup
    /// exists at a time.
    /// </summary>
    public void ChangeUI(UiState changeState)
    {
        if (popupUi != null)
        {
            Destroy(popupUi);
        }
        if (baseUi != null)
        {
            baseUi.SetActive(false);
        }
        
        nowUiState = changeState;
        switch (nowUiState)
        {
            case UiState.Intro:
                popupUi = Instantiate(Resources.Load("UI/Intro")) as GameObject;
                break;
            case UiState.Title:
                PropertyManager.instance.titleShow = true;
                popupUi = Instantiate(Resources.Load("UI/Title")) as GameObject;
                break;
            case UiState.Base:
                // topUi and baseUi are created only once and then kept; later visits just
                // reactivate baseUi.
                if (topUi == null)
                {
                    topUi = Instantiate(Resources.Load("UI/TopUi")) as GameObject;
                }
                if(baseUi == null)
                {
                    baseUi = Instantiate(Resources.Load("UI/Base")) as GameObject;
                }
                baseUi.SetActive(true);
                snowEffect.SetActive(true);
                break;
            case UiState.DungeonSelect:
                snowEffect.SetActive(false);
                // Levels cycle every 20, in blocks of five: remainders 1-5 give BlizzardCanyon,
                // 6-10 DungeonRed, 11-15 RockCanyon, and anything else, including 16-19 and
                // multiples of 20, gives DestructionRuins. For example, level 27 leaves 7, which
                // gives DungeonRed.
                int userDungeon = DataSaveLoad.LoadDungeonLevel();
                int tmpRemainder = userDungeon % 20;
                if (tmpRemainder > 0 && tmpRemainder <= 5)
                {
                    dungeonName = "BlizzardCanyon";
                }
                else if (tmpRemainder > 5 && tmpRemainder <= 10)
                {
                    dungeonName = "DungeonRed";
                }
                else if (tmpRemainder > 10 && tmpRemainder <= 15)
                {
                    dungeonName = "RockCanyon";
                }
                else
                {
                    dungeonName = "DestructionRuins";
                }
                popupUi = Instantiate(Resources.Load("UI/BlackFadeOut")) as GameObject;
                DataSaveLoad.SaveOverBackStage(false);
                // The fade overlay becomes the popup, and the scene named in dungeonName loads one
                // second later through Invoke.
                Invoke("NextSceneLoad", 1.0f);
                break;
            case UiState.Mimic:              
                popupUi = Instantiate(Resources.Load("UI/MimicDungeonSelect")) as GameObject;
                snowEffect.SetActive(false);
                break;
            case UiState.Fishing:
                // Fishing and Ore spawn no popup; they go through the three-second fade in
                // DungeonLoad.
                DungeonLoad("Fishing");
                break;
            case UiState.Cooking:
                popupUi = Instantiate(Resources.Load("UI/Cooking")) as GameObject;
                snowEffect.SetActive(false);
                break;
            case UiState.Ore:
                DungeonLoad("MineSton");
                break;
            case UiState.Spell:
                popupUi = Instantiate(Resources.Load("UI/Spell")) as GameObject;
                snowEffect.SetActive(false);
                break;
            case UiState.Weapon:
                popupUi = Instantiate(Resources.Load("UI/ShopWeapon")) as GameObject;
                snowEffect.SetActive(false);
                break;
            case UiState.Jewelry:
                popupUi = Instantiate(Resources.Load("UI/ShopJewelry")) as GameObject;
                snowEffect.SetActive(false);
                break;
            case UiState.Armor:
                popupUi = Instantiate(Resources.Load("UI/ShopArmor")) as GameObject;
                snowEffect.SetActive(false);
                break;
            case UiState.Camp:
                popupUi = Instantiate(Resources.Load("UI/Camp")) as GameObject;
                snowEffect.SetActive(false);
                break;
            case UiState.GameHelp:
                popupUi = Instantiate(Resources.Load("UI/GameHelp")) as GameObject;
                snowEffect.SetActive(false);
                break;
            case UiState.Donate:
                popupUi = Instantiate(Resources.Load("UI/Donation")) as GameObject;
                snowEffect.SetActive(false);
                break;
            case UiState.UsersInfo:
                popupUi = Instantiate(Resources.Load("UI/UserList")) as GameObject;
                snowEffect.SetActive(false);
                break;
            case UiState.Option:
                popupUi = Instantiate(Resources.Load("UI/Option")) as GameObject;
                snowEffect.SetActive(false);
                break;
        }
        // Each new or reused panel is parented to the canvas with worldPositionStays set to false,
        // so it follows the canvas layout; unused assets are released afterwards.
        PopupObjectReset();
        Resources.UnloadUnusedAssets();
    }

    void PopupObjectReset()
    {
        if (popupUi != null)
        {
            popupUi.transform.SetParent(getCanvas, false);
        }
        if (topUi != null)
        {
            topUi.transform.SetParent(getCanvas, false);
        }
        if (baseUi != null)
        {
            baseUi.transform.SetParent(getCanvas, false);
        }
    }

    public void BGMOnOff(bool bgmOnOff)
    {
        BGM.SetActive(bgmOnOff);
    }


    void BlackFadeOut()
    {
        GameObject blackFadeOut = Instantiate(Resources.Load("UI/BlackFadeOut")) as GameObject;
        blackFadeOut.transform.SetParent(transform.parent, false);
    }
    void NextSceneLoad()
    {
        SceneManager.LoadScene(dungeonName);
    }

    /// <summary>
    /// None of the spending methods check the balance, so callers must compare first, as
    /// JewelryItemList does for gems. getTopUI must be set through GetTopUI or the inspector before
    /// any of these methods runs.
    /// </summary>
    public void ItemBuy(int cost)
    {
        PropertyManager.instance.coin -= cost;
        DataSaveLoad.SaveCoinNumber(PropertyManager.instance.coin);
        getTopUI.CoinTextUpdate();
        // Only the weapon, armor and jewelry screens get a list refresh; in every other state only
        // the coin label changes.
        switch (nowUiState)
        {
            case UiState.Weapon:
                UISceneWeapon.WeaponInfoUpdate();
                break;
            case UiState.Armor:
                UISceneArmor.ArmoryInfoUpdate();
                break;
            case UiState.Jewelry:
                UISceneJewelry.JewelryInfoUpdate();
                break;
        }
    }

    public void CampBuy(int cost)
    {
        PropertyManager.instance.coin -= cost;
        DataSaveLoad.SaveCoinNumber(PropertyManager.instance.coin);
        getTopUI.CoinTextUpdate();
    }

    public void JewelryBuy(int cost)
    {
        PropertyManager.instance.gem -= cost;
        DataSaveLoad.SaveGemNumber(PropertyManager.instance.gem);
        getTopUI.GemUpdate();
    }

    public void ArmorBuy(int cost)
    {
        PropertyManager.instance.ston -= cost;
        DataSaveLoad.SaveStonNumber(PropertyManager.instance.ston);
        getTopUI.StonUpdate();
    }

    public void CookMake(int cost)
    {
        PropertyManager.instance.food -= cost;
        DataSaveLoad.SaveFoodNumber(PropertyManager.instance.food);
        getTopUI.FoodUpdate();
    }

    /// <summary>
    /// Sets the top bar whose counters the currency methods refresh.
    /// </summary>
    public void GetTopUI(UISceneTop getUI)
    {
        getTopUI = getUI;
    }
}

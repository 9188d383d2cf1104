/*
 * Keeps the player's currencies, camp level, level and experience on one object that survives
 * scene loads and that UI code reads through the static instance. Awake publishes the object;
 * Start fills every field from DataSaveLoad, and GetPropertyInfoAll can be called again to reload
 * them.
 */
using UnityEngine;

public class PropertyManager : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so it is null until an instance has woken, and each later instance's Awake
    /// overwrites it.
    /// </summary>
    static PropertyManager returnPropertyManager;
    public static PropertyManager instance
    {
        get
        {
            return returnPropertyManager;
        }
    }

    //플레이어 재화 정보
    public int camplevel;
    public int coin;
    public int goldKey;
    public int pickaxe;
    public int gem;
    public int ston;
    public int food;

    //플레이어 레벨, 경험치
    public int userLevel;
    public float userExp;

    //타이틀 인트로 출력 여부
    public bool titleShow;

    void Awake()
    {
        returnPropertyManager = this;
        DontDestroyOnLoad(transform.gameObject);
    }

    void Start()
    {
        // Loaded in Start, so Awake users see zeros.
        GetPropertyInfoAll();
    }

    public void GetPropertyInfoAll()
    {
        camplevel = DataSaveLoad.LoadCamapLevel();
        coin = DataSaveLoad.LoadCoinNumber();
        goldKey = DataSaveLoad.LoadGoldKeyNumber();
        pickaxe = DataSaveLoad.LoadPickaxeNumber();
        gem = DataSaveLoad.LoadGemNumber();
        ston = DataSaveLoad.LoadStonNumber();
        food = DataSaveLoad.LoadFoodNumber();

        userLevel = DataSaveLoad.LoadUserLevel();
        userExp = DataSaveLoad.LoadUserExp();
    }
}

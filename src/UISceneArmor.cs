/*
 * Shows one armor category at a time inside getParent by spawning its prefab from Resources,
 * starting with helmets, and returns to the base screen through OutGameManager. Armor list entries
 * can subscribe to the static ArmorUpdate event, which ArmoryInfoUpdate raises only when it has
 * subscribers.
 */
using UnityEngine;

public class UISceneArmor : MonoBehaviour {

    public enum ArmorState { Helmet, Breastplate, Boots };

    public delegate void ArmorListUpdate();
    public static event ArmorListUpdate ArmorUpdate;

    public ArmorState uiState;

    public Transform getParent;

    private GameObject popupUi;

    /// <summary>
    /// Set in Awake to the most recently woken instance; null before any instance has woken.
    /// </summary>
    static UISceneArmor returnUISceneArmor;

    public static UISceneArmor ReturnUISceneArmor()
    {
        return returnUISceneArmor;
    }

    public static void ArmoryInfoUpdate()
    {
        if (ArmorUpdate != null)
        {
            ArmorUpdate();
        }
    }

    void Awake()
    {
        returnUISceneArmor = GetComponent<UISceneArmor>();
    }

    void Start ()
    {
        ChangeUi(ArmorState.Helmet);
    }

    public void BackButtonClick()
    {
        OutGameManager.instance.ChangeUI(UiState.Base);
    }

    /// <summary>
    /// Whatever their names say, these three handlers select helmets, breastplates and boots.
    /// </summary>
    public void SmallWeaponShow()
    {
        ChangeUi(ArmorState.Helmet);
    }

    public void MiddleWeaponShow()
    {
        ChangeUi(ArmorState.Breastplate);
    }

    public void LargeWeaponShow()
    {
        ChangeUi(ArmorState.Boots);
    }

    /// <summary>
    /// The previous category's object is destroyed before the next one is spawned, so only one list
    /// exists at a time.
    /// </summary>
    void ChangeUi(ArmorState changeState)
    {
        if (popupUi != null)
        {
            Destroy(popupUi);
        }

        uiState = changeState;
        switch (uiState)
        {
            case ArmorState.Helmet:
                popupUi = Instantiate(Resources.Load("UI/Arom Helmet")) as GameObject;
                break;
            case ArmorState.Breastplate:
                popupUi = Instantiate(Resources.Load("UI/Arom Breastplate")) as GameObject;
                break;
            case ArmorState.Boots:
                popupUi = Instantiate(Resources.Load("UI/Arom Boots")) as GameObject;
                break;

        }
        PopupObjectReset();
    }

    void PopupObjectReset()
    {
        popupUi.transform.SetParent(getParent, false);
    }


}

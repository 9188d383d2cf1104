/*
 * Runs the weapon shop screen with three tabs (small, middle and large), each a prefab loaded from
 * Resources and parented under getParent. Start opens the tab for the saved weapon scale; if the
 * saved value matches none of the three, no tab is created. ChangeUi destroys the open popup
 * before creating the next. WeaponInfoUpdate raises the static WeaponUpdate event, which each
 * enabled WeaponItemList handles by refreshing its lock, buy and selection display.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISceneWeapon : MonoBehaviour {

    public enum ArmoryState
    {
        Small,
        Middle,
        Large
    }

    public ArmoryState uiState;

    static UISceneWeapon returnUISceneWeapon;
    public delegate void WeaponListUpdate();
    public static event WeaponListUpdate WeaponUpdate;

    public Transform getParent;
    GameObject popupUi;
    

    public static UISceneWeapon ReturnUISceneWeapon()
    {
        return returnUISceneWeapon;
    }

    public static void WeaponInfoUpdate()
    {
        if(WeaponUpdate != null)
        {
            WeaponUpdate();
        }

    }

    void Awake()
    {
        returnUISceneWeapon = transform.GetComponent<UISceneWeapon>();      
    }

    void Start()
    {
        // LoadWeaponScale is called again for each comparison, up to three times.
        if (DataSaveLoad.LoadWeaponScale() == WeaponScale.SMALL)
        {
            ChangeUi(ArmoryState.Small);
        }
        else if (DataSaveLoad.LoadWeaponScale() == WeaponScale.MIDDLE)
        {
            ChangeUi(ArmoryState.Middle);
        }
        else if (DataSaveLoad.LoadWeaponScale() == WeaponScale.LARGE)
        {
            ChangeUi(ArmoryState.Large);
        }
    }

    public void BackButtonClick()
    {
        OutGameManager.instance.ChangeUI(UiState.Base);
    }

    public void SmallWeaponShow()
    {
        ChangeUi(ArmoryState.Small);
    }

    public void MiddleWeaponShow()
    {
        ChangeUi(ArmoryState.Middle);
    }

    public void LargeWeaponShow()
    {
        ChangeUi(ArmoryState.Large);
    }

    void ChangeUi(ArmoryState changeState)
    {
        if(popupUi != null)
            Destroy(popupUi);

        uiState = changeState;

        switch (uiState)
        {
            case ArmoryState.Small:
                popupUi = Instantiate(Resources.Load("UI/Small Weapon")) as GameObject;
                break;

            case ArmoryState.Middle:
                popupUi = Instantiate(Resources.Load("UI/Middle Weapon")) as GameObject;
                break;

            case ArmoryState.Large:
                popupUi = Instantiate(Resources.Load("UI/Large Weapon")) as GameObject;
                break;
        }
        PopupObjectReset();
    }

    void PopupObjectReset()
    {
        // false keeps the prefab's local layout under the new parent.
        popupUi.transform.SetParent(getParent, false);
    }
}

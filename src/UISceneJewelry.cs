/*
 * Runs the jewelry screen, which shows one of three tabs (ring, necklace or earring). Each tab is
 * a prefab loaded from Resources and parented under getParent. Start opens the ring tab. Each tab
 * button calls ChangeUi, which destroys the previous popup before creating the next, so only one
 * exists. JewelryInfoUpdate raises a static event, only when it has subscribers, so item lists can
 * refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISceneJewelry : MonoBehaviour {

    public enum ArmoryState
    {
        Ring,
        Necklace,
        Earring
    }

    public ArmoryState uiState;

    static UISceneJewelry returnUISceneJewelry;
    public delegate void JewelryListUpdate();
    public static event JewelryListUpdate JewelryUpdate;

    public Transform getParent;
    GameObject popupUi;


    public static UISceneJewelry ReturnUISceneArmory()
    {
        return returnUISceneJewelry;
    }

    public static void JewelryInfoUpdate()
    {
        if(JewelryUpdate != null)
        {
            JewelryUpdate();
        }

    }

    void Awake()
    {
        returnUISceneJewelry = transform.GetComponent<UISceneJewelry>();      
    }

    void Start()
    {
        ChangeUi(ArmoryState.Ring);
    }

    public void BackButtonClick()
    {
        OutGameManager.instance.ChangeUI(UiState.Base);
    }

    public void RingShow()
    {
        ChangeUi(ArmoryState.Ring);
    }

    public void NecklaceShow()
    {
        ChangeUi(ArmoryState.Necklace);
    }

    public void EarringShow()
    {
        ChangeUi(ArmoryState.Earring);
    }

    void ChangeUi(ArmoryState changeState)
    {
        if(popupUi != null)
            Destroy(popupUi);

        uiState = changeState;

        switch (uiState)
        {
            case ArmoryState.Ring:
                popupUi = Instantiate(Resources.Load("UI/Jewelry Ring")) as GameObject;
                break;

            case ArmoryState.Necklace:
                popupUi = Instantiate(Resources.Load("UI/Jewelry Necklace")) as GameObject;
                break;

            case ArmoryState.Earring:
                popupUi = Instantiate(Resources.Load("UI/Jewelry Earring")) as GameObject;
                break;
        }
        PopupObjectReset();
    }

    void PopupObjectReset()
    {
        // Passing false keeps the prefab's local position and scale under the new parent instead
        // of its world placement.
        popupUi.transform.SetParent(getParent, false);
    }
}

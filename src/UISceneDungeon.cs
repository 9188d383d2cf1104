/*
 * Drives the dungeon selection screen. On a Difficulty-type screen it collects the button images,
 * finds the highest difficulty the saved clear count reaches and opens that difficulty's popup.
 * Each difficulty click swaps in a newly loaded popup and greys every button except the chosen
 * one. A static event lets other code ask listening lists to refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISceneDungeon : MonoBehaviour {

    public DungeonListType thisUIType;

    public enum DungeonListType
    {
        Difficulty,
        Other
    }


    static UISceneDungeon returnUISceneDungeon;
    public delegate void DungeonListUpdate();
    public static event DungeonListUpdate DungeonUpdate;

    public Transform getParent;
    GameObject popupUi;
    public Transform difficultysParent;
    Image[] difficultys;

    int reachedDifficulty;

    public static UISceneDungeon ReturnUISceneDungeon()
    {
        return returnUISceneDungeon;
    }

    public static void CampListUpdate()
    {
        if(DungeonUpdate != null)
        {
            DungeonUpdate();
        }
    }

    void Awake()
    {
        returnUISceneDungeon = transform.GetComponent<UISceneDungeon>();

        if(thisUIType == DungeonListType.Difficulty)
        {
            // Child order under difficultysParent decides which image stands for which difficulty.
            difficultys = new Image[difficultysParent.childCount];
            for (int i = 0; i < difficultysParent.childCount; i++)
            {
                difficultys[i] = difficultysParent.GetChild(i).GetComponent<Image>();
            }
        }

        if(thisUIType == DungeonListType.Difficulty)
        {
            // A new difficulty opens for every 20 cleared dungeons: 45 clears gives 45 / 20 = 2,
            // plus 1, so difficulty 3.
            reachedDifficulty = (DataSaveLoad.LoadClearDungeonNumber() / 20) + 1;

            DifficultyButtonClick(reachedDifficulty);
        }
    }

    public void DifficultyButtonClick(int difficulty)
    {
        if(popupUi != null)
            Destroy(popupUi);

        // Prefabs are loaded by number from the DungeonDifficulty resources folder. The previous
        // popup is destroyed first, so only one stays open.
        popupUi = Instantiate(Resources.Load("DungeonDifficulty/" + difficulty)) as GameObject;
        PopupObjectReset();

        for (int i = 0; i < difficultysParent.childCount; i++)
        {
            // The argument counts from 1 and the children from 0, so difficulty 3 turns child 2
            // white.
            if(i != difficulty -1)
            {
                SetBaseColor(i);
            }
            else
            {
                SetSelectColor(i);
            }
        }
    }

    void PopupObjectReset()
    {
        popupUi.transform.SetParent(getParent, false);
    }
   
    public void BackButtonClick()
    {
        OutGameManager.instance.ChangeUI(UiState.Base);
    }

    void SetBaseColor(int number)
    {
        difficultys[number].color = Color.gray;
    }

    void SetSelectColor(int number)
    {
        difficultys[number].color = Color.white;
    }
}

/*
 * Gives camp list entries a static CampUpdate event, which CampListUpdate raises when it has
 * subscribers, and returns to the base screen when Back is pressed.
 */
using UnityEngine;

public class UISceneCamp : MonoBehaviour {

    public delegate void ListUpdate();
    public static event ListUpdate CampUpdate;

    static UISceneCamp returnUISceneCamp;

    public static UISceneCamp ReturnUISceneCamp()
    {
        return returnUISceneCamp;
    }

    public static void CampListUpdate()
    {
        if(CampUpdate != null)
        {
            CampUpdate();
        }
    }


    /// <summary>
    /// The most recently woken instance is the one returned.
    /// </summary>
    void Awake()
    {
        returnUISceneCamp = GetComponent<UISceneCamp>();
    }

    public void BackButtonClick()
    {
        OutGameManager.instance.ChangeUI(UiState.Base);
    }
    
}

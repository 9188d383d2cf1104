/*
 * Backs the spell screen with a back button to Base and a static SpellUpdate event.
 * SpellListUpdate raises the event only when a handler is subscribed, and Awake publishes the
 * component through a static accessor.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISceneSpell : MonoBehaviour {
    
    static UISceneSpell returnUISceneSpell;
    public delegate void ListUpdate();
    public static event ListUpdate SpellUpdate;

    public static UISceneSpell ReturnUISceneArmor()
    {
        return returnUISceneSpell;
    }

    public static void SpellListUpdate()
    {
        if(SpellUpdate != null)
        {
            SpellUpdate();
        }

    }

    void Awake()
    {
        returnUISceneSpell = transform.GetComponent<UISceneSpell>();      
    }

    public void BackButtonClick()
    {
        OutGameManager.instance.ChangeUI(UiState.Base);
    }
}

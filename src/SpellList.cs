/*
 * Controls one entry in the spell list. It takes its number from the GameObject name, works out
 * which player level unlocks it, and tints itself by whether it is the saved spell. Clicking an
 * unlocked entry saves its number, mana cost and cooldown, then calls
 * UISceneSpell.SpellListUpdate. While enabled, the entry rechecks its lock and tint whenever
 * UISceneSpell.SpellUpdate fires.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpellList : MonoBehaviour
{
    public GameObject lockIcon;
    public Lock lockState;

    public int unLockLevel;
    public float spellCoolDown;
    public float costMp;

    private int itemNumber;

    private Text unlockText;
    private Text coolTimeInfo;
    private Text manaCostInfo;


    private Image itemSelect;

    private Image[] specialAbilityIcon;

    /// <summary>
    /// SetUnLockLevel needs unlockText from the lookups, and it sets itemNumber before the checks
    /// use it.
    /// </summary>
    private void Awake()
    {
        GetObjectSelectAndLock();//자물쇠와 선택오브젝트 받아오는함수.
        GetItemInTheTextAndImage();//아이템의 텍트스와 이미지 받아오는 함수.
        SetUnLockLevel();
        UnlockCheck();
        ThisSelectItemCheck();
    }

    private void OnEnable()
    {
        UISceneSpell.SpellUpdate += ListInfoUpdate;
    }

    private void OnDisable()
    {
        UISceneSpell.SpellUpdate -= ListInfoUpdate;
    }

    void Start()
    {
        Button button = GetComponent<Button>();
        button.onClick.AddListener(() =>
        {
            OnClick();
        });
    }

    void OnClick()
    {
        if(lockState == Lock.LOCK)
        {
            return;
        }
        ThisItemSelect();
    }

    void ThisItemSelect()
    {
        DataSaveLoad.SaveSelectSpell(itemNumber);
        DataSaveLoad.SaveSpellCostMp(costMp);
        DataSaveLoad.SaveSpellCoolDownTime(spellCoolDown);
        UISceneSpell.SpellListUpdate();
    }

    public void UnlockCheck()
    {
        
        // Compared against the player level in PropertyManager; once unlocked, the entry is never
        // locked again here.
        if (unLockLevel <= PropertyManager.instance.userLevel)
        {
            lockState = Lock.UNLOCK;
        }
        if (lockState == Lock.UNLOCK)
        {
            lockIcon.SetActive(false);
        }
    }

    void GetObjectSelectAndLock()
    {
        lockIcon = transform.FindChild("LockImage").gameObject;
    }

    void GetItemInTheTextAndImage()
    {
        unlockText = transform.FindChild("LockImage/UnLockText").GetComponent<Text>();
        itemSelect = this.transform.GetComponent<Image>();
    }

    void ThisSelectItemCheck()
    {
        if(DataSaveLoad.LoadSelectSpell() == itemNumber)
        {
            SetSelectColor();
        }
        else
        {
            SetBaseColor();
        }
    }
    
    /// <summary>
    /// The name must be a word, a space and a number. Every five spells share a level, in steps of
    /// ten: spells 1-5 need level 0, spells 6-10 need 10, and spell 11 needs 20.
    /// </summary>
    void SetUnLockLevel()
    {
        string[] nameParts = this.transform.name.Split(' ');
        itemNumber = int.Parse(nameParts[1]);
        unLockLevel = ((itemNumber - 1) / 5) * 10;
        unlockText.text = "LV  " + unLockLevel;
    }

    void SetBaseColor()
    {
        itemSelect.color = Color.gray;
    }

    void SetSelectColor()
    {
        itemSelect.color = Color.white;
    }

    void ListInfoUpdate()
    {  
        UnlockCheck();
        ThisSelectItemCheck();
    }
}

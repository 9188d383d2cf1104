/*
 * Drives one entry in a jewelry shop list. It reads the item number from the GameObject name,
 * computes price, stat and upgrade cost from that number, and uses ES2 to save whether the item is
 * bought and its upgrade level, under keys made from the type and the number. Awake first looks up
 * the child UI, then computes the values, then applies the saved purchase, lock and selection
 * state, in that order. Buying or selecting saves the item through DataSaveLoad as the equipped
 * piece of its type, together with its current stat, and gem spending goes through OutGameManager.
 * While enabled, the entry reruns its lock, price-label and selection checks whenever
 * UISceneJewelry.JewelryUpdate fires.
 */
using UnityEngine;
using UnityEngine.UI;

public class JewelryItemList : MonoBehaviour {

    public enum JewelryType { Ring, Necklace, Earring };

    public JewelryType  thisJewelryType;

    public GameObject selectIcon;
    public GameObject lockIcon;
    public GameObject buyButton;
    public GameObject upgradeButton;

    /// <summary>
    /// Only UnlockCheck changes this, and only ever to UNLOCK; nothing here sets it back to LOCK.
    /// </summary>
    public Lock lockState;

    public int unLockLevel;
    public int purchaseCost;

    public int upgradePower;
    public int upgradeCost;
    public int upgradeLevel;

   
    /// <summary>
    /// Loaded from the ES2 key made of the type name plus the item number. True means owned, which
    /// swaps the buy button for the upgrade button and lets clicks select the item.
    /// </summary>
    public bool thisItemBuy;

    private int itemNumber;
    /// <summary>
    /// Current stat of the item, read as power, defence or health depending on the type.
    /// ThisWeaponSelect saves this value as the equipped stat.
    /// </summary>
    private int JewelryNumber;

    private Text junkName;
    private Text powerText;
    private Text costText;
    private Text upgradeText;

    private Text unlockText;

    private Image junkImage;
    private Image itemSelect;

    private Image[] specialAbilityIcon;

    /// <summary>
    /// False only during the first Awake pass, so SetSelectColor repositions the list once.
    /// ListInfoUpdate sets it to true for every later refresh.
    /// </summary>
    private bool firstPopup;

    /// <summary>
    /// The child lookups must run first because ListInTheItemSetting writes into those Text and
    /// Image fields. ListInTheItemSetting also sets itemNumber, which UnlockCheck and
    /// ThisSelectItemCheck use to build their save keys.
    /// </summary>
    private void Awake()
    {
        GetObjectSelectAndLock();//자물쇠와 선택오브젝트 받아오는함수.
        GetItemInTheTextAndImage();//아이템의 텍트스와 이미지 받아오는 함수.
        ListInTheItemSetting();
        ThisBaseItemListCheck();
        UnlockCheck();
        CostTextHideShow(thisItemBuy);
        ThisSelectItemCheck();
    }

    private void OnEnable()
    {
        // Removed again in OnDisable, so an inactive entry is not called by the static event.
        UISceneJewelry.JewelryUpdate += ListInfoUpdate;
    }

    private void OnDisable()
    {
        UISceneJewelry.JewelryUpdate -= ListInfoUpdate;
    }


    void Start ()
    {
        Button button = GetComponent<Button>();
        // Clicking the entry itself only selects an item that is already owned; buying goes
        // through BuyButtonClick.
        button.onClick.AddListener(() =>
        {
            ItemSelect();
        });
    }

    void ItemSelect()
    {
        if(thisItemBuy)
        {
            ThisWeaponSelect();
        }
    }

    public void BuyButtonClick()
    {
        // A locked entry can be neither bought nor selected from this button.
        if(lockState == Lock.LOCK)
        {
            return;
        }
        if(thisItemBuy)
        {
            ThisWeaponSelect();
        }
        else if(!thisItemBuy)
        {
            ThisItemBuy();
        }
    }

    /// <summary>
    /// Saves this item as the selected piece of its type and stores JewelryNumber as the equipped
    /// stat, so JewelryNumber must be up to date before this runs. Afterwards it notifies
    /// UISceneJewelry.
    /// </summary>
    void ThisWeaponSelect()
    {
        switch (thisJewelryType)
        {
            case JewelryType.Ring:
                DataSaveLoad.RingSelect(itemNumber);
                DataSaveLoad.SaveRingPower(JewelryNumber);
                break;
            case JewelryType.Necklace:
                DataSaveLoad.NecklaceSelect(itemNumber);
                DataSaveLoad.SaveNecklacePower(JewelryNumber);
                break;
            case JewelryType.Earring:
                DataSaveLoad.EarringSelect(itemNumber);
                DataSaveLoad.SaveEarringPower(JewelryNumber);
                break;
        }  
       

        UISceneJewelry.JewelryInfoUpdate();
    }

    void ThisItemBuy()
    {
          // The gem balance is checked only here; OutGameManager.JewelryBuy subtracts and saves
          // without checking it.
          if(purchaseCost <= PropertyManager.instance.gem)
        {
            thisItemBuy = true;
            OutGameManager.instance.JewelryBuy(purchaseCost);
            // The owned flag is saved before ThisWeaponSelect, so any UnlockCheck triggered by the
            // refresh already reads the item as bought.
            ES2.Save(thisItemBuy, thisJewelryType.ToString() + itemNumber.ToString());
            costText.gameObject.SetActive(false);
            ThisWeaponSelect();
        }
        else
        {
            print("This money is not enough");
        }
    }

    /// <summary>
    /// If no purchase key is saved, the buttons keep their scene state. The item unlocks when the
    /// camp level reaches unLockLevel or when it is owned; for example, item 7 needs camp level 2.
    /// The lock icon is only ever hidden here, never shown again.
    /// </summary>
    public void UnlockCheck()
    {
      
        if (ES2.Exists(thisJewelryType.ToString() + itemNumber.ToString()))
        {
            thisItemBuy = ES2.Load<bool>(thisJewelryType.ToString() + itemNumber.ToString());
            if(thisItemBuy)
            {
                buyButton.SetActive(false);
                upgradeButton.SetActive(true);
            }
            else
            {
                buyButton.SetActive(true);
                upgradeButton.SetActive(false);
            }
        }
        if (unLockLevel <= DataSaveLoad.LoadCamapLevel() || thisItemBuy)
        {
            lockState = Lock.UNLOCK;
        }
        if (lockState == Lock.UNLOCK)
        {
            lockIcon.SetActive(false);
        }
    }

    /// <summary>
    /// Only owned items can be upgraded. The stat is raised before ThisWeaponSelect so that the
    /// saved stat includes the new level.
    /// </summary>
    public void UpGrade()
    {
        if(!thisItemBuy)
        {
            return;
        }
        if(upgradeCost <= PropertyManager.instance.gem)
        {
            OutGameManager.instance.JewelryBuy(upgradeCost);
            upgradeLevel += 1;
            UpgradePowerUpdate();
            // The item in use saves its new power.
            if (ES2.Exists("Select" + thisJewelryType + "Number") && ES2.Load<int>("Select" + thisJewelryType + "Number") == itemNumber)
                ThisWeaponSelect();

            // Recomputes the cost for the new level with the same formula as ListInTheItemSetting.
            // For item 7 the price is 560, so the base is 560/30 = 18; at level 2 that becomes 36,
            // and then 36 + 36*2 = 108.
            if(purchaseCost != 0)
            {
                upgradeCost = purchaseCost / 30;
            }
            else
            {
                upgradeCost = 10;
            }

            if (upgradeLevel != 0)
            {
                upgradeCost *= upgradeLevel;
            }
            upgradeCost += upgradeCost * upgradeLevel;
            upgradeText.text = upgradeCost.ToString();
            // Only the level is saved; cost and stat are rebuilt from it on the next load.
            ES2.Save(upgradeLevel, thisJewelryType.ToString() + itemNumber.ToString() + "UpgradeLevel");
        }
       
    }

    /// <summary>
    /// These child objects must exist in the prefab; if one is missing, the .gameObject or
    /// GetComponent call that follows throws.
    /// </summary>
    void GetObjectSelectAndLock()
    {
        selectIcon = transform.FindChild("SelectIcon").gameObject;
        lockIcon = transform.FindChild("LockImage").gameObject;
    }

    void GetItemInTheTextAndImage()
    {
        unlockText = transform.FindChild("LockImage/UnLockText").GetComponent<Text>();
        junkName = transform.FindChild("WeaponName").GetComponent<Text>();
        powerText = transform.FindChild("PowerInfo").GetComponent<Text>();
        costText = transform.FindChild("BuyCost").GetComponent<Text>();
        upgradeText = transform.FindChild("UpGradeCost").GetComponent<Text>();
        junkImage = transform.FindChild("JunkImage").GetComponent<Image>();
        itemSelect = this.transform.GetComponent<Image>();
    }

    /// <summary>
    /// Expects the name to be a word, a space, then a number, for example "Item 7"; other names
    /// make the index or int.Parse throw. Every five items share an unlock level: items 1-5 give 1,
    /// and items 6-10 give 2.
    /// </summary>
    void ListInTheItemSetting()
    {
        string[] jewelryName;
        jewelryName = this.transform.name.Split(' ');
        itemNumber = int.Parse(jewelryName[1]);
        unLockLevel = ((itemNumber - 1) / 5) + 1;
        unlockText.text = "Camp  " + unLockLevel;

        jewelryName = this.transform.parent.parent.name.Split(' ');
        junkName.text = thisJewelryType.ToString() + " " + itemNumber.ToString();
        junkImage.sprite = Resources.Load<Sprite>("JewelryIcon/" + thisJewelryType.ToString() + "/" + itemNumber.ToString());
        // The base stat is the item number times the unlock level, and the price is 40 per stat
        // point; item 7 gives 7*2 = 14 and a price of 560. Earrings multiply the stat by ten only
        // after the price is set, so their price does not change.
        JewelryNumber = itemNumber * unLockLevel;      
        purchaseCost = JewelryNumber * 40;

        if(thisJewelryType == JewelryType.Earring)
        {
            JewelryNumber *= 10;
        }

        costText.text = purchaseCost.ToString();

        // If no level is saved, upgradeLevel keeps its inspector value.
        if(ES2.Exists(thisJewelryType.ToString() + itemNumber.ToString() + "UpgradeLevel"))
        {
            upgradeLevel = ES2.Load<int>(thisJewelryType.ToString() + itemNumber.ToString() + "UpgradeLevel");
        }

        // A zero price, as for item 0, falls back to a base upgrade cost of 10.
        if(purchaseCost != 0)
        {
            upgradeCost = purchaseCost / 30;
        }
        else
        {
            upgradeCost = 10;
        }
        if (upgradeLevel != 0)
        {
            upgradeCost *= upgradeLevel;
        }
        // Each upgrade adds a tenth of the base stat, with a minimum of 1; ring 7 (stat 14) gains
        // 1 per level, while earring 7 (stat 140) gains 14.
        upgradePower = JewelryNumber / 10;
        if(upgradePower < 1)
        {
            upgradePower = 1;
        }
        upgradeCost += upgradeCost * upgradeLevel;
        upgradeText.text = upgradeCost.ToString();
        // Must run only once per load, because it adds the increments for every stored level onto
        // JewelryNumber.
        LoadUpgradePower();
    }

    void ThisBaseItemListCheck()
    {
    }

    void LoadUpgradePower()
    {
        JewelryNumber += upgradePower * upgradeLevel;
        switch (thisJewelryType)
        {
            case JewelryType.Ring:
                powerText.text = "Power " + JewelryNumber + "\n";
                powerText.text += "Upgrade " + upgradeLevel;
                break;
            case JewelryType.Necklace:
                powerText.text = "Defence " + JewelryNumber + "\n";
                powerText.text += "Upgrade " + upgradeLevel;
                break;
            case JewelryType.Earring:
                powerText.text = "Health " + JewelryNumber + "\n";
                powerText.text += "Upgrade " + upgradeLevel;
                break;

        }
    }
    /// <summary>
    /// Adds the increment for one level. UpGrade has already raised upgradeLevel, so the label
    /// shows the new level.
    /// </summary>
    void UpgradePowerUpdate()
    {
        JewelryNumber += upgradePower;       
        switch (thisJewelryType)
        {
            case JewelryType.Ring:
                powerText.text = "Power " + JewelryNumber + "\n";
                powerText.text += "Upgrade " + upgradeLevel;
                break;
            case JewelryType.Necklace:
                powerText.text = "Defence " + JewelryNumber + "\n";
                powerText.text += "Upgrade " + upgradeLevel;
                break;
            case JewelryType.Earring:
                powerText.text = "Health " + JewelryNumber + "\n";
                powerText.text += "Upgrade " + upgradeLevel;
                break;
        }
    }

    /// <summary>
    /// The price label is shown only while the item is not owned.
    /// </summary>
    void CostTextHideShow(bool hideShow)
    {
        if (hideShow)
        {
            costText.gameObject.SetActive(false);
        }
        else if (!hideShow)
        {
            costText.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// If no selection is saved for this type, the tint is left as it is.
    /// </summary>
    void ThisSelectItemCheck()
    {
        switch (thisJewelryType)
        {
            case JewelryType.Ring:
                if(ES2.Exists("SelectRingNumber"))
                {
                    if(ES2.Load<int>("SelectRingNumber") == itemNumber)
                    {
                        SetSelectColor();
                    }
                    else
                    {
                        SetBaseColor();
                    }
                }
                break;
            case JewelryType.Necklace:
                if (ES2.Exists("SelectNecklaceNumber"))
                {
                    if (ES2.Load<int>("SelectNecklaceNumber") == itemNumber)
                    {
                        SetSelectColor();
                    }
                    else
                    {
                        SetBaseColor();
                    }
                }
                break;
            case JewelryType.Earring:
                if (ES2.Exists("SelectEarringNumber"))
                {
                    if (ES2.Load<int>("SelectEarringNumber") == itemNumber)
                    {
                        SetSelectColor();
                    }
                    else
                    {
                        SetBaseColor();
                    }
                }
                break;
        }
    }

    void SetBaseColor()
    {
        itemSelect.color = Color.gray;
    }

    /// <summary>
    /// On the first pass only, offsets the parent container by item index; posX drops by 326 per
    /// item, so item 3 gives 4270 - 652 = 3618.
    /// </summary>
    void SetSelectColor()
    {
        itemSelect.color = Color.white;
        if(!firstPopup)
        {
            float posX = 4270 - (326 * (itemNumber - 1));
            this.transform.parent.localPosition = new Vector3(posX, 300, 0);
        }
       
    }

    /// <summary>
    /// Marks every later pass as a refresh so the list is not repositioned again, then reapplies
    /// the lock, the price label and the tint.
    /// </summary>
    void ListInfoUpdate()
    {
        firstPopup = true;
        UnlockCheck();
        CostTextHideShow(thisItemBuy);
        ThisSelectItemCheck();
    }
}

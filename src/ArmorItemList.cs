/*
 * Drives one armor entry in a shop list. On wake it reads its item number from the object's name
 * and derives the unlock camp level, defence, purchase cost and upgrade cost. It then restores its
 * bought, upgrade and selected state from ES2 saves keyed by armor type and item number. Buying or
 * selecting stores the piece's number and defence through DataSaveLoad and calls
 * UISceneArmor.ArmoryInfoUpdate. While enabled, each entry listens to UISceneArmor.ArmorUpdate and
 * refreshes its lock, cost text and highlight.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArmorItemList : MonoBehaviour {

    //set types of armor
    public enum ArmorType
    {
        Helmet,
        Breastplate,
        Boots
    }

    /// <summary>
    /// Slot this entry fills; it picks the defence multiplier, the save key prefix, the icon folder
    /// and which DataSaveLoad calls are made.
    /// </summary>
    public ArmorType thisArmorType;

    //child objects
    public GameObject selectIcon;
    public GameObject lockIcon;
    //Text 
    private Text junkName;
    private Text powerText;
    private Text costText;
    private Text upgradeText;
    private Text unlockText;

    public GameObject buyButton;
    //Image
    private Image junkImage;
    // armor has three variables for need of unlock(camp level, ston, armor level)
    public GameObject upgradeButton;
    public Lock lockState;           
    public int unLockLevel;          //unlock level(require camp level)
    public int purchaseCost;         //require ston
    public int upgradePower;         //when ugrade, add defence
    public int upgradeCost;          //ugrade cost
    public int upgradeLevel;         //upgrade level

    public bool thisItemBuy;
    private Image itemSelect;
    int itemNumber;
    /// <summary>
    /// Current defence of this piece; it starts from the base formula and grows with each upgrade,
    /// and is the value saved when the piece is selected.
    /// </summary>
    int ArmorNumber;

    //Armor Image
    private Image[] specialAbilityIcon;


    /// <summary>
    /// Order matters: ListInTheItemSetting sets itemNumber, which UnlockCheck needs for its save
    /// key. UnlockCheck loads thisItemBuy, which CostTextHideShow then reads.
    /// </summary>
    void Awake()
    {
        GetObjectSelectAndLock();
        GetItemInTheTextAndImage();
        ListInTheItemSetting();
        UnlockCheck();
        CostTextHideShow(thisItemBuy);
        ThisSelectItemCheck();
    }

    void OnEnable()
    {
        // Paired with the removal in OnDisable, so only active entries refresh on an armor update.
        UISceneArmor.ArmorUpdate += ListInfoUpdate;
    }
    void OnDisable()
    {
        UISceneArmor.ArmorUpdate -= ListInfoUpdate;
    }


    void Start()
    {
        Button button = this.GetComponent<Button>();
        // Clicking the entry itself only selects a piece already bought; buying goes through
        // BuyButtonClick.
        button.onClick.AddListener(() => { ItemSelect(); });
    }

    void ItemSelect()
    {
        if (thisItemBuy)
        {
            ThisWeaponSelect();
        }
    }


    public void BuyButtonClick()
    {
        // Locked entries ignore the button. A bought piece is selected again, and an unbought one
        // is offered for purchase.
        if(lockState == Lock.LOCK)
        {
            return;
        }

        if(thisItemBuy == true)
        {
            ThisWeaponSelect();
        }
        else if(thisItemBuy == false)
        {
            ThisItemBuy();
        }
    }

    void ThisWeaponSelect()
    {
        // Stores the chosen item number and its current defence for the matching slot, then
        // notifies the armor scene.
        if (thisArmorType == ArmorType.Helmet)
        {
            DataSaveLoad.HelmetSelect(itemNumber);
            DataSaveLoad.SaveHelmetPower(ArmorNumber);
        }
        else if (thisArmorType == ArmorType.Breastplate)
        {
            DataSaveLoad.BreastplateSelect(itemNumber);
            DataSaveLoad.SaveBreastplatePower(ArmorNumber);
        }
        else if (thisArmorType == ArmorType.Boots)
        {
            DataSaveLoad.BootsSelect(itemNumber);
            DataSaveLoad.SaveBootsPower(ArmorNumber);
        }
        UISceneArmor.ArmoryInfoUpdate();
    }

    void ThisItemBuy()
    {
        // Purchase needs ston at least equal to the cost. The bought flag is saved under type plus
        // number, for example "Helmet7", the key UnlockCheck reads.
        if (purchaseCost <= PropertyManager.instance.ston)
        {
            thisItemBuy = true;

            OutGameManager.instance.ArmorBuy(purchaseCost);

            ES2.Save(thisItemBuy, thisArmorType.ToString() + itemNumber.ToString());
            costText.gameObject.SetActive(false);

            // A new purchase is equipped at once.
            ThisWeaponSelect();
        }
        else
            print("This money is not enough");
    }

    public void UnlockCheck()
    {
        string saveName = thisArmorType.ToString() + itemNumber.ToString();

        // The buttons are switched only when a save exists; with no save they keep their current
        // state.
        if (ES2.Exists(saveName))
        {
            thisItemBuy = ES2.Load<bool>(saveName);
            if (thisItemBuy)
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

        // Reaching the camp level or owning the piece unlocks it. Nothing here sets LOCK again.
        if (unLockLevel <= DataSaveLoad.LoadCamapLevel())
        {
            lockState = Lock.UNLOCK;
        }

        if (thisItemBuy)
        {
            lockState = Lock.UNLOCK;
        }



        if (lockState == Lock.UNLOCK)
        {
            lockIcon.SetActive(false);
        }
    }

    /// <summary>
    /// upgrade item
    /// </summary>
    public void UpGrade()
    {
        // Only owned pieces can be upgraded, and the upgrade cost must not exceed the current
        // ston.
        if(thisItemBuy == false)
        {
            return;
        }

        if (upgradeCost <= PropertyManager.instance.ston)
        {
            OutGameManager.instance.ArmorBuy(upgradeCost);

            // Raises the level first, because the cost below is computed from the new level.
            upgradeLevel += 1;
            UpgradePowerUpdate();
            // The piece in use saves its new defence.
            if (ES2.Exists("Select" + thisArmorType + "Number") && ES2.Load<int>("Select" + thisArmorType + "Number") == itemNumber)
                ThisWeaponSelect();


            // Same formula as in ListInTheItemSetting: base = purchaseCost / 30, then cost = base
            // * L * (L + 1). With base 23, level 1 gives 23*1 = 23, plus 23*1, so 46.
            if (purchaseCost != 0)
                upgradeCost = purchaseCost / 30;
            else
            {
                upgradeCost = 10;
            }

            //update ugrade cost
            if (upgradeLevel != 0)
            {
                upgradeCost *= upgradeLevel;
            }
            upgradeCost += upgradeCost * upgradeLevel;
            upgradeText.text = upgradeCost.ToString();

            // The level is saved under type plus number plus "UpgradeLevel", and
            // ListInTheItemSetting reloads it.
            ES2.Save(upgradeLevel, thisArmorType.ToString() + itemNumber.ToString() + "UpgradeLevel");
        }

    }

    /// <summary>
    /// Get object select state and unlock state 
    /// </summary>
    void GetObjectSelectAndLock()
    {
        // Overwrites any assigned references with the children found by name.
        selectIcon = this.transform.FindChild("SelectIcon").gameObject;
        lockIcon = this.transform.FindChild("LockImage").gameObject;

    }

    /// <summary>
    /// Get text and image component
    /// </summary>
    void GetItemInTheTextAndImage()
    {
        unlockText = this.transform.FindChild("LockImage/UnLockText").GetComponent<Text>();
        junkName = this.transform.FindChild("WeaponName").GetComponent<Text>();
        powerText = this.transform.FindChild("PowerInfo").GetComponent<Text>();
        costText = this.transform.FindChild("BuyCost").GetComponent<Text>();
        upgradeText = this.transform.FindChild("UpGradeCost").GetComponent<Text>();
        junkImage = this.transform.FindChild("JunkImage").GetComponent<Image>();
        itemSelect = this.transform.GetComponent<Image>();
    }

    /// <summary>
    /// list text set, power
    /// </summary>
    void ListInTheItemSetting()
    {
        // The object name must be a word, a space, then an integer, for example "Helmet 7". Any
        // other form makes the split or parse throw.
        string[] splitName = transform.name.Split(' ');
        itemNumber = int.Parse(splitName[1]);



        // Groups items by fives: items 1–5 need camp 1 and items 6–10 need camp 2. Item 7 gives
        // 6/5 + 1 = 2.
        unLockLevel = (itemNumber - 1) / 5 + 1;


        unlockText.text = "Camp" + "  " + unLockLevel.ToString();



        Transform listName = transform.parent.parent;
        string[] splitListName = listName.name.Split(' ');

        junkName.text = thisArmorType.ToString() + " " + itemNumber.ToString();

        // Icons load from Resources at ArmorIcon/<type>/<number>, for example ArmorIcon/Helmet/7.
        junkImage.sprite = Resources.Load<Sprite>("ArmorIcon/" + thisArmorType.ToString() + "/" + itemNumber.ToString());


        //Setting to be a weapon and armor
        if (thisArmorType == ArmorType.Helmet)
        {
            // Base defence is item × camp level × slot factor (3, 4 or 2). Helmet 7 gives 7*2*3 =
            // 42.
            ArmorNumber = itemNumber * unLockLevel * 3;
        }
        else if (thisArmorType == ArmorType.Breastplate)
        {
            ArmorNumber = itemNumber * unLockLevel * 4;
        }
        else if (thisArmorType == ArmorType.Boots)
        {
            ArmorNumber = itemNumber * unLockLevel * 2;
        }



        // Helmet 7 costs 42*17 = 714 ston.
        purchaseCost = ArmorNumber * 17;
        costText.text = purchaseCost.ToString();

        //Loaded upgrade level
        if (ES2.Exists(thisArmorType.ToString() + itemNumber.ToString() + "UpgradeLevel"))
        {
            upgradeLevel = ES2.Load<int>(thisArmorType.ToString() + itemNumber.ToString() + "UpgradeLevel");
        }


        //Upgrade cost
        if (purchaseCost != 0)
            upgradeCost = purchaseCost / 30;
        else
        {
            upgradeCost = 10;
        }

        if (upgradeLevel != 0)
        {
            upgradeCost *= upgradeLevel;
        }


        // Defence gained per upgrade is a tenth of base defence, at least 1: 42 gives 4.
        upgradePower = (ArmorNumber / 10);
        if (upgradePower < 1)
        {
            upgradePower = 1;
        }

        // At level 0 the cost stays at the base. At level 2 it becomes 23*2 = 46, then 46 + 46*2 =
        // 138.
        upgradeCost += upgradeCost * upgradeLevel;
        upgradeText.text = upgradeCost.ToString();

        // Must run after upgradePower and upgradeLevel are set, because it adds their product to
        // the base defence.
        LoadUpgradePower();


    }




    void LoadUpgradePower()
    {
        ArmorNumber += upgradePower * upgradeLevel;

        //Update power text
        powerText.text = "Defence " + (ArmorNumber).ToString() + "\n";
        powerText.text += "Upgrade " + upgradeLevel;
    }

    void UpgradePowerUpdate()
    {
        // Adds a single step, because each upgrade raises the level by one.
        ArmorNumber += upgradePower;

        //Update power text
        powerText.text = "Defence " + (ArmorNumber).ToString() + "\n";
        powerText.text += "Upgrade " + upgradeLevel;
    }

    void CostTextHideShow(bool hideShow)
    {
        // The price is shown only while the piece is not yet owned.
        costText.gameObject.SetActive(!hideShow);
    }

    void ThisSelectItemCheck()
    {
        switch (thisArmorType)
        {
            case ArmorType.Helmet:
                // The selected number is read from "Select<type>Number". With no saved selection
                // the colour is left unchanged.
                if (ES2.Exists("SelectHelmetNumber"))
                {
                    if (ES2.Load<int>("SelectHelmetNumber") == itemNumber)
                    {
                        SetSelectColor();
                    }
                    else
                    {
                        SetBaseColor();
                    }
                }
                break;

            case ArmorType.Breastplate:
                if (ES2.Exists("SelectBreastplateNumber"))
                {
                    if (ES2.Load<int>("SelectBreastplateNumber") == itemNumber)
                    {
                        SetSelectColor();
                    }
                    else
                    {
                        SetBaseColor();
                    }
                }

                break;
            case ArmorType.Boots:
                if (ES2.Exists("SelectBootsNumber"))
                {
                    if (ES2.Load<int>("SelectBootsNumber") == itemNumber)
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

    bool firstPopup;
    void SetSelectColor()
    {
        itemSelect.color = Color.white;

        // Only before the first ArmorUpdate does selecting scroll the parent list to this item:
        // posX = 4270 − 326 × (item − 1), so item 3 gives 3618.
        if (firstPopup == false)
        {
            float posX = 4270 - (326 * (itemNumber - 1));
            this.transform.parent.localPosition = new Vector3(posX, 300, 0);
        }
    }

    void ListInfoUpdate()
    {
        // Blocks further scrolling, so later refreshes only recolour entries.
        firstPopup = true;
        UnlockCheck();
        CostTextHideShow(thisItemBuy);
        ThisSelectItemCheck();
    }

}

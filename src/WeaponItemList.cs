/*
 * Sets up and runs one entry of a weapon shop list. Awake works out the item's number, unlock
 * camp, name, power, price, upgrade cost and ability icons from the object's name, its scale and
 * saved ES2 values, then shows its lock, buy and selection state. Buying, selecting and upgrading
 * save through ES2 and DataSaveLoad, charge coins through OutGameManager, and call
 * UISceneWeapon.WeaponInfoUpdate. That event makes every enabled item run its checks again through
 * ListInfoUpdate.
 */
using UnityEngine;
using UnityEngine.UI;

public class WeaponItemList : MonoBehaviour {

    public SpecialAbility[] specialAbility;

    public GameObject selectIcon;
    public GameObject lockIcon;
    public GameObject buyButton;
    public GameObject upgradeButton;

    public Lock lockState;
    public int unLockLevel;

    public WeaponScale scaleTyep;
    public Weapon weaponName;
    public int purchaseCost;

    int itemNumber;
    int powerNumber;

    Text junkName;
    Text powerText;
    Text costText;
    Text upgradeText;
    Text unlockText;

    public int upgradePower;
    public int upgradeCost;
    public int upgradeLevel;

    Image junkImage;
    Image itemSelect;
    Image[] specialAbilityIcon;

    public bool thisItemBuy;

    bool firstPopup;

    /// <summary>
    /// Order matters. The child references must be found before ListInTheItemSetting writes to
    /// them, and item 1 must be saved as bought before UnlockCheck reads the flag.
    /// </summary>
    void Awake()
    {
        //ItemInfo 불러오기
        GetItemInTheTextAndImage();
        //해당 Item script 세팅
        ListInTheItemSetting();
        //ThisBaseItemListCheck
        ThisBaseItemListCheck();
        //해당 Item Lock 상태 체크
        UnlockCheck();
        //해당 Item Buy 상태 체크
        CostTextHideShow(thisItemBuy);
        //뭐가 선택됐는지 체크
        ThisSelectItemCheck();
    }

    /// <summary>
    /// OnDisable undoes this subscription, so only active items react to WeaponInfoUpdate.
    /// </summary>
    void OnEnable()
    {
        UISceneWeapon.WeaponUpdate += ListInfoUpdate;
    }

    void OnDisable()
    {
        UISceneWeapon.WeaponUpdate -= ListInfoUpdate;
    }

    void Start()
    {
        Button btn = GetComponent<Button>();
        // Clicking the entry only selects a weapon already bought; buying goes through
        // BuyButtonClick.
        btn.onClick.AddListener(() =>
        {
            ItemSelect();
        });
    }

    void ItemSelect()
    {
        if (thisItemBuy == true)
        {
            ThisWeaponSelect();
        }
    }

    public void BuyButtonClick()
    {
        if (lockState == Lock.LOCK)
            return;

        if(thisItemBuy == true)
        {
            ThisWeaponSelect();
        }
        else if (thisItemBuy == false)
        {
            ThisItemBuy();
        }
    }

    /// <summary>
    /// Saving the choice and then raising the update event recolors every listed item, so the new
    /// choice turns white and the rest grey.
    /// </summary>
    void ThisWeaponSelect()
    {
        //선택되면 데이터에 저장
        DataSaveLoad.SaveWeaponSelect(scaleTyep, itemNumber, specialAbility.Length, weaponName, powerNumber);
        UISceneWeapon.WeaponInfoUpdate();
    }

    void ThisItemBuy()
    {
        // The ES2 bought flag is saved before coins are charged. The buy and upgrade buttons swap
        // later, when the update event runs UnlockCheck.
        if (purchaseCost <= PropertyManager.instance.coin)
        {
            thisItemBuy = true;
            ES2.Save(thisItemBuy, weaponName.ToString());
            costText.gameObject.SetActive(false);
            ThisWeaponSelect();
            OutGameManager.instance.ItemBuy(purchaseCost);
        }
        else
            print("This money is not enough");
    }

    public void UnlockCheck()
    {
        //3번체크 결제확인
        if (ES2.Exists(weaponName.ToString()))
        {
            thisItemBuy = ES2.Load<bool>(weaponName.ToString());

            if (thisItemBuy == true)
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

        //2번체크 스테이지 클리어 여부
        if (unLockLevel <= DataSaveLoad.LoadCamapLevel() || thisItemBuy == true)
        {
            lockState = Lock.UNLOCK;
        }  
        
        //1번체크 캠프 여부
        if( lockState == Lock.UNLOCK)
        {
            lockIcon.SetActive(false);
        }
    }

    /// <summary>
    /// ItemBuy charges the shown cost; then the level rises and the new cost is worked out.
    /// </summary>
    public void UpGrade()
    {
        if (thisItemBuy == false)
            return;

        //업그레이드 결제
        if (upgradeCost <= PropertyManager.instance.coin)
        {
            // The displayed cost is charged first, and the new level then sets the next cost. With
            // purchaseCost 200: 200 / 60 = 3, level becomes 1, 3 * 1 = 3, then 3 + 3 * 1 = 6.
            OutGameManager.instance.ItemBuy(upgradeCost);
            upgradeLevel++;
            UpgradePowerUpdate();
            // The weapon in use saves its new damage.
            if (weaponName == DataSaveLoad.LoadWeaponName())
                ThisWeaponSelect();

            //이녀석이 첫 지급가격
            //60는 강화될 수치
            if (purchaseCost != 0)
                upgradeCost = purchaseCost / 60;
            else
                upgradeCost = 10;

            //0단계에선 변하지 않는다. 1단게 이상에서 변한다
            if (upgradeLevel != 0)
            {
                upgradeCost *= upgradeLevel;
            }
            //기본가격을 추가해준다 누적가격
            upgradeCost += (upgradeCost * upgradeLevel);
            upgradeText.text = upgradeCost.ToString();
            ES2.Save(upgradeLevel, weaponName + "UpgradeLevel");
        }
    }

    void GetItemInTheTextAndImage()
    {
        unlockText = transform.FindChild("LockImage/UnLockText").GetComponent<Text>();
        junkName = transform.FindChild("WeaponName").GetComponent<Text>();
        powerText = transform.FindChild("PowerInfo").GetComponent<Text>();
        costText = transform.FindChild("BuyCost").GetComponent<Text>();
        upgradeText = transform.FindChild("UpGradeCost").GetComponent<Text>();
        junkImage = transform.FindChild("JunkImage").GetComponent<Image>();
        itemSelect = transform.GetComponent<Image>();
    }

    void ListInTheItemSetting()
    {
        char[] charArr = { ' ' };
        string[] splitName = transform.name.Split(charArr);
        // The object name must have an integer as its second space-separated word, e.g. "Item 7"
        // gives 7; int.Parse throws otherwise.
        itemNumber = int.Parse(splitName[1]);

        // Five items per camp level: items 1 to 5 need camp 1, and item 7 needs (7 - 1) / 5 + 1 =
        // 2.
        unLockLevel = (itemNumber -1) / 5 + 1;
        unlockText.text = "Camp  " + unLockLevel;

        splitName = transform.parent.parent.name.Split(charArr);
        // The scale's name parsed as a Weapon gives the offset 1, 27 or 53. The shown name is the
        // Weapon value at offset plus item number, and weaponName is parsed back from that text.
        int keyNumber = (int)(Weapon)System.Enum.Parse(typeof(Weapon), scaleTyep.ToString());
        junkName.text = ((Weapon)(keyNumber + itemNumber)).ToString();
        // The icon folder is the first word of the grandparent object's name.
        junkImage.sprite = Resources.Load<Sprite>("WeaponIcon/" + splitName[0] + "/" + itemNumber.ToString());
        weaponName = (Weapon)System.Enum.Parse(typeof(Weapon), transform.FindChild("WeaponName").GetComponent<Text>().text);

        // For MIDDLE item 7: 27 / 10 = 2, plus 7 * 5 * 2 = 70, gives power 72, and the price is 72
        // * 40 * 2 = 5760.
        powerNumber = (keyNumber / 10) + itemNumber * 5 * (int)scaleTyep;
        purchaseCost = powerNumber * 40 * (int)scaleTyep;
        costText.text = purchaseCost.ToString();

        lockIcon = transform.FindChild("LockImage").gameObject;
        selectIcon = transform.FindChild("SelectIcon").gameObject;

        if (ES2.Exists(weaponName + "UpgradeLevel"))
        {
            upgradeLevel = ES2.Load<int>(weaponName + "UpgradeLevel");
        }

        //이녀석이 첫 지급가격
        //60는 강화될 수치
        if (purchaseCost != 0)
            upgradeCost = purchaseCost / 60;
        else
            upgradeCost = 10;

        // At saved level 2 that item's 5760 / 60 = 96 becomes 192, and the addition below adds 192
        // * 2, showing 576.
        if (upgradeLevel != 0)
        {
            upgradeCost *= upgradeLevel;
        }

        //업그레이드가 가능한 수치로만
        //11곱하기는 전체 구매가격에서 60의 업그레이드 가격의 전체판/ 60의 1/11

        upgradePower = powerNumber / 11;
        // upgradePower comes from the base power, before saved upgrades are added: 72 / 11 gives 6
        // per level, and weak items still get 1.
        if (upgradePower < 1)
            upgradePower = 1;

        upgradeCost += (upgradeCost * upgradeLevel);
        upgradeText.text = upgradeCost.ToString();
        // Adds upgradePower once per saved level, so level 2 turns 72 into 84.
        LoadUpgradePower();

        for (int i = 0; i < specialAbility.Length; i++)
        {
            // Each ability comes from item number, slot and scale, and the modulo keeps it below
            // NonValue; item 7 at scale 2 gives 14 and 28 before the modulo. The inspector sets
            // the array length.
            specialAbility[i] = (SpecialAbility)(itemNumber * (i + 1) * (int)scaleTyep % (int)SpecialAbility.NonValue);
        }

        specialAbilityIcon = new Image[specialAbility.Length];
        for (int i = 0; i < specialAbility.Length; i++)
        {
            specialAbilityIcon[i] = transform.FindChild("SpecialAbility/Ability" + (i + 1)).GetComponent<Image>();
            specialAbilityIcon[i].sprite =  Resources.Load<Sprite>("SpecialAbility/" + specialAbility[i]);
        }
    }

    void ThisBaseItemListCheck()
    {
        // The first item of each list is forced to bought and saved as such.
        if (itemNumber == 1)
        {
            lockState = Lock.UNLOCK;
            thisItemBuy = true;
            ES2.Save(thisItemBuy, weaponName.ToString());
        }
    }

    void LoadUpgradePower()
    {
        powerNumber += upgradePower * upgradeLevel;
        powerText.text = "Power " + powerNumber + "\n";
        powerText.text += "Upgrade " + upgradeLevel;
    }

    void UpgradePowerUpdate()
    {
        powerNumber += upgradePower;
        powerText.text = "Power " + powerNumber + "\n";
        powerText.text += "Upgrade " + upgradeLevel;
    }

    void CostTextHideShow(bool hideShow)
    {
        costText.gameObject.SetActive(!hideShow);
    }

    void ThisSelectItemCheck()
    {
        if(weaponName == DataSaveLoad.LoadWeaponName())
        {
            SetSelectColor();
        }
        else
        {
            SetBaseColor();
        }
    }

    void SetBaseColor()
    {
        itemSelect.color = Color.gray;
    }

    void SetSelectColor()
    {
        itemSelect.color = Color.white;

        if(firstPopup == false)
        {
            // Scrolls the list container to the selected item, 326 units per item back from 4270,
            // so item 3 sits at 3618. Once any update event has set firstPopup, later selections
            // leave the list where it is.
            float posX = 4270f - (326 * (itemNumber-1));
            transform.parent.localPosition = new Vector3(posX, 300, 0);
        }
    }

    void ListInfoUpdate()
    {
        firstPopup = true;

        //3번체크 결제확인
        UnlockCheck();
        //해당 Item Buy 상태 체크
        CostTextHideShow(thisItemBuy);
        //뭐가 선택됐는지 체크
        ThisSelectItemCheck();
    }
}

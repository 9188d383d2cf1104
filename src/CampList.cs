/*
 * Shows one camp entry in a purchase list and lets the player buy it with coin. Awake reads the
 * entry's number, name and saved purchase flag, marks camp 1 as bought, and then sets the lock
 * icon and cost text. UnlockCheck unlocks the entry once the saved camp level reaches unLockLevel.
 * While enabled, each entry listens to UISceneCamp.CampUpdate and reruns its lock and cost display
 * when that event fires. A purchase spends the coin, saves the flag and the camp level, and calls
 * UISceneCamp.CampListUpdate.
 */
using UnityEngine;
using UnityEngine.UI;

public class CampList : MonoBehaviour {

    public GameObject lockIcon;
    public Lock lockState;
    public int unLockLevel;
    public string campName;
    public int campNumber;
    public int purchaseCost;
    public Text costText;
    public bool thisCampBuy;

    void Awake()
    {
        // Must run first, because the later steps use campNumber, campName and lockIcon, which
        // this call fills in.
        ListItemSetting();
        ThisBaseItemListCheck();
        UnlockCheck(); // 잠금확인
        CostTextHideShow(thisCampBuy); // 구매했는지 여부 체크후 텍스트 표시여부
    }

    void OnEnable()
    {
        UISceneCamp.CampUpdate += ListInfoUpdate;
    }
    
    void OnDisable()
    {
        UISceneCamp.CampUpdate -= ListInfoUpdate;
    }

    void Start()
    {
        Button thisItemList = transform.GetComponent<Button>();
        thisItemList.onClick.AddListener(() => OnClick());
    }

    void OnClick() {
        if (lockState == Lock.LOCK)
        {
            return;
        }
        print("Camp List Click");
        if (!thisCampBuy)
        {
            ThisCampBuy();
        }
    }
    // 기지 확장 하려면
    void ThisCampBuy()
    {
        // A cost equal to the current coin still buys the camp.
        if (purchaseCost <= PropertyManager.instance.coin)
        {
            if (!thisCampBuy) // 아직 구매 안됨
            {
                OutGameManager.instance.CampBuy(purchaseCost);
                thisCampBuy = true;
                ES2.Save(thisCampBuy, campName);
                // The saved camp level is overwritten with this entry's number, and every entry's
                // UnlockCheck compares unLockLevel against that value.
                DataSaveLoad.SaveCampLevel(campNumber); //몇번쨰 캠프인지
                PropertyManager.instance.camplevel = campNumber; // 캠프 장비 업글

                costText.gameObject.SetActive(false); // 구매하면 비용 텍스트는 끄기
                UISceneCamp.CampListUpdate(); // 캠프 초기상태로 업데이트
            }
        }
        else // 돈 모자르면 업글 안한다.
        {
            print("This money is not enough");
        }
    }

    void ListItemSetting()
    {
        string[] itemName = transform.name.Split(' '); // 번호 추출
        // The object name needs an integer as its second space-separated token, e.g. "Camp 3"
        // gives 3; other names throw here.
        campNumber = int.Parse(itemName[1]);
        campName = transform.FindChild("CampName").GetComponent<Text>().text;
        costText.text = purchaseCost.ToString();
        lockIcon = transform.FindChild("LockImage").gameObject;
        // With no saved key, thisCampBuy keeps its Inspector value.
        if (ES2.Exists(campName))
        {
            thisCampBuy = ES2.Load<bool>(campName);
        }
    }

    void ThisBaseItemListCheck()
    {
        // Camp 1 counts as owned and unlocked, and this is saved again on every Awake.
        if (campNumber == 1)
        {
            lockState = Lock.UNLOCK;
            thisCampBuy = true;
            ES2.Save(thisCampBuy, campName);
        }
    }

    public void UnlockCheck() //정보 불러와서 잠금 검사
    {
        // This only ever sets UNLOCK and never relocks. With unLockLevel 2 and saved level 1,
        // lockState keeps its earlier value.
        if (unLockLevel <= DataSaveLoad.LoadCamapLevel())
        {
            lockState = Lock.UNLOCK;
        }

        if (lockState == Lock.UNLOCK) // 해제 되었다면
        {
            lockIcon.SetActive(false); // 잠금 이미지 표시 여부 끄기
        }
    }

    void CostTextHideShow(bool hideShow)
    {
        // Bought means the cost text is hidden, and not bought means it is shown.
        costText.gameObject.SetActive(!hideShow);
    }

    void ListInfoUpdate()
    {
        UnlockCheck(); // 잠금
        CostTextHideShow(thisCampBuy); // 비용 텍스트 표시 여부
    }
}

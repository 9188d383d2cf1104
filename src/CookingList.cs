/*
 * Shows one food entry per CookType, with a stored cooked count and an in-use flag. Awake loads
 * the saved state through GetInfo, then SetInfo fills in cost and effect text scaled by the saved
 * camp level. A click toggles the in-use flag, saves it and recolours the entry. CookMake spends
 * food to add one cooked item and saves the new count. GetInfo must run before SetInfo, because
 * SetInfo writes into the Text fields that GetInfo looks up.
 */
using UnityEngine;
using UnityEngine.UI;

public class CookingList: MonoBehaviour
{

    public enum CookType
    {
        Power = 0,
        Defence,
        Hp
    }

    public CookType thisCookType;

    // 요리 번호
    private int cookNumber;

    // 조리 비용
    private int makeCost;

    // 완성된 음식 갯수
    private int cookCount;

    private bool useingThis; // 현 음식의 사용여부
    // 정보 텍스트
    private Text cookInfoText;
    private Text cookCountText;
    private Text makeCostText;
    // 선택 물품 이미지
    private Image itemSelect;

    void Awake()
    {
        GetInfo();
        SetInfo();
    }

    void Start()
    {
        Button thisItemList = transform.GetComponent<Button>();
        thisItemList.onClick.AddListener(() => UseingCook());
    }

    void UseingCook()
    {
        // The new state is saved at once, so it survives reloads.
        useingThis = !useingThis; //토글형 스위치
        DataSaveLoad.SaveCookUseing(cookNumber, useingThis);

        ColorCheck(); //색 확인
    }

    void GetInfo()
    {
        cookInfoText = transform.FindChild("CookInfo").GetComponent<Text>();
        cookCountText = transform.FindChild("CookCount").GetComponent<Text>();
        makeCostText = transform.FindChild("MakeCost").GetComponent<Text>();

        itemSelect = transform.GetComponent<Image>();

        // Power→1, Defence→2, Hp→3. These numbers are the storage keys for count and in-use flag.
        cookNumber = (int)thisCookType+1; // 요리에 번호를 붙임 실수 방지를 위해 1 플러스
        cookCount = DataSaveLoad.LoadCookCount(cookNumber); // 조리는 음식 번호를 요구함

        useingThis = DataSaveLoad.LoadCookUseing(cookNumber); // 키값으로 확인

        ColorCheck();
    }

    void SetInfo()
    {
        int campLevel = DataSaveLoad.LoadCamapLevel();
        // At camp level 3, cost is 300 and the info reads "Power 60". At level 0 cooking costs
        // nothing.
        makeCost = 100 * campLevel; // 조리비용은 100 * 캠프레벨
        makeCostText.text = makeCost.ToString();
        int cookInfoAmount = campLevel * 20; //요리정보 값 20 * 캠프레벨
        cookInfoText.text = thisCookType.ToString() +" "+ cookInfoAmount.ToString();
        cookCountText.text = cookCount.ToString(); //조리된 갯수 표시
    }

    public void CookMake()
    {
        // The count is capped at 999, and food equal to the cost is enough.
        if (makeCost <= PropertyManager.instance.food && cookCount <999)
        {
            cookCount++; //++후 대입
            cookCountText.text = cookCount.ToString();
            OutGameManager.instance.CookMake(makeCost);
            DataSaveLoad.SaveCookCount(cookNumber, cookCount);
        }
    }
    void ColorCheck()
    {
        if (useingThis)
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
       // Gray marks a food that is not in use; white marks a selected one.
       itemSelect.color  = Color.gray;
    }

    void SetSelectColor()
    {
        itemSelect.color = Color.white;
    }
}

/*
 * Builds a projectile's damage and its rolled weapon abilities each time the object is enabled,
 * then resolves hits in OnTriggerEnter. OnEnable computes damage only for player projectiles;
 * enemy projectile damage is written in by EnemyDefine.Start instead. Abilities come from saved
 * weapon data. Those that act on activation (experience, coins, cooldown cut) fire at once through
 * StartSkill, while BloodSucker and Penetration are checked on each hit. Only Nomal attacks
 * resolve hits, and a hit disables the object unless Penetration was rolled.
 */
using UnityEngine;

public enum SpecialAbility
{
    BloodSucker,        //흡혈(무기 공격력 1/4 만큼의 체력회복)
    Penetration,        //관통(종류에 상관 없이 무기를 관통시킴)
    Exp,                //경험치 드랍
    GetCoin,            //코인 드랍
    SkillCoolDown,      //스킬 쿨타임 감소
    NonValue,           //value : 5
    DontDestroy,        //관통 판정이 나면 공격 오브젝트 삭제 취소
    Total,              //value : 7
}

public class BaseMissile : MonoBehaviour
{

    public SpecialAbility[] specialAbility;

    public NPCType missileType;
    public AttackType attackType;
    public WeaponScale thisScale;

    protected float breathDelayTime = 0.1f;
    protected float breathDestroyTime = 2.0f;

    public int thisDamage;

    public float getCookPower;


    private void OnEnable()
    {

        if (missileType.Equals(NPCType.Player))
        {
            // Empty skill slots keep level 1, so they leave the damage product unchanged.
            int skillLevel1 = 1;
            int skillLevel2 = 1;

            if (!Player.instance.skillInfo.skillType[0].Equals(SkillType.Non))
            {
                skillLevel1 = DataSaveLoad.LoadSkillNumber(Player.instance.skillInfo.skillType[0], SkillSlot.SKILL_SLOT1);
            }

            if (!Player.instance.skillInfo.skillType[1].Equals(SkillType.Non))
            {
                skillLevel2 = DataSaveLoad.LoadSkillNumber(Player.instance.skillInfo.skillType[1], SkillSlot.SKILL_SLOT2);
            }


            // Example: weapon damage 10, skill levels 2 and 3, user level 5 and ring power 4 give
            // 10*2*3+5+4 = 69. With getCookPower 1.5 the next line makes 103, the fraction cut
            // off. A getCookPower of 0 makes the damage 0.
            thisDamage = (DataSaveLoad.LoadWeaponDamage() *
                            skillLevel1  * skillLevel2)  
                            + DataSaveLoad.LoadUserLevel() +
                            DataSaveLoad.loadRingPower();
            
            thisDamage = (int)(thisDamage * getCookPower);
        }





        specialAbility = new SpecialAbility[DataSaveLoad.LoadAbilityCount()];

        for (int i = 0; i < specialAbility.Length; i++)
        {
            // The product is taken modulo the value of NonValue (5), so only the first five
            // abilities can be rolled, and NonValue, DontDestroy and Total never appear. Example:
            // weapon number 3 and scale value 2 give 6%5=1 (Penetration) for slot 0 and 12%5=2
            // (Exp) for slot 1. Slots can repeat: weapon number 5 makes every slot BloodSucker.
            specialAbility[i] = (SpecialAbility)((DataSaveLoad.LoadWeaponNumber() * (i + 1)) * (int)DataSaveLoad.LoadWeaponScale() % (int)SpecialAbility.NonValue);
        }




        // Enemy projectiles keep the rolled array but run no activation skills; any other type
        // still runs them.
        if (missileType == NPCType.Enemy) return;

        for (int i = 0; i < specialAbility.Length; i++)
        {
            StartSkill(specialAbility[i]);
        }

    }

    private void OnTriggerEnter(Collider other)
    {
        if (InGameManager.instance.gameStageInfo.nowInGameUiState.Equals(InGameUiState.GameOver)) return;

        if (attackType.Equals(AttackType.Nomal))
        {
            string getTag = other.tag;

            switch (missileType)
            {
                case NPCType.Player:
                    if (getTag == "Enemy" || getTag == "Boss")
                    {
                        other.GetComponent<Enemy>().DamageUpdate(thisDamage,true);

                        // Heals a quarter of the saved weapon damage with integer division (10
                        // gives 2). The break limits this to once per hit even if BloodSucker is
                        // rolled twice.
                        for (int i = 0; i < specialAbility.Length; i++)
                        {
                            if (specialAbility[i].Equals(SpecialAbility.BloodSucker))
                            {
                                Player.instance.Healing(DataSaveLoad.LoadWeaponDamage() / 4);
                                break;
                            }
                        }

                        // Any Penetration slot returns before the disable below, so the projectile
                        // stays active and can hit further targets.
                        for (int i = 0; i < specialAbility.Length; i++)
                        {
                            if (specialAbility[i].Equals(SpecialAbility.Penetration))
                            {
                                return;
                            }
                        }
                        
                        gameObject.SetActive(false);
                    }
                    break;

                case NPCType.Enemy:
                    if (getTag == "Player")
                    {
                        Player.instance.DamageUpdate(thisDamage);
                        gameObject.SetActive(false);
                    }
                    break;
            }
        }

    }



    /// <summary>
    /// 무기 고유능력중 공격 오브젝트 활성화시 작동하는 스킬들을 스위치로 실행
    /// </summary>
    private void StartSkill(SpecialAbility specialAbility)
    {

        switch (specialAbility)
        {
            case SpecialAbility.Exp:
                // Grants the integer half of weapon damage, so 7 gives 3; a duplicated Exp slot
                // pays twice.
                InGameManager.instance.GetExp(DataSaveLoad.LoadWeaponDamage() / 2);
                Instantiate(Resources.Load("Effect/ExpSmallDrop"), transform.position, Quaternion.identity);
                break;

            case SpecialAbility.GetCoin:
                int smallCoin = DataSaveLoad.LoadWeaponDamage() / 5;

                // Clamped so that low damage still pays one coin: 3/5 is 0 and becomes 1, while
                // 12/5 gives 2.
                if (smallCoin < 1) smallCoin = 1;
                
                InGameManager.instance.GetCoin(smallCoin);
                Instantiate(Resources.Load("Effect/CoinSmallDrop"), transform.position, Quaternion.identity);
                break;

            case SpecialAbility.SkillCoolDown:
                float haveToCoolDownTime = 4.0f;

                // Subtracts 4 seconds from the spell cooldown and from every skill cooldown; no
                // lower bound is applied here.
                Player.instance.spellCoolDown -= haveToCoolDownTime;

                for (int i = 0; i < Player.instance.skillInfo.skillCooldownTime.Length; i++)
                {
                    Player.instance.skillInfo.skillCooldownTime[i] -= haveToCoolDownTime;
                }
                Instantiate(Resources.Load("Effect/CoolDownDrop"), transform.position, Quaternion.identity);
                break;
        }
    }
}

/// <summary>
/// Data save load script.
/// 데이터 세이브로드 스크립트
/// </summary>
using UnityEngine;

/// <summary>
/// Static wrappers around Easy Save 2 keys. Each loader returns a fixed default when its key has
/// never been saved, so a fresh install starts from those values. The key strings are the stored
/// format: renaming one, even a misspelt one such as "StonNumber", orphans values already saved
/// under it.
/// </summary>
public class DataSaveLoad
{
    /// <summary>
    /// weapon select save
    /// weapon select save.
    /// </summary>
    /// <param name="selectScale">Select scale.</param>
    /// <param name="selectItemNumber">Select item number.</param>
    /// <param name="specialAbilityCount">Special ability count.</param>
    /// <param name="weaponName">Weapon name.</param>
    public static void SaveWeaponSelect(WeaponScale selectScale, int selectItemNumber, int specialAbilityCount, Weapon weaponName, int damageNumber)
    {


        // These five keys are read back by separate loaders with their own defaults; writing them
        // together here keeps one weapon's scale, number, ability count, name and damage from
        // mixing with another's.
        ES2.Save(selectScale, "SelectScale");
        ES2.Save(selectItemNumber, "SelectItemNumber");
        ES2.Save(specialAbilityCount, "SpecialAbilityCount");
        ES2.Save(weaponName, "WeaponName");
        ES2.Save(damageNumber, "DamageNumber");

    }

    /// <summary>
    /// ring select save
    /// </summary>
    /// <param name="ringNumber">Ring number.</param>
    public static void RingSelect(int ringNumber)
    {
        ES2.Save(ringNumber, "SelectRingNumber");

    }
    /// <summary>
    /// Necklaces the select save
    /// </summary>
    /// <param name="necklaceNumber">Necklace number.</param>
    public static void NecklaceSelect(int necklaceNumber)
    {
        ES2.Save(necklaceNumber, "SelectNecklaceNumber");

    }
    /// <summary>
    /// Earrings the select save
    /// </summary>
    /// <param name="earringNumber">Earring number.</param>
    public static void EarringSelect(int earringNumber)
    {
        ES2.Save(earringNumber, "SelectEarringNumber");

    }
    /// <summary>
    /// Saves the ring a power.
    /// </summary>
    /// <param name="ringPower">Ring power.</param>
    public static void SaveRingPower(int ringPower)
    {
        ES2.Save(ringPower, "RingPower");

    }
    /// <summary>
    /// Saves the necklace a power.
    /// </summary>
    /// <param name="necklacePower">Necklace power.</param>
    public static void SaveNecklacePower(int necklacePower)
    {
        ES2.Save(necklacePower, "NecklacePower");

    }
    /// <summary>
    /// Saves the earring a power.
    /// </summary>
    /// <param name="earringPower">Earring power.</param>
    public static void SaveEarringPower(int earringPower)
    {
        ES2.Save(earringPower, "EarringPower");

    }

    public static int loadRingPower()
    {
        // Zero when no power has been saved yet; the necklace, earring, helmet, breastplate and
        // boots powers behave the same way.
        int ringPower = 0;

        if (ES2.Exists("RingPower")) {
            ringPower = ES2.Load<int>("RingPower");

        }
        return ringPower;
    }
    public static int LoadNecklacePower()
    {
        int necklacePower = 0;

        if (ES2.Exists("NecklacePower")) {
            necklacePower = ES2.Load<int>("NecklacePower");

        }
        return necklacePower;
    }
    public static int LoadEarringPower()
    {
        int earringPower = 0;

        if (ES2.Exists("EarringPower")) {
            earringPower = ES2.Load<int>("EarringPower");

        }
        return earringPower;
    }
    /// <summary>
    /// Helmets the select save
    /// </summary>
    /// <param name="helmetNumber">Helmet number.</param>
    public static void HelmetSelect(int helmetNumber)
    {
        ES2.Save(helmetNumber, "SelectHelmetNumber");

    }
    /// <summary>
    /// Breastplates the select save
    /// </summary>
    /// <param name="breastplateNumber">Breastplate number.</param>
    public static void BreastplateSelect(int breastplateNumber)
    {
        ES2.Save(breastplateNumber, "SelectBreastplateNumber");

    }
    /// <summary>
    /// Boots  the select save
    /// </summary>
    /// <param name="bootsNumber">Boots number.</param>
    public static void BootsSelect(int bootsNumber)
    {
        ES2.Save(bootsNumber, "SelectBootsNumber");

    }
    /// <summary>
    /// Loads the helmet select number.
    /// </summary>
    /// <returns>The helmet select number.</returns>
    public static int LoadSelectHelmetNumber()
    {
        // A missing armour selection loads as 0, while the weapon number below defaults to 1.
        int helmetNumber = 0;
        if (ES2.Exists("SelectHelmetNumber")) {
            helmetNumber = ES2.Load<int>("SelectHelmetNumber");
        }
        return helmetNumber;
    }
    /// <summary>
    /// Loads the breastplate select number.
    /// </summary>
    /// <returns>The breastplate select number.</returns>
    public static int LoadSelectBreastplateNumber()
    {
        int breastplateNumber = 0;
        if (ES2.Exists("SelectBreastplateNumber")) {
            breastplateNumber = ES2.Load<int>("SelectBreastplateNumber");
        }
        return breastplateNumber;

    }
    /// <summary>
    /// Loads the boots select number.
    /// </summary>
    /// <returns>The boots select number.</returns>
    public static int LoadSelectBootsNumber()
    {
        int bootsNumber = 0;
        if (ES2.Exists("SelectBootsNumber")) {
            bootsNumber = ES2.Load<int>("SelectBootsNumber");
        }
        return bootsNumber;
    }
    /// <summary>
    /// Saves the helmet a power.
    /// </summary>
    /// <param name="helmetPower">Helmet power.</param>
    public static void SaveHelmetPower(int helmetPower)
    {
        ES2.Save(helmetPower, "HelmetPower");
    }
    /// <summary>
    /// Saves the breastplate a power.
    /// </summary>
    /// <param name="breastplatePower">Breastplate power.</param>
    public static void SaveBreastplatePower(int breastplatePower)
    {
        ES2.Save(breastplatePower, "BreastplatePower");
    }
    /// <summary>
    /// Saves the boots a power.
    /// </summary>
    /// <param name="bootsPower">Boots power.</param>
    public static void SaveBootsPower(int bootsPower)
    {
        ES2.Save(bootsPower, "BootsPower");
    }
    /// <summary>
    /// loads the helmet power.
    /// </summary>
    /// <returns>The helmet power.</returns>
    public static int loadHelmetPower()
    {
        int helmetPower = 0;

        if (ES2.Exists("HelmetPower")) {
            helmetPower = ES2.Load<int>("HelmetPower");

        }
        return helmetPower;
    }
    /// <summary>
    /// Loads the breastplate power.
    /// </summary>
    /// <returns>The breastplate power.</returns>
    public static int LoadBreastplatePower()
    {
        int breastplatePower = 0;

        if (ES2.Exists("BreastplatePower")) {
            breastplatePower = ES2.Load<int>("BreastplatePower");

        }
        return breastplatePower;
    }
    /// <summary>
    /// Loads the boots power.
    /// </summary>
    /// <returns>The boots power.</returns>
    public static int LoadBootsPower()
    {
        int bootsPower = 0;

        if (ES2.Exists("BootsPower")) {
            bootsPower = ES2.Load<int>("BootsPower");

        }
        return bootsPower;
    }
    /// <summary>
    /// weapon scale load
    /// </summary>
    /// <returns>The weapon scale.</returns>
    public static WeaponScale LoadWeaponScale()
    {
        // A fresh save starts with a SMALL Snow weapon, number 1, one special ability and damage
        // 5; these defaults come from four separate loaders and only match each other by value.
        WeaponScale scale = WeaponScale.SMALL;
        if (ES2.Exists("SelectScale")) {
            scale = ES2.Load<WeaponScale>("SelectScale");
        }
        return scale;
    }

    /// <summary>
    /// weapon number load
    /// </summary>
    /// <returns>The weapon number.</returns>
    public static int LoadWeaponNumber()
    {
        int weaponNumber = 1;

        if (ES2.Exists("SelectItemNumber")) {
            weaponNumber = ES2.Load<int>("SelectItemNumber");
        }
        return weaponNumber;
    }

    /// <summary>
    /// special ability load
    /// </summary>
    /// <returns>The ability count.</returns>
    public static int LoadAbilityCount()
    {
        int count = 1;
        if (ES2.Exists("SpecialAbilityCount")) {
            count = ES2.Load<int>("SpecialAbilityCount");
        }
        return count;
    }

    /// <summary>
    /// weapon name load
    /// </summary>
    /// <returns>The weapon name.</returns>
    public static Weapon LoadWeaponName()
    {
        Weapon name = Weapon.Snow;

        if (ES2.Exists("WeaponName")) {
            name = ES2.Load<Weapon>("WeaponName");
        }
        return name;
    }

    /// <summary>
    /// weapon dangmage
    /// </summary>
    /// <returns>The weapon damage.</returns>
    public static int LoadWeaponDamage()
    {
        int damage = 5;

        if (ES2.Exists("DamageNumber")) {
            damage = ES2.Load<int>("DamageNumber");
        }
        return damage;
    }
    /// <summary>
    /// Saves the coin number.
    /// </summary>
    /// <param name="coiinNumber">Coiin number.</param>
    public static void SaveCoinNumber(int coiinNumber)
    {
        // Clamped to 999,999,999 on save and again on load. Only the upper bound is checked; a
        // negative total is stored as given.
        if (coiinNumber > 999999999)
            coiinNumber = 999999999;

        ES2.Save(coiinNumber, "CoinNumber");

    }
    /// <summary>
    /// Loads the coin number.
    /// </summary>
    /// <returns>The coin number.</returns>
    public static int LoadCoinNumber()
    {
        int coin = 0;
        if (ES2.Exists("CoinNumber")) {
            coin = ES2.Load<int>("CoinNumber");
        }
        // The load-side clamp also covers a value written under this key without going through
        // SaveCoinNumber.
        if (coin > 999999999)
            coin = 999999999;

        return coin;
    }

    /// <summary>
    /// Saves the get max coin number.
    /// </summary>
    /// <param name="maxGetCoin">Max get coin.</param>
    public static void SaveGetMaxCoinNumber(int maxGetCoin)
    {
        // The first write is unconditional; after that the stored value only ever rises, so it
        // holds a best-ever figure until GetMaxCoinNumberDelete removes it. Example: with 500
        // stored, saving 300 keeps 500 and saving 800 stores 800.
        if (!ES2.Exists("MaxGetCoin")) {
            ES2.Save(maxGetCoin, "MaxGetCoin");
        } else if (ES2.Exists("MaxGetCoin")) {
            int oldCoin = ES2.Load<int>("MaxGetCoin");
            if (maxGetCoin > oldCoin) {
                ES2.Save(maxGetCoin, "MaxGetCoin");
            }
        }
    }

    /// <summary>
    /// Loads the max get coin number.
    /// </summary>
    /// <returns>The max get coin number.</returns>
    public static int LoadMaxGetCoinNumber()
    {
        int coin = 0;

        if (ES2.Exists("MaxGetCoin")) {
            coin = ES2.Load<int>("MaxGetCoin");
        }
        return coin;
    }

    /// <summary>
    /// Gets the max coin number delete.
    /// </summary>
    public static void GetMaxCoinNumberDelete()
    {
        // Deleting rather than zeroing sends the next SaveGetMaxCoinNumber through its first-write
        // branch, so whatever value comes next is stored.
        if (ES2.Exists("MaxGetCoin")) {
            ES2.Delete("MaxGetCoin");
        }
    }

    /// <summary>
    /// Saves the camp level.
    /// </summary>
    /// <param name="campLevel">Camp level.</param>
    public static void SaveCampLevel(int campLevel)
    {
        ES2.Save(campLevel, "CampLevel");
    }

    /// <summary>
    /// Loads the camap level.
    /// </summary>
    /// <returns>The camap level.</returns>
    public static int LoadCamapLevel()
    {
        // Camp level defaults to 1, not 0, when never saved.
        int camapLevel = 1;
        if (ES2.Exists("CampLevel")) {
            camapLevel = ES2.Load<int>("CampLevel");
        }

        return camapLevel;
    }

    /// <summary>
    /// Saves the ads point.
    /// </summary>
    /// <param name="adsPoint">Ads point.</param>
    public static void SaveAdsPoint(int adsPoint)
    {
        ES2.Save(adsPoint, "AdsPoint");
    }

    /// <summary>
    /// Loads the ads point.
    /// </summary>
    /// <returns>The ads point.</returns>
    public static int LoadAdsPoint()
    {
        int adsPoint = 0;
        if (ES2.Exists("AdsPoint")) {
            adsPoint = ES2.Load<int>("AdsPoint");
        }

        return adsPoint;
    }

    /// <summary>
    /// Adses the point delete.
    /// </summary>
    public static void AdsPointDelete()
    {
        // After the delete, LoadAdsPoint returns its default of 0.
        if (ES2.Exists("AdsPoint")) {
            ES2.Delete("AdsPoint");
        }
    }

    /// <summary>
    /// Saves the type of the skill.
    /// </summary>
    /// <param name="selectSkillType">Select skill type.</param>
    public static void SaveSkillType(SkillType selectSkillType, SkillSlot skillSlotNumber)
    {

        // The key is the slot name alone, so each slot holds exactly one skill type and saving
        // another type overwrites it.
        ES2.Save(selectSkillType, skillSlotNumber.ToString());
    }

    /// <summary>
    /// Loads the type of the skill.
    /// </summary>
    /// <returns>The skill type.</returns>
    public static SkillType LoadSkillType(SkillSlot skillSlotNumber)
    {
        SkillType type = SkillType.HEALING;
        if (ES2.Exists(skillSlotNumber.ToString())) {
            type = ES2.Load<SkillType>(skillSlotNumber.ToString());
        }

        return type;
    }

    /// <summary>
    /// Saves the skill number.
    /// </summary>
    /// <param name="powerUpNumber">Power up number.</param>
    /// <param name="skillName">Skill name.</param>
    /// <param name="slotNumber">Slot number.</param>
    public static void SaveSkillNumber(int powerUpNumber, SkillType skillName, SkillSlot slotNumber)
    {
        // The key is the skill type name followed by the slot name, so each type keeps its own
        // number per slot; putting a type back into a slot restores the number it had there.
        ES2.Save(powerUpNumber, skillName.ToString() + slotNumber.ToString());
    }
    /// <summary>
    /// Loads the power up number.
    /// </summary>
    /// <returns>The power up number.</returns>
    /// <param name="skillName">Skill name.</param>
    public static int LoadSkillNumber(SkillType skillName, SkillSlot slotNumber)
    {
        // A skill and slot pair that was never saved starts at 1.
        int powerUpNumber = 1;
        string skillNumberKey = skillName.ToString() + slotNumber.ToString();
          if (ES2.Exists(skillNumberKey)) {
            powerUpNumber = ES2.Load<int>(skillNumberKey);
        }
        return powerUpNumber;
    }

    /// <summary>
    /// Saves the defense on off.
    /// </summary>
    /// <param name="defenseOnOff">If set to <c>true</c> defense on off.</param>
    /// <param name="slotNumber">Slot number.</param>
    public static void SaveDefenseOnOff(bool defenseOnOff, SkillSlot slotNumber)
    {
        // One defense flag per slot, keyed "DEFENSEOnOff" plus the slot name (apart from the DEFENSE
        // skill number's key); it loads as off until saved.
        ES2.Save(defenseOnOff, "DEFENSEOnOff" + slotNumber.ToString());
    }

    /// <summary>
    /// Loads the defense on off.
    /// </summary>
    /// <returns><c>true</c>, if defense on off was loaded, <c>false</c> otherwise.</returns>
    /// <param name="slotNumber">Slot number.</param>
    public static bool LoadDefenseOnOff(SkillSlot slotNumber)
    {
        bool onOff = false;
        string onOffKey = "DEFENSEOnOff" + slotNumber.ToString();
        if (ES2.Exists(onOffKey)) {
            onOff = ES2.Load<bool>(onOffKey);
        }
        return onOff;
    }

    /// <summary>
    /// Saves the user level.
    /// </summary>
    /// <param name="userLevel">User level.</param>
    public static void SaveUserLevel(int userLevel)
    {
        // Levels above 999 are ignored, not clamped, so the previously stored level stays in
        // place.
        if (userLevel <= 999) {
            ES2.Save(userLevel, "UserLevel");
        }
    }

    /// <summary>
    /// Loads the user level.
    /// </summary>
    /// <returns>The user level.</returns>
    public static int LoadUserLevel()
    {
        // Without a saved level the player starts at 1.
        int userLevel = 1;
        if (ES2.Exists("UserLevel") && userLevel <= 999) {
            userLevel = ES2.Load<int>("UserLevel");
        }

        return userLevel;

    }

    /// <summary>
    /// Saves the user exp.
    /// </summary>
    /// <param name="userExp">User exp.</param>
    public static void SaveUserExp(float userExp)
    {
        // Experience is stored as a float, unlike the integer level.
        ES2.Save(userExp, "UserExp");
    }

    /// <summary>
    /// Loads the user exp.
    /// </summary>
    /// <returns>The user exp.</returns>
    public static float LoadUserExp()
    {
        float useExp = 0;

        if (ES2.Exists("UserExp")) {
            useExp = ES2.Load<float>("UserExp");
        }
        return useExp;

    }

    /// <summary>
    /// Saves the sound on off.
    /// </summary>
    /// <param name="SoundOnOff">Sound on off.</param>
    public static void SaveSoundOnOff(bool SoundOnOff)
    {
        ES2.Save(SoundOnOff, "SoundOnOff");
    }

    /// <summary>
    /// Loads the sound on off.
    /// </summary>
    /// <returns>The sound on off.</returns>
    public static bool LoadSoundOnOff()
    {
        // Sound is on when the setting has never been saved.
        bool soundOnOff = true;

        if (ES2.Exists("SoundOnOff")) {
            soundOnOff = ES2.Load<bool>("SoundOnOff");
        }
        return soundOnOff;
    }

    /// <summary>
    /// Saves the dungeon level.
    /// </summary>
    /// <param name="dungeonLevel">Dungeon level.</param>
    public static void SaveDungeonLevel(int dungeonLevel)
    {
        ES2.Save(dungeonLevel, "DungeonLevel");
    }

    /// <summary>
    /// Loads the dungeon level.
    /// </summary>
    /// <returns>The dungeon level.</returns>
    public static int LoadDungeonLevel()
    {
        // The normal, mimic and mine dungeon levels all default to 1, while their clear counts
        // default to 0.
        int dungeonLevel = 1;

        if (ES2.Exists("DungeonLevel")) {
            dungeonLevel = ES2.Load<int>("DungeonLevel");
        }
        return dungeonLevel;
    }

    /// <summary>
    /// Saves the over back stage.
    /// </summary>
    /// <param name="overBack">Over back.</param>
    public static void SaveOverBackStage(bool overBack)
    {
        ES2.Save(overBack, "OverBackStage");
    }

    /// <summary>
    /// Loads the over back stage.
    /// </summary>
    /// <returns><c>true</c>, if over back stage was loaded, <c>false</c> otherwise.</returns>
    public static bool LoadOverBackStage()
    {
        bool overBack = false;

        if (ES2.Exists("OverBackStage")) {
            overBack = ES2.Load<bool>("OverBackStage");
        }
        return overBack;
    }

    /// <summary>
    /// Saves the clear dungeon number.
    /// </summary>
    /// <param name="clearNumber">Clear number.</param>
    public static void SaveClearDungeonNumber(int clearNumber)
    {
        ES2.Save(clearNumber, "DungeonClearNumber");
    }
    /// <summary>
    /// Loads the clear dungeon number.
    /// </summary>
    /// <returns>The clear dungeon number.</returns>
    public static int LoadClearDungeonNumber()
    {
        int clearNumber = 0;

        if (ES2.Exists("DungeonClearNumber")) {
            clearNumber = ES2.Load<int>("DungeonClearNumber");
        }
        return clearNumber;
    }
    /// <summary>
    /// Saves the mimic dungeon level.
    /// </summary>
    /// <param name="dungeonLevel">Dungeon level.</param>
    public static void SaveMimicDungeonLevel(int dungeonLevel)
    {
        ES2.Save(dungeonLevel, "MimicDungeonLevel");
    }
    /// <summary>
    /// Loads the mimic dungeon level.
    /// </summary>
    /// <returns>The mimic dungeon level.</returns>
    public static int LoadMimicDungeonLevel()
    {
        int dungeonLevel = 1;

        if (ES2.Exists("MimicDungeonLevel")) {
            dungeonLevel = ES2.Load<int>("MimicDungeonLevel");
        }
        return dungeonLevel;
    }
    /// <summary>
    /// Saves the mine level.
    /// </summary>
    /// <param name="mineLevel">Mine level.</param>
    public static void SaveMineLevel(int mineLevel)
    {
        ES2.Save(mineLevel, "MineLevel");
    }
    /// <summary>
    /// Loads the mine level.
    /// </summary>
    /// <returns>The mine level.</returns>
    public static int LoadMineLevel()
    {
        int mineLevel = 1;

        if (ES2.Exists("MineLevel")) {
            mineLevel = ES2.Load<int>("MineLevel");
        }
        return mineLevel;
    }

    /// <summary>
    /// Saves the clear mimic dungeon number.
    /// </summary>
    /// <param name="clearNumber">Clear number.</param>
    public static void SaveClearMimicDungeonNumber(int clearNumber)
    {
        ES2.Save(clearNumber, "MimicDungeonClearNumber");
    }
    /// <summary>
    /// Loads the clear mimic dungeon number.
    /// </summary>
    /// <returns>The clear mimic dungeon number.</returns>
    public static int LoadClearMimicDungeonNumber()
    {
        int clearNumber = 0;

        if (ES2.Exists("MimicDungeonClearNumber")) {
            clearNumber = ES2.Load<int>("MimicDungeonClearNumber");
        }
        return clearNumber;
    }

    /// <summary>
    /// Saves the clear mine dungeon number.
    /// </summary>
    /// <param name="clearNumber">Clear number.</param>
    public static void SaveClearMineDungeonNumber(int clearNumber)
    {
        ES2.Save(clearNumber, "MineDungeonClearNumber");
    }
    /// <summary>
    /// Loads the clear mine dungeon number.
    /// </summary>
    /// <returns>The clear mine dungeon number.</returns>
    public static int LoadClearMineDungeonNumber()
    {
        int clearNumber = 0;

        if (ES2.Exists("MineDungeonClearNumber")) {
            clearNumber = ES2.Load<int>("MineDungeonClearNumber");
        }
        return clearNumber;
    }

    /// <summary>
    /// Saves the gold key number.
    /// </summary>
    /// <param name="goldKeyNumber">Gold key number.</param>
    public static void SaveGoldKeyNumber(int goldKeyNumber)
    {
        // Gold keys and pickaxes cap at 9999, clamped on both save and load; gems, stones and food
        // cap at 999,999,999 like coins.
        if (goldKeyNumber > 9999) {
            goldKeyNumber = 9999;
        }
        ES2.Save(goldKeyNumber, "GoldKeyNumber");

    }

    /// <summary>
    /// Loads the gold key number.
    /// </summary>
    /// <returns>The gold key number.</returns>
    public static int LoadGoldKeyNumber()
    {
        int goldKey = 0;

        if (ES2.Exists("GoldKeyNumber")) {
            goldKey = ES2.Load<int>("GoldKeyNumber");
        }

        if (goldKey > 9999) {
            goldKey = 9999;
        }
        return goldKey;

    }

    /// <summary>
    /// Saves the pickaxe number.
    /// </summary>
    /// <param name="pickaxeNumber">Pickaxe number.</param>
    public static void SavePickaxeNumber(int pickaxeNumber)
    {
        if (pickaxeNumber > 9999) {
            pickaxeNumber = 9999;
        }
        ES2.Save(pickaxeNumber, "PickaxeNumber");

    }

    /// <summary>
    /// Loads the pickaxe number.
    /// </summary>
    /// <returns>The pickaxe number.</returns>
    public static int LoadPickaxeNumber()
    {
        int pickaxe = 0;

        if (ES2.Exists("PickaxeNumber")) {
            pickaxe = ES2.Load<int>("PickaxeNumber");
        }

        if (pickaxe > 9999) {
            pickaxe = 9999;
        }
        return pickaxe;

    }

    /// <summary>
    /// Saves the gem number.
    /// </summary>
    /// <param name="gemNumber">Gem number.</param>
    public static void SaveGemNumber(int gemNumber)
    {
        if (gemNumber > 999999999) {
            gemNumber = 999999999;
        }
        ES2.Save(gemNumber, "GemNumber");

    }

    /// <summary>
    /// Loads the gem number.
    /// </summary>
    /// <returns>The gem number.</returns>
    public static int LoadGemNumber()
    {
        int gemNumber = 0;

        if (ES2.Exists("GemNumber")) {
            gemNumber = ES2.Load<int>("GemNumber");
        }
        if (gemNumber > 999999999) {
            gemNumber = 999999999;
        }
        return gemNumber;

    }

    /// <summary>
    /// Saves the stone number.
    /// </summary>
    /// <param name="stonNumber">Stone number.</param>
    public static void SaveStonNumber(int stonNumber)
    {
        if (stonNumber > 999999999) {
            stonNumber = 999999999;
        }
        ES2.Save(stonNumber, "StonNumber");
    }

    /// <summary>
    /// Loads the stone number.
    /// </summary>
    /// <returns>The stone number.</returns>
    public static int LoadStonNumber()
    {
        int stonNumber = 0;

        if (ES2.Exists("StonNumber")) {
            stonNumber = ES2.Load<int>("StonNumber");
        }
        if (stonNumber > 999999999) {
            stonNumber = 999999999;
        }
        return stonNumber;
    }

    /// <summary>
    /// Saves the food number.
    /// </summary>
    /// <param name="foodNumber">Food number.</param>
    public static void SaveFoodNumber(int foodNumber)
    {
        if (foodNumber > 999999999) {
            foodNumber = 999999999;
        }
        ES2.Save(foodNumber, "FoodNumber");
    }

    /// <summary>
    /// Loads the food number.
    /// </summary>
    /// <returns>The food number.</returns>
    public static int LoadFoodNumber()
    {
        int foodNumber = 0;

        if (ES2.Exists("FoodNumber")) {
            foodNumber = ES2.Load<int>("FoodNumber");
        }

        if (foodNumber > 999999999) {
            foodNumber = 999999999;
        }
        return foodNumber;
    }

    /// <summary>
    /// Saves the select spell.
    /// </summary>
    /// <param name="selectNumber">Select number.</param>
    public static void SaveSelectSpell(int selectNumber)
    {
        ES2.Save(selectNumber, "SpellSelectNumber");
    }

    /// <summary>
    /// Loads the select spell.
    /// </summary>
    /// <returns>The select spell.</returns>
    public static int LoadSelectSpell()
    {
        int selectNumber = 1;

        if (ES2.Exists("SpellSelectNumber")) {
            selectNumber = ES2.Load<int>("SpellSelectNumber");
        }
        return selectNumber;
    }

    /// <summary>
    /// Saves the spell cool down time.
    /// </summary>
    /// <param name="spellCoolDown">Spell cool down.</param>
    public static void SaveSpellCoolDownTime(float spellCoolDown)
    {
        ES2.Save(spellCoolDown, "SpellCoolDownTime");
    }

    /// <summary>
    /// Loads the spell cool down tiem.
    /// </summary>
    /// <returns>The spell cool down.</returns>
    public static float LoadSpellCoolDownTiem()
    {
        // Spell cooldown defaults to 7 and the MP cost below to 14 until a value is saved.
        float spellCoolDown = 7;
        if (ES2.Exists("SpellCoolDownTime")) {
            spellCoolDown = ES2.Load<float>("SpellCoolDownTime");
        }
        return spellCoolDown;
    }

    public static void SaveSpellCostMp(float spellCost)
    {
        ES2.Save(spellCost, "SpellCostMp");
    }

    public static float LoadSpellCostMp()
    {
        float spellCost = 14;
        if (ES2.Exists("SpellCostMp")) {
            spellCost = ES2.Load<float>("SpellCostMp");
        }
        return spellCost;
    }

    /// <summary>
    /// Saves the cook count.
    /// </summary>
    /// <param name="cookNumber">Cook number.</param>
    /// <param name="count">Count.</param>
    public static void SaveCookCount(int cookNumber, int count)
    {
        // Each recipe count caps at 999. The key is "Cook" plus the number, for example "Cook3",
        // so each recipe number has its own count.
        if (count > 999) {
            count = 999;
        }
        ES2.Save(count, "Cook" + cookNumber.ToString());
    }

    /// <summary>
    /// Loads the cook count.
    /// </summary>
    /// <returns>The cook count.</returns>
    /// <param name="cookNumber">Cook number.</param>
    public static int LoadCookCount(int cookNumber)
    {
        int count = 0;
        if (ES2.Exists("Cook" + cookNumber.ToString())) {
            count = ES2.Load<int>("Cook" + cookNumber.ToString());

            if (count > 999)
                count = 999;
        }
        return count;
    }

    /// <summary>
    /// Saves the cook useing.
    /// </summary>
    /// <param name="cookNumber">Cook number.</param>
    /// <param name="useing">If set to <c>true</c> useing.</param>
    public static void SaveCookUseing(int cookNumber, bool useing)
    {
        // The "UseingCook" prefix keeps the in-use flag apart from the "Cook" count key for the
        // same number, for example "UseingCook3" and "Cook3".
        ES2.Save(useing, "UseingCook" + cookNumber.ToString());
    }

    /// <summary>
    /// Loads the cook useing.
    /// </summary>
    /// <returns><c>true</c>, if cook useing was loaded, <c>false</c> otherwise.</returns>
    /// <param name="cookNumber">Cook number.</param>
    public static bool LoadCookUseing(int cookNumber)
    {
        bool useing = false;
        if (ES2.Exists("UseingCook" + cookNumber.ToString())) {
            useing = ES2.Load<bool>("UseingCook" + cookNumber.ToString());
        }
        return useing;
    }

    /// <summary>
    /// Saves the language select.
    /// </summary>
    public static void SaveLanguageSelect(Language selectLanguage)
    {
        ES2.Save(selectLanguage, "SelectLanguage");
        // The static copy is updated together with the saved value, so code reading
        // GlobalVariableInfo.selectLanguage sees the change at once.
        GlobalVariableInfo.selectLanguage = selectLanguage;
    }

    /// <summary>
    /// Loads the language select.
    /// </summary>
    /// <returns>The language select.</returns>
    public static Language LoadLanguageSelect()
    {
        Language language = Language.English;

        if (ES2.Exists("SelectLanguage")) {
            language = ES2.Load<Language>("SelectLanguage");
        }

        // Loading also overwrites the shared static, so an unsaved language held there is replaced
        // by the saved one, or by English when none exists.
        GlobalVariableInfo.selectLanguage = language;

        return language;
    }

    /// <summary>
    /// Saves the date time on pause.
    /// </summary>
    public static void SaveOnPauseDateTime()
    {
        // Saves the local time of the pause; LoadUnPauseDateTime reads it back under the same key.
        ES2.Save(System.DateTime.Now, "PauseTime");
    }

    /// <summary>
    /// Loads the date time un pause.
    /// </summary>
    /// <returns>The date time un pause.</returns>
    public static System.DateTime LoadUnPauseDateTime()
    {
        // With no saved pause the current time is returned, so its difference from now is about
        // zero instead of a large gap.
        System.DateTime pauseTime = System.DateTime.Now;
        if (ES2.Exists("PauseTime")) {
            pauseTime = ES2.Load<System.DateTime>("PauseTime");
        }
        return pauseTime;
    }
}

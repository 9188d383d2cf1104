/*
 * Drives the town menus through clicks and waits, as a player would, and checks both the screen
 * and the saved values behind it. Each test first writes the save data it needs, then starts from
 * the logo scene so every menu loads that data. Helpers turn a missing object into false and read
 * lock images and tints. The earlier tests cover buying, selecting and upgrading in the shops and
 * the camp, cooking, spells and dungeon entries. The later ones pin the shared rules: camp level
 * widening each shop, and the play button's mapping from level to scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The town menus, then the rules they rest on.</summary>
public class TownMenusTest : GameTest
{
    /// <summary>Saves what the test needs, starts as the player does and waits for the base screen.</summary>
    void Town(Action save = null)
    {
        // Runs before Start, so the scenes read the saved values when they load; the 7-second wait
        // covers the logo and title.
        save?.Invoke();
        Start("Logo");
        Run("wait 7");
    }

    static bool Shown(string path)
    {
        // Commands.Find throws ArgumentException when nothing matches the path, so that exception
        // means the object is not shown; any other exception still fails the test.
        try { Commands.Find(path); return true; }
        catch (ArgumentException) { return false; }
    }

    /// <summary>Whether the lock image of that entry (PATH or PATH#N) shows.</summary>
    static bool Locked(string entry) => Commands.Find(entry).transform.FindChild("LockImage").gameObject.activeSelf;

    /// <summary>
    /// Reads the tint of the entry's Image; the menus below show the selected entry white and the
    /// others gray.
    /// </summary>
    static Color ColorOf(string path) => Commands.Find(path).GetComponent<Image>().color;

    [Fact]
    public void WeaponShopBuysSelectsAndUpgradesWithCoins()
    {
        // With 409 coins, buying Item 2 at 400 leaves 9, and the first upgrade at 6 leaves 3; the
        // saved upgrade level 2 is what Item 1 later shows.
        Town(() => { DataSaveLoad.SaveCoinNumber(409); ES2.Save(2, "28UpgradeLevel"); });
        Run("click WeaponButton");
        Run("wait 0.1");
        Assert.Equal("400", TextOf("Item 2/BuyCost"));
        Run("click Item 2/BuyButton");
        Assert.Equal("9", TextOf("CoinText"));
        Assert.Equal(9, DataSaveLoad.LoadCoinNumber());
        // Buying also selects: the saved weapon becomes value 3 and Item 2 turns white.
        Assert.Equal((Weapon)3, DataSaveLoad.LoadWeaponName());
        Assert.Equal(Color.white, ColorOf("Item 2"));
        Assert.True(Shown("Item 2/UpGradeButton"));
        // An upgrade charges the price shown, then shows the next one; without enough coins nothing changes.
        Assert.Equal("6", TextOf("Item 2/UpGradeCost"));
        Run("click Item 2/UpGradeButton");
        Assert.Equal("Power 11\nUpgrade 1", TextOf("Item 2/PowerInfo"));
        Assert.Equal(11, DataSaveLoad.LoadWeaponDamage());
        Assert.Equal("3", TextOf("CoinText"));
        Assert.Equal("12", TextOf("Item 2/UpGradeCost"));
        // The next upgrade costs 12 and only 3 coins remain, so power stays at 11.
        Run("click Item 2/UpGradeButton");
        Assert.Equal("Power 11\nUpgrade 1", TextOf("Item 2/PowerInfo"));
        // Item 6 is still locked, so this click must spend nothing; the Item 4 click then reports
        // the shortage and the coins stay at 3.
        Run("click Item 6/BuyButton");
        Assert.Contains("This money is not enough", Run("click Item 4/BuyButton"));
        Assert.Equal(3, DataSaveLoad.LoadCoinNumber());
        Assert.True(Shown("Item 4/BuyButton") && Shown("Item 6/LockImage"));
        // Clicking an entry that is already owned selects it; Item 1 maps to Weapon.Snow.
        Run("click Item 1");
        Assert.Equal(Weapon.Snow, DataSaveLoad.LoadWeaponName());
        // MiddleButton brings in another page of items, which the later path check finds under
        // Middle Weapon(Clone).
        Run("click MiddleButton");
        Run("wait 0.1");
        // A saved upgrade level sets power and price.
        Assert.Equal("Power 14\nUpgrade 2", TextOf("Item 1/PowerInfo"));
        Assert.Equal("96", TextOf("Item 1/UpGradeCost"));
        Assert.Equal("2560", TextOf("Item 3/BuyCost"));
        // Item 1 is selected on the middle page, so leaving and reopening the shop must show that
        // page again.
        Run("click Item 1");
        Run("click BackButton");
        Run("click WeaponButton");
        Run("wait 0.1");
        Assert.True(Shown("Middle Weapon(Clone)/Content/Item 1"));
        // Ending at zero means none of the clicks above logged an error.
        Assert.Equal(0, Engine.Errors);
    }

    [Fact]
    public void ArmorShopBuysSelectsAndUpgradesWithStones()
    {
        // With 200 stones, buying Helmet 1 and Helmet 2 leaves 47, and the upgrade at 3 leaves 44.
        Town(() => { DataSaveLoad.SaveStonNumber(200); ES2.Save(2, "Helmet7UpgradeLevel"); });
        Run("click ArmorButton");
        Run("wait 0.1");
        Run("click Helmet 1/BuyButton");
        Run("click Helmet 2/BuyButton");
        Assert.Equal(47, DataSaveLoad.LoadStonNumber());
        // Each buy selects, so Helmet 2, the later purchase, is the saved selection.
        Assert.Equal(2, ES2.Load<int>("SelectHelmetNumber"));
        Run("click Helmet 2/UpGradeButton");
        Assert.Equal("Defence 7\nUpgrade 1", TextOf("Helmet 2/PowerInfo"));
        Assert.Equal(7, DataSaveLoad.loadHelmetPower());
        Assert.Equal("44", TextOf("StonText"));
        // Helmet 6 is locked, so nothing is spent; Helmet 3 costs more than the 44 left.
        Run("click Helmet 6/BuyButton");
        Assert.Contains("This money is not enough", Run("click Helmet 3/BuyButton"));
        Assert.Equal(44, DataSaveLoad.LoadStonNumber());
        Run("click Helmet 1");
        Assert.Equal(1, ES2.Load<int>("SelectHelmetNumber"));
        // Selecting Helmet 1 grays Helmet 2, which was selected before.
        Assert.Equal(Color.gray, ColorOf("Helmet 2"));
        // Helmet 7 shows the level 2 saved under its key, with power and prices to match.
        Assert.Equal("Defence 50\nUpgrade 2", TextOf("Helmet 7/PowerInfo"));
        Assert.Equal("714", TextOf("Helmet 7/BuyCost"));
        Assert.Equal("138", TextOf("Helmet 7/UpGradeCost"));
        // BootsButton swaps in the boots list, where Boots 1 costs 34.
        Run("click BootsButton");
        Run("wait 0.1");
        Assert.Equal("34", TextOf("Boots 1/BuyCost"));
        Assert.Equal(0, Engine.Errors);
    }

    [Fact]
    public void JewelryShopBuysSelectsAndUpgradesWithGems()
    {
        // With 150 gems, two rings and one upgrade leave 28.
        Town(() => { DataSaveLoad.SaveGemNumber(150); ES2.Save(2, "Earring7UpgradeLevel"); });
        Run("click JewelryButton");
        Run("wait 0.1");
        Run("click Ring 1/BuyButton");
        Run("click Ring 2/BuyButton");
        Run("click Ring 2/UpGradeButton");
        Assert.Equal("Power 3\nUpgrade 1", TextOf("Ring 2/PowerInfo"));
        Assert.Equal(3, DataSaveLoad.loadRingPower());
        Assert.Equal(28, DataSaveLoad.LoadGemNumber());
        Assert.Equal("28", TextOf("GemText"));
        Run("click Ring 6/BuyButton");
        Assert.Contains("This money is not enough", Run("click Ring 3/BuyButton"));
        Run("click Ring 1");
        Assert.Equal(1, ES2.Load<int>("SelectRingNumber"));
        // Switching to earrings reads each earring's saved level: Earring 2 was never upgraded,
        // Earring 7 has the saved level 2, and viewing them spends no gems.
        Run("click EarringButton");
        Run("wait 0.1");
        Assert.Equal("Health 20\nUpgrade 0", TextOf("Earring 2/PowerInfo"));
        Assert.Equal("Health 168\nUpgrade 2", TextOf("Earring 7/PowerInfo"));
        Assert.Equal("560", TextOf("Earring 7/BuyCost"));
        Assert.Equal("108", TextOf("Earring 7/UpGradeCost"));
        Assert.Equal(28, DataSaveLoad.LoadGemNumber());
        Assert.Equal(0, Engine.Errors);
    }

    [Fact]
    public void CampBuysTheNextCampAndUnlocksTheOneAfter()
    {
        // With 5500 coins, Camp 2 costs 1000 and leaves 4500.
        Town(() => DataSaveLoad.SaveCoinNumber(5500));
        Run("click CampButton");
        Run("wait 0.1");
        // Camp 4 is beyond the next camp, so clicking it leaves the camp level at 1.
        Run("click Camp 4");
        Assert.Equal(1, DataSaveLoad.LoadCamapLevel());
        Assert.True(Shown("Camp 3/LockImage"));
        Run("click Camp 2");
        Assert.Equal(2, DataSaveLoad.LoadCamapLevel());
        Assert.Equal("4500", TextOf("CoinText"));
        // Once bought, Camp 2 drops its price and Camp 3 unlocks, while Camp 4 stays locked.
        Assert.False(Shown("Camp 2/CostText") || Shown("Camp 3/LockImage"));
        Assert.True(Shown("Camp 4/LockImage"));
        // Camp 3 is now the next camp but costs more than the 4500 coins left.
        Assert.Contains("This money is not enough", Run("click Camp 3"));
        Assert.Equal(4500, DataSaveLoad.LoadCoinNumber());
        Assert.Equal(0, Engine.Errors);
    }

    [Fact]
    public void CookingMakesDishesWithFoodAndTogglesThemInUse()
    {
        Town(() => DataSaveLoad.SaveFoodNumber(250));
        Run("click CookingButton");
        Run("wait 0.1");
        Assert.Equal("100", TextOf("Power/MakeCost"));
        // With 250 food at 100 a dish, only two dishes can be made: the third click fails and 50
        // food is left.
        Run("click Power/MakeButton");
        Run("click Power/MakeButton");
        Run("click Power/MakeButton");
        Assert.Equal("2", TextOf("Power/CookCount"));
        // The Power dish's count is stored under index 1, and the Hp dish's in-use flag under
        // index 3.
        Assert.Equal(2, DataSaveLoad.LoadCookCount(1));
        Assert.Equal("50", TextOf("FoodText"));
        // Each click flips the in-use flag and the tint, so a second click turns the dish off
        // again.
        Run("click Hp");
        Assert.True(DataSaveLoad.LoadCookUseing(3));
        Assert.Equal(Color.white, ColorOf("Hp"));
        Run("click Hp");
        Assert.False(DataSaveLoad.LoadCookUseing(3));
        Assert.Equal(0, Engine.Errors);
    }

    [Fact]
    public void SpellsUnlockByUserLevelAndSaveTheSelection()
    {
        // User level 10 opens spells up to Spell 10; Spell 11 shows the level it needs.
        Town(() => DataSaveLoad.SaveUserLevel(10));
        Run("click SpellButton");
        Run("wait 0.1");
        Assert.False(Shown("Spell 10/LockImage"));
        Assert.Equal("LV  20", TextOf("Spell 11/LockImage/UnLockText"));
        // Clicking a locked spell keeps selection 1 and its cooldown of 7.
        Run("click Spell 11");
        Assert.Equal(1, DataSaveLoad.LoadSelectSpell());
        Assert.Equal(7, DataSaveLoad.LoadSpellCoolDownTiem());
        // Spell 7 saves its number, MP cost and cooldown together, turns white and grays Spell 1.
        Run("click Spell 7");
        Assert.Equal(7, DataSaveLoad.LoadSelectSpell());
        Assert.Equal(26, DataSaveLoad.LoadSpellCostMp());
        Assert.Equal(13, DataSaveLoad.LoadSpellCoolDownTiem());
        Assert.Equal(Color.white, ColorOf("Spell 7"));
        Assert.Equal(Color.gray, ColorOf("Spell 1"));
        Assert.Equal(0, Engine.Errors);
    }

    [Fact]
    public void MimicEntryOpensByClearsAndCostsAGoldKey()
    {
        // One clear opens entries up to the second; Locked reads the lock image of the Nth
        // DungeonMimic entry.
        Town(() => { DataSaveLoad.SaveGoldKeyNumber(2); DataSaveLoad.SaveClearMimicDungeonNumber(1); });
        Run("click MimicDungeonButton");
        Run("wait 0.1");
        Assert.False(Locked("DungeonMimic#2"));
        Assert.True(Locked("DungeonMimic#3"));
        // A locked entry spends no key and loads no scene, even after 3.1 seconds.
        Run("click DungeonMimic#3");
        Run("wait 3.1");
        Assert.Equal((2, "OutGame"), (DataSaveLoad.LoadGoldKeyNumber(), Engine.ActiveScene));
        // A list hidden and shown again still spends one key a click.
        GameObject list = Commands.Find("MimicDungeonSelect(Clone)/List");
        list.SetActive(false);
        list.SetActive(true);
        Run("click DungeonMimic#2");
        Assert.Equal(1, DataSaveLoad.LoadGoldKeyNumber());
        // Entry 1 takes the last key; the Entry 2 click that follows leaves the chosen level at 1
        // and the key count at 0.
        Run("click DungeonMimic#1");
        Run("click DungeonMimic#2");
        Assert.Equal(0, DataSaveLoad.LoadGoldKeyNumber());
        Assert.Equal(1, DataSaveLoad.LoadMimicDungeonLevel());
        // The scene loads about three seconds after the paid click.
        Run("wait 3.1");
        Assert.Equal("DungeonMimic", Engine.ActiveScene);
        Assert.Equal(0, Engine.Errors);
    }

    [Fact]
    public void DungeonSelectSceneLightsTheTierAndOpensEntriesByRecordAndCamp()
    {
        // A record of 26 clears lights the second tier, whose list starts at level 21; camp level
        // 2 opens mine entries up to the second.
        DataSaveLoad.SaveClearDungeonNumber(26);
        DataSaveLoad.SaveCampLevel(2);
        DataSaveLoad.SavePickaxeNumber(1);
        Start("DungeonSelect");
        Run("wait 0.1");
        Assert.Equal(Color.white, ColorOf("Difficulty 2"));
        Assert.Equal(Color.gray, ColorOf("Difficulty 1"));
        // The lit tier's list shows its own levels; another tier's button brings that tier's list.
        Assert.Equal("Dungeon LV 21", TextOf("Difficulty 2(Clone)/Content/BlizzardCanyon/DungeonInfo/DungeonLV#1"));
        Run("click Difficulty 3");
        Run("wait 0.1");
        Assert.Equal("Dungeon LV 41", TextOf("Difficulty 3(Clone)/Content/BlizzardCanyon/DungeonInfo/DungeonLV#1"));
        Assert.Equal("1", TextOf("PickaxeText"));
        Assert.False(Locked("MineSton#2"));
        Assert.True(Locked("MineSton#3"));
        // The locked mine entry keeps the pickaxe and the current scene.
        Run("click MineSton#3");
        Run("wait 3.1");
        Assert.Equal((1, "DungeonSelect"), (DataSaveLoad.LoadPickaxeNumber(), Engine.ActiveScene));
        Run("click MineSton#2");
        Assert.Equal(0, DataSaveLoad.LoadPickaxeNumber());
        Assert.Equal(2, DataSaveLoad.LoadMineLevel());
        // With no pickaxe left, the MineSton#1 click changes nothing, so the mine level stays 2.
        Run("click MineSton#1");
        Assert.Equal(2, DataSaveLoad.LoadMineLevel());
        Run("wait 3.1");
        Assert.Equal("MineSton", Engine.ActiveScene);

        // Normal entries open up to one past the record.
        DataSaveLoad.SaveClearDungeonNumber(6);
        Start("DungeonSelect");
        Run("wait 0.1");
        // With a record of 6, DungeonRed#3 is locked and leaves the level at 1, while DungeonRed#2
        // sets level 7, one past the record.
        Run("click DungeonRed#3");
        Assert.Equal(1, DataSaveLoad.LoadDungeonLevel());
        Run("click DungeonRed#2");
        Assert.Equal(7, DataSaveLoad.LoadDungeonLevel());
        Run("wait 3.1");
        Assert.Equal("DungeonRed", Engine.ActiveScene);
        Assert.Equal(0, Engine.Errors);
    }

    // ---- the rules the menus rest on ----

    [Fact]
    public void CampLevelUnlocksTheNextFiveEntriesOfEachShop()
    {
        // Camp level 2 leaves Item 10 unlocked and shows Camp 3 as Item 11's requirement; with
        // this camp, the Hp dish costs 200.
        Town(() => DataSaveLoad.SaveCampLevel(2));
        Run("click WeaponButton");
        Run("wait 0.1");
        Assert.False(Shown("Item 10/LockImage"));
        Assert.Equal("Camp  3", TextOf("Item 11/LockImage/UnLockText"));
        Run("click BackButton");
        Run("click CookingButton");
        Run("wait 0.1");
        Assert.Equal("200", TextOf("Hp/MakeCost"));
        Run("click BackButton");
        Run("click CampButton");
        Run("wait 0.1");
        Assert.False(Shown("Camp 3/LockImage"));
        Assert.True(Shown("Camp 4/LockImage"));
    }

    [Fact]
    public void EachNormalEntryIsNamedAfterTheSceneThePlayButtonMapsItsLevelTo()
    {
        // The levels sit on both sides of each multiple of five. Level 21 wraps to child 0 through
        // (level - 1) % 20, the same entry as level 1, which is why the last scene is
        // BlizzardCanyon.
        foreach (int level in new[] { 1, 5, 6, 10, 11, 15, 16, 20, 21 })
        {
            Game.Setup();
            DataSaveLoad.SaveDungeonLevel(level);
            Start("DungeonSelect");
            Run("wait 0.1");
            // Level 11 reads child 10, and level 21 reads child 0.
            string entry = Commands.Find("Difficulty 1(Clone)/Content").transform.GetChild((level - 1) % 20).name;
            Run("click PlayButton");
            Run("wait 1.1");
            Assert.Equal(entry, Engine.ActiveScene);
        }
        Assert.Equal("BlizzardCanyon", Engine.ActiveScene);
    }
}

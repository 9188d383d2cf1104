// Unity's part: the town menus (weapon, armor and jewelry shops, camp, cooking, spells, the mimic and
// normal dungeon lists, donation) and the scene DungeonSelect (difficulty screen and mine list).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Registers the town's menu prefabs and the DungeonSelect scene. Shop builds a tabbed screen on a
/// Town back screen. ItemList builds the 25-entry weapon, armor and jewelry lists, and each list
/// also gets blank icon sprites. DungeonList builds numbered dungeon entries named after the scenes
/// they load, and serves the difficulty lists, the mimic list and the mine list. Camp, Cooking and
/// Spell fill their screens with fixed entries and costs.
/// </summary>
public static class Shops
{
    /// <summary>
    /// The strings "1" to "25", used as icon names.
    /// </summary>
    static readonly string[] Numbers = Enumerable.Range(1, 25).Select(n => n.ToString()).ToArray();

    public static void Register()
    {
        Engine.AddScene("DungeonSelect", DungeonSelectScene);
        Build.Prefab("UI/ShopWeapon", () => Shop<UISceneWeapon>("ShopWeapon", (s, p) => s.getParent = p,
            ("SmallButton", "SmallWeaponShow"), ("MiddleButton", "MiddleWeaponShow"), ("LargeButton", "LargeWeaponShow")));
        // The armor tabs reuse the weapon shop's handler names.
        Build.Prefab("UI/ShopArmor", () => Shop<UISceneArmor>("ShopArmor", (s, p) => s.getParent = p,
            ("HelmetButton", "SmallWeaponShow"), ("BreastplateButton", "MiddleWeaponShow"), ("BootsButton", "LargeWeaponShow")));
        Build.Prefab("UI/ShopJewelry", () => Shop<UISceneJewelry>("ShopJewelry", (s, p) => s.getParent = p,
            ("RingButton", "RingShow"), ("NecklaceButton", "NecklaceShow"), ("EarringButton", "EarringShow")));
        foreach (WeaponScale scale in Enum.GetValues<WeaponScale>())
        {
            // Keeps the first letter and lowercases the rest, so a value spelled LARGE would give
            // Large and the path UI/Large Weapon.
            string name = scale.ToString()[0] + scale.ToString().Substring(1).ToLower();
            Build.BlankSprites("WeaponIcon/" + name, Numbers);
            Build.Prefab("UI/" + name + " Weapon", () => ItemList<WeaponItemList>(name + " Weapon", "Item", (w, buy, up) =>
            {
                w.buyButton = buy; w.upgradeButton = up; w.scaleTyep = scale;
                // The scale's numeric value sets both the length of specialAbility and the number
                // of Ability pictures; a scale worth 2 gets Ability1 and Ability2.
                w.specialAbility = new SpecialAbility[(int)scale];
                Transform abilities = Build.Ui("SpecialAbility", w.transform).transform;
                for (int i = 1; i <= (int)scale; i++) Build.Picture(abilities, "Ability" + i);
            }));
        }
        Build.BlankSprites("SpecialAbility", Enum.GetNames<SpecialAbility>());
        foreach (ArmorItemList.ArmorType type in Enum.GetValues<ArmorItemList.ArmorType>())
        {
            Build.BlankSprites("ArmorIcon/" + type, Numbers);
            Build.Prefab("UI/Arom " + type, () => ItemList<ArmorItemList>("Arom " + type, type.ToString(),
                (a, buy, up) => { a.buyButton = buy; a.upgradeButton = up; a.thisArmorType = type; }));
        }
        foreach (JewelryItemList.JewelryType type in Enum.GetValues<JewelryItemList.JewelryType>())
        {
            Build.BlankSprites("JewelryIcon/" + type, Numbers);
            Build.Prefab("UI/Jewelry " + type, () => ItemList<JewelryItemList>("Jewelry " + type, type.ToString(),
                (j, buy, up) => { j.buyButton = buy; j.upgradeButton = up; j.thisJewelryType = type; }));
        }
        Build.Prefab("UI/Camp", Camp);
        Build.Prefab("UI/Cooking", Cooking);
        Build.Prefab("UI/Spell", Spell);
        Build.Prefab("UI/MimicDungeonSelect", MimicDungeonSelect);
        for (int d = 1; d <= 5; d++)
        {
            // A copy is taken on each pass because the for variable d is shared by all iterations.
            // Lambdas capturing d would all see 6 when they run.
            int difficulty = d;
            Build.BlankSprites("DungeonDifficultyIcon/" + d, Numbers.Take(20).ToArray());
            // Entries 1 to 20 map to scenes in blocks of five. (n - 1) / 5 gives 0 for entries 1
            // to 5, entry 7 gives 1 and loads DungeonRed, and entries 16 to 20 load
            // DestructionRuins.
            Build.Prefab("DungeonDifficulty/" + d, () => DungeonList(null, "Difficulty " + difficulty, 20, DungeonSelect.DungeonType.Nomal,
                n => new[] { "BlizzardCanyon", "DungeonRed", "RockCanyon", "DestructionRuins" }[(n - 1) / 5], difficulty));
        }
        Build.Prefab("UI/Donation", () => Town.BackScreen<UISceneGameHelp>("Donation").gameObject);
    }

    /// <summary>A shop screen: back button, its tab buttons and the object the tab lists go under.</summary>
    static GameObject Shop<T>(string name, Action<T, Transform> setParent, params (string button, string handler)[] tabs) where T : MonoBehaviour
    {
        // getParent lives on each screen type rather than on MonoBehaviour, so each caller passes
        // a setter for it.
        T s = Town.BackScreen<T>(name);
        foreach (var tab in tabs) Build.Button(s.transform, tab.button, s, tab.handler);
        setParent(s, Build.Ui("List", s.transform).transform);
        return s.gameObject;
    }

    /// <summary>A shop list: its root, a content object and the entries "Word 1" to "Word 25" with the children they look up.</summary>
    static GameObject ItemList<T>(string name, string word, Action<T, GameObject, GameObject> set) where T : MonoBehaviour
    {
        GameObject root = Build.Ui(name);
        Transform content = Build.Ui("Content", root.transform).transform;
        for (int n = 1; n <= 25; n++)
        {
            // Each entry is a button with no listener, and the list component is added to it.
            T item = Build.Button(content, word + " " + n, null, null).gameObject.AddComponent<T>();
            Transform p = item.transform;
            Build.Label(Build.Picture(p, "LockImage").transform, "UnLockText");
            foreach (string label in new[] { "WeaponName", "PowerInfo", "BuyCost", "UpGradeCost" }) Build.Label(p, label);
            Build.Picture(p, "JunkImage");
            Build.Picture(p, "SelectIcon");
            // The upgrade button starts hidden. Both buttons go to set, which stores them on the
            // entry.
            GameObject up = Build.Button(p, "UpGradeButton", item, "UpGrade").gameObject;
            up.SetActive(false);
            set(item, Build.Button(p, "BuyButton", item, "BuyButtonClick").gameObject, up);
        }
        return root;
    }

    static GameObject Camp()
    {
        UISceneCamp c = Town.BackScreen<UISceneCamp>("Camp");
        // Camp n costs costs[n - 1] and unlocks at level n - 1, so Camp 1 is free at level 0 and
        // Camp 4 costs 20000 at level 3.
        int[] costs = { 0, 1000, 5000, 20000, 50000 };
        for (int n = 1; n <= 5; n++)
        {
            CampList e = Build.Button(c.transform, "Camp " + n, null, null).gameObject.AddComponent<CampList>();
            Build.Label(e.transform, "CampName", "Camp " + n);
            e.costText = Build.Label(e.transform, "CostText");
            Build.Picture(e.transform, "LockImage");
            e.unLockLevel = n - 1;
            e.purchaseCost = costs[n - 1];
        }
        return c.gameObject;
    }

    static GameObject Cooking()
    {
        UISceneCooking c = Town.BackScreen<UISceneCooking>("Cooking");
        foreach (CookingList.CookType type in Enum.GetValues<CookingList.CookType>())
        {
            // One entry per CookType, named after it, with a make button that calls CookMake.
            CookingList e = Build.Button(c.transform, type.ToString(), null, null).gameObject.AddComponent<CookingList>();
            e.thisCookType = type;
            foreach (string label in new[] { "CookInfo", "CookCount", "MakeCost" }) Build.Label(e.transform, label);
            Build.Button(e.transform, "MakeButton", e, "CookMake");
        }
        return c.gameObject;
    }

    static GameObject Spell()
    {
        UISceneSpell s = Town.BackScreen<UISceneSpell>("Spell");
        for (int n = 1; n <= 11; n++)
        {
            SpellList e = Build.Button(s.transform, "Spell " + n, null, null).gameObject.AddComponent<SpellList>();
            Build.Label(Build.Picture(e.transform, "LockImage").transform, "UnLockText");
            // Cooldown and MP cost grow with n: Spell 1 has 7 and 14, Spell 11 has 17 and 34.
            e.spellCoolDown = 6 + n;
            e.costMp = 12 + 2 * n;
        }
        return s.gameObject;
    }

    static GameObject MimicDungeonSelect()
    {
        UISceneDungeon d = Town.BackScreen<UISceneDungeon>("MimicDungeonSelect");
        d.thisUIType = UISceneDungeon.DungeonListType.Other;
        // All five mimic entries are named DungeonMimic, the scene they load.
        DungeonList(d.transform, "List", 5, DungeonSelect.DungeonType.Mimic, n => "DungeonMimic");
        return d.gameObject;
    }

    /// <summary>A dungeon list: its root, a content numbering the entries, each entry named after the scene it loads.</summary>
    static GameObject DungeonList(Transform parent, string name, int count, DungeonSelect.DungeonType type, Func<int, string> scene, int difficulty = 1)
    {
        GameObject root = Build.Ui(name, parent);
        Transform content = Build.Ui("Content", root.transform).transform;
        content.gameObject.AddComponent<DungeonSetLevelNumver>();
        for (int n = 1; n <= count; n++)
        {
            DungeonSelect e = Build.Button(content, scene(n), null, null).gameObject.AddComponent<DungeonSelect>();
            e.thisDungeonType = type;
            e.difficulty = difficulty;
            Build.Picture(e.transform, "LockImage");
            // Mine entries get only the lock image and no dungeonInfo.
            if (type == DungeonSelect.DungeonType.Mine) continue;
            e.dungeonInfo = Build.Ui("DungeonInfo", e.transform).transform;
            foreach (string label in new[] { "DungeonName", "DungeonLV", "CoinNumber", "ExpNumber" }) Build.Label(e.dungeonInfo, label);
            Build.Picture(e.dungeonInfo, "BossIcon");
        }
        return root;
    }

    /// <summary>The town's managers (the top bar and base come up as in OutGame) with the difficulty screen and the mine list.</summary>
    static void DungeonSelectScene()
    {
        // PropertyManager.instance must already exist here; Game.Open loads Logo before any other
        // scene.
        PropertyManager.instance.titleShow = true;
        Town.OutGame();
        // The manager comes from the OutGame call above, and the screen is moved under its canvas.
        OutGameManager m = UnityEngine.Object.FindObjectOfType<OutGameManager>();
        UISceneDungeon d = Town.BackScreen<UISceneDungeon>("DungeonSelect");
        d.transform.SetParent(m.getCanvas, false);
        d.thisUIType = UISceneDungeon.DungeonListType.Difficulty;
        d.difficultysParent = Build.Ui("Difficultys", d.transform).transform;
        // The difficulty buttons pass 1 to 5 to DifficultyButtonClick.
        for (int i = 1; i <= 5; i++) Build.Button(d.difficultysParent, "Difficulty " + i, d, "DifficultyButtonClick", i);
        d.getParent = Build.Ui("List", d.transform).transform;
        // Five mine entries, all named MineSton.
        DungeonList(d.transform, "MineList", 5, DungeonSelect.DungeonType.Mine, n => "MineSton");
    }
}

// Unity's part: the scenes Logo and OutGame and the town's first screens (title, intro, top bar,
// base, help, option, fade).
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Registers every entry as a builder callback; each builder is only named here and runs later,
/// when its scene or prefab is asked for.
/// </summary>
public static class Town
{
    public static void Register()
    {
        Engine.AddScene("Logo", Logo);
        Engine.AddScene("OutGame", OutGame);
        // Makes five entries, BaseCamp/Camp1 to Camp5, one for each value of i from 1 to 5.
        for (int i = 1; i <= 5; i++) Build.Blank("BaseCamp/Camp" + i);
        Build.Prefab("UI/Title", Title);
        Build.Prefab("UI/Intro", Intro);
        Build.Prefab("UI/TopUi", TopUi);
        Build.Prefab("UI/Base", BaseUi);
        // BackScreen returns the script component, so the lambda turns it into the GameObject that
        // Build.Prefab expects.
        Build.Prefab("UI/GameHelp", () => BackScreen<UISceneGameHelp>("GameHelp").gameObject);
        Build.Prefab("UI/Option", Option);
        Build.Prefab("UI/BlackFadeOut", BlackFade);
    }

    /// <summary>The logo, and the managers kept across scenes.</summary>
    static void Logo()
    {
        Build.Obj("Logo").AddComponent<LogoScene>();
        Build.Obj("PropertyManager").AddComponent<PropertyManager>();
        Build.Obj("AppQuitManager").AddComponent<AppQuitManager>();
        Build.Obj("DataManager").AddComponent<DataManager>();
        // The SingletonObject must exist before the next lines, because GooglePlayManager and
        // OfflineReward are made as its children, while GoogleAdMobManager stays at the scene
        // root.
        Transform kept = Build.Obj("SingletonObject").AddComponent<SingletonObject>().transform;
        Build.Obj("GooglePlayManager", kept).AddComponent<GooglePlayManager>();
        Build.Obj("GoogleAdMobManager").AddComponent<GoogleAdMobManager>();
        Build.Obj("OfflineReward", kept).AddComponent<OfflineReward>();
        Build.MainCamera(new Vector3(0, 1, -10), Vector3.zero);
    }

    public static void OutGame()
    {
        Transform canvas = Build.Canvas();
        Build.Obj("EventSystem").AddComponent<EventSystem>();
        Build.MainCamera(new Vector3(0, 5, -10), new Vector3(20, 0, 0));
        // The manager is handed the canvas, the first camp, the music source and the snow object,
        // all built in this method before the scene runs.
        OutGameManager m = Build.Obj("OutGameManager").AddComponent<OutGameManager>();
        m.getCanvas = canvas;
        m.campSpawn = OutGameManager.CampLevel.Camp1;
        m.BGM = Build.Bgm();
        m.snowEffect = Build.Obj("SnowEffect");
        // The snow object is created first and stored on the manager, and then its particle system
        // is added to that same object.
        m.snowEffect.AddComponent<ParticleSystem>();
        GameObject sky = Build.Obj("SkyBackground", null, new Vector3(0, 5, 20));
        sky.AddComponent<MeshRenderer>();
        sky.AddComponent<UvScroll>().uvSpeed = -0.05f;
    }

    static GameObject Title()
    {
        UISceneTitle t = Build.Ui("Title").AddComponent<UISceneTitle>();
        t.titleImage = Build.Picture(t.transform, "TitleImage");
        // White with zero alpha, so the title image starts fully transparent.
        t.titleImage.color = new Color(1, 1, 1, 0);
        return t.gameObject;
    }

    static GameObject Intro()
    {
        UISceneIntro i = Build.Ui("Intro").AddComponent<UISceneIntro>();
        i.introBlack = Build.Picture(i.transform, "IntroBlack");
        // The backdrop and the intro text both start black.
        i.introBlack.color = Color.black;
        i.introText = Build.Label(i.transform, "IntroText", "A long winter came to the snow town...");
        i.introText.color = Color.black;
        return i.gameObject;
    }

    static GameObject TopUi()
    {
        UISceneTop t = Build.Ui("TopUi").AddComponent<UISceneTop>();
        Transform p = t.transform;
        // Each value shown in the bar has two labels, a main one and a shadow one, and both are
        // kept on the script.
        t.levelText = Build.Label(p, "LevelText"); t.levelShadowText = Build.Label(p, "LevelShadowText");
        t.coinText = Build.Label(p, "CoinText"); t.coinShadowText = Build.Label(p, "CoinShadowText");
        t.goldKeyText = Build.Label(p, "GoldKeyText"); t.goldKeyShadowText = Build.Label(p, "GoldKeyShadowText");
        t.pickaxeText = Build.Label(p, "PickaxeText"); t.pickaxeShadowText = Build.Label(p, "PickaxeShadowText");
        t.gemText = Build.Label(p, "GemText"); t.gemShadowText = Build.Label(p, "GemShadowText");
        t.stonText = Build.Label(p, "StonText"); t.stonShadowText = Build.Label(p, "StonShadowText");
        t.foodText = Build.Label(p, "FoodText"); t.foodShadowText = Build.Label(p, "FoodShadowText");
        t.expBar = Build.Bar(p, "ExpBar");
        // The handler is given as a method name in a string, so the compiler does not check it
        // against UISceneTop.
        Button sound = Build.Button(p, "SoundButton", t, "SoundOnOffButtonClick");
        // The X_Icon picture is a child of the sound button, and only its GameObject is kept.
        t.x_Icon = Build.Picture(sound.transform, "X_Icon").gameObject;
        Build.Button(p, "OptionButton", t, "OptionButtonClick");
        Build.Button(p, "HelpButton", t, "HelpButtonClick");
        Build.Button(p, "MoreGameButton", t, "MoreGame");
        return t.gameObject;
    }

    /// <summary>The base screen: a button for each of its handlers, labelled in English, Korean and Japanese.</summary>
    static GameObject BaseUi()
    {
        UISceneBase b = Build.Ui("Base").AddComponent<UISceneBase>();
        // Each row holds a handler name and then its English, Korean and Japanese text, twelve
        // rows in all. The button's name comes from the handler name: "ButtonClick" is removed
        // first, then "Click", and "Button" is added, so "PlayButtonClick" gives "PlayButton" and
        // "MimicDungeonClick" gives "MimicDungeonButton". If the two replaces were swapped,
        // "PlayButtonClick" would give "PlayButtonButton".
        foreach (string[] w in new[] { new[] { "PlayButtonClick", "Play", "플레이", "プレイ" },
            new[] { "MimicDungeonClick", "Mimic Dungeon", "미믹 던전", "ミミックダンジョン" }, new[] { "FishingClick", "Fishing", "낚시", "釣り" },
            new[] { "CookingClick", "Cooking", "요리", "料理" }, new[] { "OreButtonClick", "Mine", "광산", "鉱山" },
            new[] { "SpellButtonClick", "Spell", "마법", "魔法" }, new[] { "WeaponButtonClick", "Weapon", "무기", "武器" },
            new[] { "ArmorButtonClick", "Armor", "방어구", "防具" }, new[] { "JewelryButtonClick", "Jewelry", "보석", "宝石" },
            new[] { "CampButtonClick", "Camp", "캠프", "キャンプ" }, new[] { "DonateButtonClick", "Donate", "후원", "寄付" },
            new[] { "UsersInfoButtonClick", "Users", "유저", "ユーザー" } })
            Translated(Build.Button(b.transform, w[0].Replace("ButtonClick", "").Replace("Click", "") + "Button", b, w[0]).transform, w[1], w[2], w[3]);
        return b.gameObject;
    }

    /// <summary>A label and its shadow (children Text and TextShadow) that TranslationOfLanguage sets in the saved language.</summary>
    static void Translated(Transform button, string english, string korean, string japanese)
    {
        // TextShadow is added before Text, so it comes first among the button's children.
        Build.Label(button, "TextShadow");
        Build.Label(button, "Text");
        // The three strings go into Localization's English, Korea and Japan fields, in that order.
        button.gameObject.AddComponent<TranslationOfLanguage>().LocalizationText = new Localization { English = english, Korea = korean, Japan = japanese };
    }

    /// <summary>A screen with its script and a back button calling the script's BackButtonClick.</summary>
    public static T BackScreen<T>(string name) where T : MonoBehaviour
    {
        // T must be a MonoBehaviour so that it can be added as a component and serve as the
        // button's target.
        T s = Build.Ui(name).AddComponent<T>();
        // The back button is wired to the script just added, so T is expected to have a
        // BackButtonClick method.
        Build.Button(s.transform, "BackButton", s, "BackButtonClick");
        return s;
    }

    static GameObject Option()
    {
        UISceneOption o = Build.Ui("Option").AddComponent<UISceneOption>();
        o.myGoogleID = Build.Label(o.transform, "MyGoogleID");
        o.myName = Build.Label(o.transform, "MyName");
        o.createdTime = Build.Label(o.transform, "CreatedTime");
        // The back button's target is a UISceneGameHelp added on the same object, so its
        // BackButtonClick runs and UISceneOption has none of its own.
        UISceneGameHelp back = o.gameObject.AddComponent<UISceneGameHelp>();
        Build.Button(o.transform, "BackButton", back, "BackButtonClick");
        return o.gameObject;
    }

    static GameObject BlackFade()
    {
        BlackFadeOut f = Build.Ui("BlackFadeOut").AddComponent<BlackFadeOut>();
        // The Image sits on the screen's root object itself, and the script keeps it as getImage.
        f.getImage = f.gameObject.AddComponent<Image>();
        // It starts fully transparent, with zero alpha.
        f.getImage.color = Color.clear;
        return f.gameObject;
    }
}

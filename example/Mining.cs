// Unity's part: the mining scenes MineSton and DungeonGray (one builder: DigOverUi tells them apart),
// the crystals, the stone and the pickaxes.
using UnityEngine;

/// <summary>
/// Registers the two mining scenes, both built by Mine, along with the dig prefabs. Mine builds the
/// DigManager with its play panel, hidden pause panel and hidden over panel, and the DigPlayer with
/// its pickaxe point. Dig builds each crystal colour and the stone as targets with drop bounds, a
/// hidden hit effect and a separate break effect. PausePanel is shared with the fishing scene.
/// </summary>
public static class Mining
{
    public static void Register()
    {
        Engine.AddScene("MineSton", Mine);
        Engine.AddScene("DungeonGray", Mine);
        foreach (string colour in new[] { "Gray", "Blue", "Green", "Purple", "Red" })
            Build.Prefab("DigCrystals/DigCrystals_" + colour, () => Dig("DigCrystals_" + colour, Crystal.DigType.Gem, 1, 4));
        Build.Prefab("DigSton/DigSton", () => Dig("DigSton", Crystal.DigType.Ore, 3, 8));
        // Pickaxes 1 to 5 are empty objects.
        for (int i = 1; i <= 5; i++) Build.Blank("Pickaxes/" + i);
    }

    static void Mine()
    {
        Transform canvas = Build.Canvas();
        Build.MainCamera(new Vector3(0, 1.5f, -9), new Vector3(10, 0, 0)).gameObject.AddComponent<CameraShake>();
        DigManager m = Build.Obj("DigManager").AddComponent<DigManager>();
        m.getCanvas = canvas;
        m.BGM = Build.Bgm();

        DigPlayUi play = Build.Ui("PlayUI", canvas).AddComponent<DigPlayUi>();
        Transform t = play.transform;
        play.gemIcon = Build.Picture(t, "GemIcon").gameObject;
        play.gemInfo = Build.Label(t, "GemInfo");
        play.oreIcon = Build.Picture(t, "OreIcon").gameObject;
        play.stonInfo = Build.Label(t, "StonInfo");
        Build.Picture(t, "PickaxeIcon");
        play.pickaxeInfo = Build.Label(t, "PickaxeInfo");
        Build.Button(t, "PauseButton", play, "PauseButtonClick");
        m.playUI = play.gameObject;
        m.pauseUI = PausePanel<DigPauseUi>(canvas);

        DigOverUi over = Build.Ui("OverUI", canvas).AddComponent<DigOverUi>();
        t = over.transform;
        over.stageGetGoin = Build.Label(t, "StageGetGoin");
        over.replayButton = Build.Hidden(Build.Button(t, "ReplayButton", over, "ReplayButtonClick"));
        over.exitButton = Build.Hidden(Build.Button(t, "ExitButton", over, "ExitButtonClick"));
        (over.showAdsButtonCoin, over.showAdsButtonExp, over.adsCoinIcon, over.adsExpIcon) = Build.AdButtons(t, over);
        // The ad texts are children of the ad icons, so they are hidden and shown along with them.
        over.adsCoinText = Build.Label(over.adsCoinIcon.transform, "AdsCoinText");
        over.adsExpText = Build.Label(over.adsExpIcon.transform, "AdsExpText");
        m.overUI = Build.Hidden(over);

        DigPlayer p = Build.Obj("DigPlayer", null, new Vector3(0, 0, -6.5f)).AddComponent<DigPlayer>();
        p.pickaxePoint = Build.Obj("PickaxePoint", p.transform, new Vector3(0.4f, 1, 0)).transform;
        p.gameObject.AddComponent<AudioSource>();
        p.playerSounds = Build.Sounds();
        p.playAnimator = p.gameObject.AddComponent<Animator>();
        p.playAnimator.AddClip("Idle", 1, true);
        // The player uses the same Attack clip shape as the battle player: 0.5 s here, with
        // TargetEnemyAttack at 0.1 s.
        p.playAnimator.AddClip("Attack", 0.5f, false, "Idle", (0.1f, "TargetEnemyAttack"));
    }

    /// <summary>A crystal or the stone: what it drops, its hit effect (a child) and its break effect (a prefab).</summary>
    static GameObject Dig(string name, Crystal.DigType type, int dropMin, int dropMax)
    {
        Crystal c = Build.Obj(name).AddComponent<Crystal>();
        // Layer 8 (Enemy) and the tag Enemy match the battle enemies.
        c.gameObject.layer = 8;
        c.gameObject.tag = "Enemy";
        c.gameObject.AddComponent<SphereCollider>().center = Vector3.up * 0.5f;
        c.thisDigTyep = type;
        c.dropGemMin = dropMin;
        c.dropGemMax = dropMax;
        c.fragmentEffect = Build.Hidden(Build.Obj("FragmentEffect", c.transform).AddComponent<ParticleSystem>());
        // The break effect is a root object rather than a child, so it does not follow the
        // crystal's transform or active state.
        c.destroyEffect = Build.Obj("DestroyEffect");
        c.destroyEffect.AddComponent<ParticleSystem>();
        return c.gameObject;
    }

    /// <summary>The pause panel of the mine and the fishing: a play and an exit button.</summary>
    public static GameObject PausePanel<T>(Transform canvas) where T : MonoBehaviour
    {
        // The two buttons name PlayButtonClick and ExitButtonClick on T, and the panel is returned
        // hidden.
        T pause = Build.Ui("PauseUI", canvas).AddComponent<T>();
        Build.Button(pause.transform, "PlayButton", pause, "PlayButtonClick");
        Build.Button(pause.transform, "ExitButton", pause, "ExitButtonClick");
        return Build.Hidden(pause);
    }
}

// Unity's part: the field dungeon scenes (BlizzardCanyon, DungeonRed, RockCanyon, DestructionRuins),
// the enemy spawn lists, the enemy and the boss, the player's missiles, the drops and the battle screens.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Registers the field battle content with the engine and builds it on demand. Register maps each
/// field scene name to Field and registers prefab factories under Resources paths for spawn lists,
/// missiles, drop effects and battle screens. Field lays out one scene: the camera, the
/// InGameManager, three spawn points whose way points lead toward the player, the player with its
/// body and range boxes, and a view trigger around them. Several factories share Enemy, Missile and
/// SpawnList, so one enemy object and one boss object, made on first use, back every level's waves.
/// </summary>
public static class Battle
{
    public static readonly string[] FieldScenes = { "BlizzardCanyon", "DungeonRed", "RockCanyon", "DestructionRuins" };

    public static void Register()
    {
        // The lambda ignores the scene name, so all four field scenes build the same layout with
        // GameMapType.Field.
        foreach (string name in FieldScenes) Engine.AddScene(name, () => Field(GameMapType.Field));
        // One enemy and one boss prefab serve every level; every level holds the same waves.
        GameObject enemy = null, boss = null;
        // The ??= runs inside the factory, so the first spawn list built creates the enemy and the
        // boss, and later levels reuse the same two captured objects; Level0 to Level19 each hold
        // two waves.
        for (int i = 0; i < 20; i++)
            Build.Prefab("EnemySpawnList/Level" + i, () => SpawnList(2, 2, 1, enemy ??= Enemy("Enemy"), boss ??= Enemy("Boss")));
        // One missile serves every weapon: AttackObject/<scale>/<weapon name>, as the weapon list names them.
        foreach (WeaponScale scale in Enum.GetValues(typeof(WeaponScale)))
            for (int n = 1; n <= 25; n++)
                Build.Prefab("AttackObject/" + scale + "/" + (Weapon)((int)Enum.Parse<Weapon>(scale.ToString()) + n), PlayerMissile);
        foreach (string drop in new[] { "CoinDrop", "KeyGoldDrop", "ExpSmallDrop", "CoinSmallDrop", "CoolDownDrop" })
            Build.Prefab("Effect/" + drop, () => Drop(drop));
        Build.Prefab("UI/GamePlayUi", PlayUi);
        Build.Prefab("UI/GamePauseUi", PauseUi);
        // Both screens share OverUi and differ only in state, title and the next button's handler:
        // BeforeStageButtonClick after a loss, NextStageButtonClick after a clear.
        Build.Prefab("UI/GameOverUi", () => OverUi("GameOverUi", GameOverUi.GameOverState.Over, "GAME OVER", "BeforeStageButtonClick"));
        Build.Prefab("UI/GameClearUi", () => OverUi("GameClearUi", GameOverUi.GameOverState.Clear, "STAGE CLEAR", "NextStageButtonClick"));
    }

    /// <summary>A drop effect (blank) that removes itself after a second.</summary>
    static GameObject Drop(string name)
    {
        GameObject g = Build.Obj(name);
        // The drop is an empty marker that TimeToDestroy removes one second after it is made.
        g.AddComponent<TimeToDestroy>().destroyTime = 1;
        return g;
    }

    /// <summary>A field battle scene: the four field dungeons, and the mimic dungeon with GameMapType.Mimic.</summary>
    public static InGameManager Field(GameMapType mapType)
    {
        Transform canvas = Build.Canvas();
        // The EventSystem lets the canvas buttons receive clicks and taps.
        Build.Obj("EventSystem").AddComponent<EventSystem>();
        Build.MainCamera(new Vector3(0, 5, -13), new Vector3(20, 0, 0)).gameObject.AddComponent<CameraShake>();
        InGameManager m = Build.Obj("InGameManager").AddComponent<InGameManager>();
        m.gameStageInfo = new GameStageInfo { gameMapType = mapType };
        m.mimicDungeon = mapType == GameMapType.Mimic;
        m.getCanvas = canvas;
        m.BGM = Build.Bgm();
        m.StartDelayTime = 1;
        m.spawnEnemyMax = 3;
        m.spawnList = new SpawnList();
        m.enemySpawnPoint = new List<EnemySpawnTrigger>();
        // Three lanes at x = 3, -3 and 0, all at z = 14, in front of the player at z = -8.
        SpawnPoint(EnemySpawnTrigger.SpawnDir.Right, 3);
        SpawnPoint(EnemySpawnTrigger.SpawnDir.Left, -3);
        SpawnPoint(EnemySpawnTrigger.SpawnDir.Center, 0);
        PlayerObject();
        GameObject view = Build.Obj("ViewTrigger");
        view.tag = "ViewTrigger";
        view.AddComponent<ViewTrigger>();
        // A centre of (0, 2, 4) and a size of (12, 4, 32) make the box span x -6 to 6, y 0 to 4
        // and z -12 to 20, so it covers the spawn points at z 14 and the player at z -8.
        Box(view, new Vector3(12, 4, 32), true).center = new Vector3(0, 2, 4);
        return m;
    }

    /// <summary>A spawn point far along +z, with a way point halfway and one near the attack line (z = 0).</summary>
    static void SpawnPoint(EnemySpawnTrigger.SpawnDir dir, float x)
    {
        EnemySpawnTrigger s = Build.Obj(dir + "Spawn", null, new Vector3(x, 0, 14)).AddComponent<EnemySpawnTrigger>();
        s.thisSpawnDir = dir;
        // Way points are children, so their z is relative: from z 14 they sit at z 6 and z 1. For
        // the right lane that is (3, 0, 6), then (3, 0, 1).
        s.wavePoint = new[] { WayPoint(s.transform, "WavePoint1", -8), WayPoint(s.transform, "WavePoint2", -13) };
    }

    static Transform WayPoint(Transform spawn, string name, float z)
    {
        GameObject g = Build.Obj(name, spawn, new Vector3(0, 0, z));
        g.tag = "Trigger";
        Box(g, new Vector3(2, 2, 1), true);
        return g.transform;
    }

    public static BoxCollider Box(GameObject g, Vector3 size, bool trigger)
    {
        BoxCollider b = g.AddComponent<BoxCollider>();
        // Raising the centre by half the height puts the box's bottom on the object's origin, so a
        // box of height 2 spans y 0 to 2.
        b.center = new Vector3(0, size.y / 2, 0);
        b.size = size;
        b.isTrigger = trigger;
        return b;
    }

    /// <summary>The player at z = -8: a body as wide as the field that the enemies' shots hit, and its range up to z = 8.</summary>
    static void PlayerObject()
    {
        GameObject g = Build.Obj("Player", null, new Vector3(0, 0, -8));
        g.tag = "Player";
        Player p = g.AddComponent<Player>();
        p.getEnemys = new List<Transform>();
        p.ability = new PlayerAbility { Hp = 100, Mp = 50 };
        p.skillInfo = new PlaySkill();
        p.playerSounds = Build.Sounds();
        g.AddComponent<AudioSource>();
        p.playAnimator = g.AddComponent<Animator>();
        p.playAnimator.AddClip("Idle", 1, true);
        // The attack clip lasts 0.3 s, names the event TargetEnemyAttack at 0.1 s and returns to
        // Idle.
        p.playAnimator.AddClip("Attack", 0.3f, false, "Idle", (0.1f, "TargetEnemyAttack"));
        // A solid box 10 wide and 1 deep spans x -5 to 5, covering all three lanes at x -3, 0 and
        // 3.
        Box(g, new Vector3(10, 2, 1), false);
        GameObject range = Build.Obj("PlayerRange", g.transform);
        range.tag = "PlayerRange";
        // The range is a child at the player's origin. Its centre z of 8 and depth of 16 give z 0
        // to 16 locally, which is z -8 to 8 in the world.
        Box(range, new Vector3(10, 2, 16), true).center = new Vector3(0, 1, 8);
    }

    /// <summary>The enemy or the boss (tag "Enemy" or "Boss"): it walks, shoots its one missile at the player and drops coins.</summary>
    public static GameObject Enemy(string tag)
    {
        GameObject g = Build.Obj(tag);
        g.tag = tag;
        // Layer 8 is the one Game.Setup names Enemy.
        g.layer = 8;
        Enemy e = g.AddComponent<Enemy>();
        e.thisMoveType = EnemyMoveType.MOVE;
        e.AttackPoint = 0;
        e.enemyAbility = new EnemyAbility { Hp = 2, moveSpeed = new[] { 4f, 5f } };
        e.enemyDropSetting = new EnemyDrop { minCoin = 5, maxCoin = 10, exp = 10 };
        g.AddComponent<CharacterController>().center = new Vector3(0, 1, 0);
        g.AddComponent<AudioSource>();
        Build.Obj("Model", g.transform).AddComponent<EnemyShake>();
        Animator a = g.AddComponent<Animator>();
        a.AddClip("Idle", 1, true);
        a.AddClip("Attack", 0.5f, false, "Idle", (0.3f, "TargetAttack"));
        a.AddClip("Die", 1, false);
        // The int parameter Motion picks the clip: 1 for Idle, 2 for Attack, 3 for Die.
        a.AddTransition("Motion", 1, "Idle");
        a.AddTransition("Motion", 2, "Attack");
        a.AddTransition("Motion", 3, "Die");
        e.firePoint = Build.Obj("FirePoint", g.transform, new Vector3(0, 1, 0)).transform;
        e.arrowPoint = Build.Obj("ArrowPoint", g.transform, new Vector3(0, 1, 0)).transform;
        e.resourcesLoadSetting.whiteBoom = Build.Hidden(Build.Obj("WhiteBoom", g.transform));
        e.resourcesLoadSetting.tapEffect = Build.Hidden(Build.Obj("TapEffect", g.transform));
        // The shot is a hidden child at the fire point's height. Missile sets it up as an enemy
        // missile at speed 10, and it is then handed to the attack setting as its attackObject.
        GameObject shot = Build.Hidden(Build.Obj("AttackObject", g.transform, new Vector3(0, 1, 0)));
        Missile(shot, NPCType.Enemy, 10);
        // skillObject is an empty array rather than null, so the enemy has no skills.
        e.enemyAttackSetting = new AttackSetting { attackDamage = 10, attackDelay = new[] { 2f, 3f }, attackObject = shot, skillObject = new GameObject[0] };
        return g;
    }

    static void Missile(GameObject g, NPCType type, float speed)
    {
        BaseMissile b = g.AddComponent<BaseMissile>();
        b.missileType = type;
        b.attackType = AttackType.Nomal;
        // A trigger sphere of radius 0.25 reports overlaps without pushing other colliders.
        SphereCollider c = g.AddComponent<SphereCollider>();
        c.isTrigger = true;
        c.radius = 0.25f;
        g.AddComponent<LinearMove>().moveSpeed = speed;
    }

    /// <summary>The player's missile: it flies straight while its model spins, shown while it is in view.</summary>
    static GameObject PlayerMissile()
    {
        GameObject g = Build.Obj("Weapon");
        // Player missiles use the same body as enemy shots but fly at 15 instead of 10.
        Missile(g, NPCType.Player, 15);
        GameObject model = Build.Obj("Model", g.transform);
        model.AddComponent<ObjectRotation>().thisType = ObjectRotation.ObjectType.Weapon;
        // ObjectOnOff gets the spinning model as the object it switches.
        g.AddComponent<ObjectOnOff>().targetObject = model;
        return g;
    }

    /// <summary>A spawn list: each wave holds the enemy set and the boss set.</summary>
    public static GameObject SpawnList(int maxWave, int firstPage, int firstSpawnCount, GameObject enemy, GameObject boss)
    {
        EnemyList l = Build.Obj("EnemyList").AddComponent<EnemyList>();
        l.maxWave = maxWave;
        l.firstPage = firstPage;
        l.firstSpawnCount = firstSpawnCount;
        // Both arrays have one slot per wave. With maxWave 2 there are two enemy sets and two boss
        // sets, each holding the single enemy or boss passed in.
        l.enemyList = new SpawnList { spawnEnemys = new EnemySet[maxWave], spawnBossSet = new BossSet[maxWave] };
        for (int w = 0; w < maxWave; w++)
        {
            l.enemyList.spawnEnemys[w] = new EnemySet { enemyList = new[] { enemy } };
            l.enemyList.spawnBossSet[w] = new BossSet { bossList = new[] { boss } };
        }
        return l.gameObject;
    }

    static GameObject PlayUi()
    {
        GamePlayUi u = Build.Ui("GamePlayUi").AddComponent<GamePlayUi>();
        Transform p = u.transform;
        u.HpBarSlider = Build.Bar(p, "HpBar");
        u.MpBarSlider = Build.Bar(p, "MpBar");
        // Both bars start full, since Build.Bar gives them a max of 1.
        u.HpBarSlider.value = u.MpBarSlider.value = 1;
        u.stageNumber = Build.Label(p, "StageNumber");
        u.WaveInfo = Build.Label(p, "WaveInfo");
        u.PageInfo = Build.Label(p, "PageInfo");
        u.CoinInfo = Build.Label(p, "CoinInfo");
        u.HpInfo = Build.Label(p, "HpInfo");
        u.ExpInfo = Build.Label(p, "ExpInfo");
        for (int i = 0; i < 3; i++)
        {
            // cookIcon and cookCount are indexed 0 to 2, while their objects are named 1 to 3.
            u.cookIcon[i] = Build.Picture(p, "CookIcon" + (i + 1));
            u.cookCount[i] = Build.Label(p, "CookCount" + (i + 1));
        }
        u.skillButton = new Image[2];
        u.skillColldown = new Image[2];
        for (int i = 0; i < 2; i++)
        {
            // Each skill button passes its index, 0 or 1, to SkillButtonClick.
            Build.Button(p, "SkillButton" + (i + 1), u, "SkillButtonClick", i);
            Build.Picture(p, "SkillCooldown" + (i + 1));
        }
        Build.Button(p, "SpellButton", u, "SpellButtonClick");
        Build.Picture(p, "SpellCooldown");
        Build.Button(p, "PauseButton", u, "PauseButtonClick");
        Build.Button(p, "TapButton", u, "TapButtonClick");
        return u.gameObject;
    }

    static GameObject PauseUi()
    {
        GamePauseUi s = Build.Ui("GamePauseUi").AddComponent<GamePauseUi>();
        // Each name gives a button Name+Button that calls Name+ButtonClick; for example,
        // PlayButton calls PlayButtonClick.
        foreach (string b in new[] { "Play", "Exit", "Next" }) Build.Button(s.transform, b + "Button", s, b + "ButtonClick");
        return s.gameObject;
    }

    /// <summary>The game-over or clear screen; its buttons start hidden.</summary>
    static GameObject OverUi(string name, GameOverUi.GameOverState state, string title, string next)
    {
        GameOverUi o = Build.Ui(name).AddComponent<GameOverUi>();
        Transform p = o.transform;
        o.thisOverState = state;
        Build.Label(p, "Title", title);
        o.stageGetGoin = Build.Label(p, "StageGetCoin");
        o.exitButton = Build.Hidden(Build.Button(p, "ExitButton", o, "ExitButtonClick"));
        o.replayButton = Build.Hidden(Build.Button(p, "ReplayButton", o, "ReplayButtonClick"));
        o.nextButton = Build.Hidden(Build.Button(p, "NextButton", o, next));
        (o.showAdsButtonCoin, o.showAdsButtonExp, o.adsCoinIcon, o.adsExpIcon) = Build.AdButtons(p, o);
        o.adsCoinText = Build.Label(p, "AdsCoinText");
        o.adsExpText = Build.Label(p, "AdsExpText");
        return o.gameObject;
    }
}

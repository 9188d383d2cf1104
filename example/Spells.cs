// Unity's part: the spells (Spell/<name>), the spell and skill icons, and the mimic dungeon: the scene
// DungeonMimic, its spawn lists MimicSpawnList/Level1 to Level5 (the mimic list's five entries) and its screens.
using System;
using UnityEngine;

public static class Spells
{
    /// <summary>Where the player's shots start (PlayerDefine.firePoint).</summary>
    static readonly Vector3 FirePoint = new Vector3(0, 0.6f, -8);

    public static void Register()
    {
        Build.BlankSprites("SpellIcon", Enum.GetNames<Spell>());
        Build.BlankSprites("SkillIcon", Enum.GetNames<SkillType>());
        Build.Prefab("Spell/DevilHand", DevilHand);
        Build.Prefab("Spell/FireBall", FireBall);
        Build.Prefab("Spell/FireWall", FireWall);
        Build.Prefab("Spell/FrostWave", FrostWave);
        Build.Prefab("Spell/IceSpike", IceSpike);
        Build.Prefab("Spell/Impact", Impact);
        Build.Prefab("Spell/Inferno", Inferno);
        Build.Prefab("Spell/Lightning", Lightning);
        Build.Prefab("Spell/MagicArrow", MagicArrow);
        Build.Prefab("Spell/Meteor", Meteor);
        Build.Prefab("Spell/ToxicWhirling", ToxicWhirling);

        Engine.AddScene("DungeonMimic", () => Battle.Field(GameMapType.Mimic));
        // Level n: (n + 1) / 2 waves, n enemies on the first page; one mimic and one mimic boss serve every level.
        GameObject enemy = null, boss = null;
        for (int n = 1; n <= 5; n++)
        {
            int level = n;
            Build.Prefab("MimicSpawnList/Level" + n, () => Battle.SpawnList((level + 1) / 2, 2, level, enemy ??= Battle.Enemy("Enemy"), boss ??= Battle.Enemy("Boss")));
        }
        Build.Prefab("UI/GameOverUiMimic", () => MimicUi("GameOverUiMimic", "GAME OVER"));
        Build.Prefab("UI/GameClearUiMimic", () => MimicUi("GameClearUiMimic", "STAGE CLEAR"));
    }

    /// <summary>A spell's root: the effect's settings, sound and particles, its script with its life and speed.</summary>
    static T Spell<T>(string name, float destroyTime, float moveSpeed = 0) where T : SpellObjectDefine
    {
        GameObject g = Build.Effect(null, name);
        g.transform.position = FirePoint;
        T s = g.AddComponent<T>();
        s.destroyTime = destroyTime;
        s.moveSpeed = moveSpeed;
        return s;
    }

    static SphereCollider Sphere(Component c, float radius, bool enabled = true)
    {
        SphereCollider s = c.gameObject.AddComponent<SphereCollider>();
        s.isTrigger = true;
        s.radius = radius;
        s.enabled = enabled;
        return s;
    }

    static void Body(Component c) => c.gameObject.AddComponent<Rigidbody>().useGravity = false;

    /// <summary>The hidden "Explosion" child that a shot sets free where it lands.</summary>
    static GameObject Explosion(Component shot) => Build.Hidden(Build.Obj("Explosion", shot.transform));

    /// <summary>An explosion that hits once, for 0.2 s, and then fades.</summary>
    static void Blast(GameObject g, float spellPower)
    {
        FireBallExplosion e = g.AddComponent<FireBallExplosion>();
        e.spellPower = spellPower;
        e.destroyTime = 1;
        Sphere(e, 2.5f);
    }

    /// <summary>On the target, the hand shows after handOnTime and hits 0.5 s later.</summary>
    static GameObject DevilHand()
    {
        DevilHand s = Spell<DevilHand>("DevilHand", 2.5f);
        s.spellPower = 3;
        s.handOnTime = 0.5f;
        Sphere(s, 2, false);
        s.hand = Build.Hidden(Build.Obj("Hand", s.transform));
        return s.gameObject;
    }

    /// <summary>Flies at the target; its explosion outlives it.</summary>
    static GameObject FireBall()
    {
        FireBall s = Spell<FireBall>("FireBall", 3, 12);
        Body(s);
        Sphere(s, 0.5f);
        Blast(Explosion(s), 2);
        return s.gameObject;
    }

    /// <summary>A wall across the field at the target's distance, hitting every 0.3 s.</summary>
    static GameObject FireWall()
    {
        FireWall s = Spell<FireWall>("FireWall", 3);
        s.spellPower = 0.8f;
        Battle.Box(s.gameObject, new Vector3(10, 2, 1.5f), true);
        return s.gameObject;
    }

    /// <summary>A wave across the field rolling forward, hitting every 0.1 s.</summary>
    static GameObject FrostWave()
    {
        FrostWave s = Spell<FrostWave>("FrostWave", 3, 8);
        s.spellPower = 1.2f;
        Battle.Box(s.gameObject, new Vector3(10, 2, 1), true);
        Body(s);
        return s.gameObject;
    }

    /// <summary>Flies through the target, hitting again every 0.1 s while it passes.</summary>
    static GameObject IceSpike()
    {
        IceSpike s = Spell<IceSpike>("IceSpike", 2, 15);
        s.spellPower = 1.5f;
        Sphere(s, 0.5f);
        Body(s);
        return s.gameObject;
    }

    /// <summary>Strikes across the field at the target's distance; it has no end of its own, so it is timed out.</summary>
    static GameObject Impact()
    {
        Impact s = Spell<Impact>("Impact", 1.5f);
        s.spellPower = 2.5f;
        s.colliderOnTime = 0.5f;
        Sphere(s, 3);
        s.gameObject.AddComponent<TimeToDestroy>().destroyTime = 1.5f;
        return s.gameObject;
    }

    /// <summary>Burns under the target; its explosion child hits every 0.3 s until the inferno ends.</summary>
    static GameObject Inferno()
    {
        Inferno s = Spell<Inferno>("Inferno", 3);
        InfernoExplosion e = Build.Obj("Explosion", s.transform).AddComponent<InfernoExplosion>();
        e.spellPower = 0.6f;
        Sphere(e, 2.5f);
        return s.gameObject;
    }

    /// <summary>Strikes the target's spot once, for 0.2 s.</summary>
    static GameObject Lightning()
    {
        Lightning s = Spell<Lightning>("Lightning", 1);
        s.spellPower = 2;
        Battle.Box(s.gameObject, new Vector3(2, 6, 2), true);
        return s.gameObject;
    }

    /// <summary>Flies at the target and hits it; its explosion is only seen, then removes itself.</summary>
    static GameObject MagicArrow()
    {
        MagicArrow s = Spell<MagicArrow>("MagicArrow", 2, 18);
        s.spellPower = 1.5f;
        Body(s);
        Sphere(s, 0.5f);
        Explosion(s).AddComponent<TimeToDestroy>().destroyTime = 1.5f;
        return s.gameObject;
    }

    /// <summary>Falls from high above the player onto the target; its explosion hits on the ground.</summary>
    static GameObject Meteor()
    {
        Meteor s = Spell<Meteor>("Meteor", 0, 15);
        s.transform.position = new Vector3(0, 15, -8);
        Body(s);
        Blast(Explosion(s), 3);
        return s.gameObject;
    }

    /// <summary>Whirls over the target, hitting every 0.3 s.</summary>
    static GameObject ToxicWhirling()
    {
        ToxicWhirling s = Spell<ToxicWhirling>("ToxicWhirling", 3);
        s.spellPower = 0.5f;
        s.hight = 1;
        Sphere(s, 2.5f);
        return s.gameObject;
    }

    /// <summary>The mimic game-over or clear screen: the coins won, and its buttons hidden until shown.</summary>
    static GameObject MimicUi(string name, string title)
    {
        MimicOverUi o = Build.Ui(name).AddComponent<MimicOverUi>();
        Transform p = o.transform;
        Build.Label(p, "Title", title);
        o.stageGetGoin = Build.Label(p, "StageGetCoin");
        o.exitButton = Build.Hidden(Build.Button(p, "ExitButton", o, "ExitButtonClick"));
        o.replayButton = Build.Hidden(Build.Button(p, "ReplayButton", o, "ReplayButtonClick"));
        (o.showAdsButtonCoin, o.showAdsButtonExp, o.adsCoinIcon, o.adsExpIcon) = Build.AdButtons(p, o);
        o.adsCoinText = Build.Label(p, "AdsCoinText");
        o.adsExpText = Build.Label(p, "AdsExpText");
        return o.gameObject;
    }
}

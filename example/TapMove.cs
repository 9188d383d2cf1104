// Unity's part: the tap-to-move fight (scene TapMove) and the effect test scene (EffectTest).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class TapMove
{
    public static void Register()
    {
        Engine.AddScene("TapMove", Scene);
        Engine.AddScene("EffectTest", EffectTestScene);
    }

    /// <summary>Ground (Click) and a wall (Block), the player, its markers, two enemies with their way points and hp bars.</summary>
    static void Scene()
    {
        Transform canvas = Build.Canvas();
        Build.Obj("EventSystem").AddComponent<EventSystem>();
        Build.MainCamera(new Vector3(0, 12, -14), new Vector3(45, 0, 0));
        Box("Ground", new Vector3(0, -0.5f, 0), new Vector3(30, 1, 30), 9);
        Box("Wall", new Vector3(5, 1, 0), new Vector3(1, 2, 8), 10);
        Transform prefabs = Prefabs();
        Image bar = Build.Picture(prefabs, "HpBar");
        bar.color = Color.red;
        bar.gameObject.AddComponent<HudFollowTarget>();

        GameObject player = Body("Player", new Vector3(0, 0, -4));
        player.tag = "Player";
        player.AddComponent<PlayerFSM>().playData = new PlayerLevelData.Attribute
            { level = 1, maxHP = 100, baseAttack = 10, reqExp = 100, moveSpeed = 5, turnSpeed = 720, attackRange = 1.5f };
        Animator a = States(player);
        a.AddClip("Run", 0.8f, true);
        a.AddClip("AttackRun", 0.8f, true);
        a.AddClip("Attack", 1, true, null, (0.5f, "OnAttack"));
        a.AddClip("Dead", 1.5f, false);
        a.AddClip("Skill1", 1.5f, false, "Idle", (0.75f, "OnSkillAttack"));
        Build.Obj("MovePoint").tag = "MovePoint";
        Build.Obj("AttackPoint").tag = "AttackPoint";

        AddEnemy(canvas, bar.gameObject, "Enemy1", new Vector3(-4, 0, 4), new Vector3(0, 0, 3), new Vector3(3, 0, 3));
        AddEnemy(canvas, bar.gameObject, "Enemy2", new Vector3(3, 0, 8), new Vector3(-2, 0, 3), new Vector3(1, 0, 4));
    }

    static void AddEnemy(Transform canvas, GameObject hpBar, string name, Vector3 first, params Vector3[] next)
    {
        GameObject wayPoint = Build.Obj(name + "WayPoint", null, first);
        Marker(wayPoint.transform);
        for (int i = 0; i < next.Length; i++) Marker(Build.Obj("WayPoint" + (i + 1), wayPoint.transform, next[i]).transform);

        GameObject e = Body(name, first);
        e.tag = "Enemy";
        e.layer = 8;
        EnemyHUD hud = e.AddComponent<EnemyHUD>();
        hud.enemyHUD = hpBar;
        hud.hudRoot = (RectTransform)Build.Ui(name + "Hud", canvas).transform;
        EnemyFSM fsm = e.AddComponent<EnemyFSM>();
        fsm.waypoint = wayPoint.transform;
        fsm.data = new EnemyLevelData.Attribute
            { level = 1, maxHP = 30, walkSpeed = 1.5f, runSpeed = 3, turnSpeed = 360, sight = 5, range = 5, attackRange = 1.5f, attack = 5, gainExp = 10, gainGold = 5 };
        Animator a = States(e);
        a.AddClip("Patrol", 1, true);
        a.AddClip("AttackRun", 0.8f, true);
        a.AddClip("Attack", 1.2f, true, null, (0.6f, "OnAttack"));
        a.AddClip("Dead", 1.5f, false);
        Build.Obj("Sight", e.transform, Vector3.up).AddComponent<Camera>().farClipPlane = 5;
    }

    /// <summary>A way point, with the icon the editor draws over it.</summary>
    static void Marker(Transform t)
    {
        DrawGizmos g = t.gameObject.AddComponent<DrawGizmos>();
        g.iconUpPoint = 1;
        g.gizmosColor = Color.yellow;
        g.gizmoName = "WayPoint";
    }

    static void Box(string name, Vector3 position, Vector3 size, int layer)
    {
        GameObject g = Build.Obj(name, null, position);
        g.layer = layer;
        g.AddComponent<BoxCollider>().size = size;
    }

    /// <summary>A fighter: its controller, and an effect manager with its hidden "Hit" effect.</summary>
    static GameObject Body(string name, Vector3 position)
    {
        GameObject g = Build.Obj(name, null, position);
        g.AddComponent<CharacterController>().center = Vector3.up;
        GameObject hit = Build.Hidden(Build.Effect(g.transform, "Hit"));
        g.AddComponent<EffectManager>().effects = new List<Transform> { hit.transform };
        return g;
    }

    /// <summary>An animator whose "state" integer leads to the clip named after each CharacterState; it starts in Idle.</summary>
    static Animator States(GameObject g)
    {
        Animator a = g.AddComponent<Animator>();
        a.AddClip("Idle", 1, true);
        foreach (CharacterState s in Enum.GetValues<CharacterState>()) a.AddTransition("state", (int)s, s.ToString());
        return a;
    }

    /// <summary>The scene's prefab assets: kept under an inactive root, so they never wake; copies of them do.</summary>
    static Transform Prefabs() => Build.Hidden(Build.Obj("Prefabs")).transform;

    /// <summary>Each tap spawns the next effect; each removes itself after its time.</summary>
    static void EffectTestScene()
    {
        Build.MainCamera(new Vector3(0, 1, -10), Vector3.zero);
        Transform prefabs = Prefabs();
        GameObject[] effects = { Build.Effect(prefabs, "HitEffect"), Build.Effect(prefabs, "BigHitEffect") };
        for (int i = 0; i < effects.Length; i++) effects[i].AddComponent<TimeToDestroy>().destroyTime = i + 1;
        Build.Obj("EffectTest").AddComponent<EffectTest>().effects = effects;
    }
}

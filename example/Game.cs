// Unity's part: the layers, the scenes in build order and the Resources registry.
using UnityEngine;

public static class Game
{
    /// <summary>A fresh engine with every scene and prefab registered.</summary>
    public static void Setup()
    {
        Engine.Reset();
        LayerMask.SetName(8, "Enemy");
        LayerMask.SetName(9, "Click");
        LayerMask.SetName(10, "Block");
        Town.Register();
        Shops.Register();
        Battle.Register();
        Spells.Register();
        Mining.Register();
        Fishing.Register();
        Services.Register();
        TapMove.Register();
    }

    /// <summary>Setup, then the first scene loaded as the player would start it.</summary>
    public static void Start(string scene)
    {
        Setup();
        Load(scene);
    }

    /// <summary>Loads the first scene. A scene other than the start scenes Logo and Login (which hold them) finds the
    /// objects Logo keeps across loads, as after a pass through Logo.</summary>
    public static void Load(string scene)
    {
        if (scene != "Logo" && scene != "Login") Engine.LoadScene("Logo");
        Engine.LoadScene(scene);
    }
}

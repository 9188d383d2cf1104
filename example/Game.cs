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

    /// <summary>Setup, then the first scene loaded as the player would start it: the logo's kept managers first.</summary>
    public static void Start(string scene)
    {
        Setup();
        Open(scene);
    }

    public static void Open(string scene)
    {
        if (scene != "Logo") Engine.LoadScene("Logo");
        Engine.LoadScene(scene);
    }
}

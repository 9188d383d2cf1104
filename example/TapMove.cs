// Unity's part: scenes and prefabs of this part of the game.
using UnityEngine;

public static class TapMove
{
    public static void Register()
    {
    }
}

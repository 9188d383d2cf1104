/*
 * Serializable holder for an array of boss GameObjects, editable in Unity's Inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class BossSet
{
    public GameObject[] bossList;
}

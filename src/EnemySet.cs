/*
 * Wraps a GameObject array so that SpawnList can hold arrays of them.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemySet
{
    public GameObject[] enemyList;
}

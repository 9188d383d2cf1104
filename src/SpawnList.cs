/*
 * Serializable pair of arrays, EnemySet entries and BossSet entries, each sized separately.
 */
using System;
using UnityEngine;

[Serializable]
public class SpawnList
{
    public EnemySet[] spawnEnemys;
    public BossSet[] spawnBossSet;
}

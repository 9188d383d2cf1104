/*
 * Serializable holders for enemy drop and effect objects, and enemy speed and timing numbers.
 */
using System;
using UnityEngine;

//많은 것들
[Serializable]
public class EnemyResourcesLoadObjectSetting
{
    /// <summary>
    /// Unity skips internal fields when serializing, so only the public ones show in the Inspector.
    /// </summary>
    internal GameObject keyDrop;
    internal GameObject pickaxeDrop;
    internal GameObject coinDrop;
    public GameObject whiteBoom;
    public GameObject tapEffect;
}


//숫자로써 저장될 수 있는 것
[Serializable]
public class EnemySettingNumbers
{
    internal float runSpeed;
    internal float AttackTime;
    internal float resetAttackTime;
    internal float damageEmissionTime;
}

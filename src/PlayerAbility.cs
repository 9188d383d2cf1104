/*
 * Serializable bundle of five values: Hp, Mp, level, attackDelay and defensePower.
 */
using System;
using UnityEngine;

//플레이어 정보
[Serializable]
public class PlayerAbility
{
    public float Hp;
    public float Mp;
    public int userLv;
    public float attackDelay;
    public int defensePower;
}

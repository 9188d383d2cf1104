/*
 * Serializable enemy stats: an integer hit-point value and an array of move speeds.
 */
using System;
using UnityEngine;

//에너미 정보
[Serializable]
public class EnemyAbility
{
    public int Hp;
    public float[] moveSpeed;
}

/*
 * Serializable data grouping attack damage, attack and skill objects, and delays.
 */
using System;
using UnityEngine;

//첫 공격과 스킬 정보
[Serializable]
public class AttackSetting
{
    public int attackDamage;
    public GameObject attackObject;
    public GameObject[] skillObject;
    public float[] attackDelay;
}

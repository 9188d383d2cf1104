/*
 * Asset holding a list of player stats. Each entry is one serializable Attribute. PlayerFSM reads
 * its HP, attack, speeds and attack range from one Attribute.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerLevelData : ScriptableObject
{
    [System.Serializable]
    public class Attribute
    {
        public int level;
        public int maxHP;
        public float baseAttack;
        public int reqExp;
        public float moveSpeed;
        public float turnSpeed;
        public float attackRange;
    }
    // 레벨, 최대체력, 공격데미지, 요구경험치, 이동속도, 회전속도, 공격범위
    public List<Attribute> list = new List<Attribute>();
}

/*
 * Asset holding a list of enemy stats. Each entry is one Attribute, which is serializable so Unity
 * can edit and save it. EnemyFSM reads its HP, speeds, ranges, attack and rewards from one
 * Attribute.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyLevelData : ScriptableObject
{
    [System.Serializable]
    public class Attribute
    {
        public int level;
        public int maxHP;
        public float walkSpeed;
        public float runSpeed;
        public float turnSpeed;
        public float sight;
        public float range;
        public float attackRange;
        public float attack;
        public int gainExp;
        public int gainGold;

    }

    public List<Attribute> list = new List<Attribute>();
}

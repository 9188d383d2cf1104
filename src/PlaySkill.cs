using System;
using UnityEngine;


[Serializable]
public class PlaySkill
{
    /// <summary>
    /// Two skill slots; index i of each array describes the same skill.
    /// </summary>
    public SkillType[] skillType = new SkillType[2]; //스킬 이름
    /// <summary>
    /// Unity's serialized data replaces these default sizes of 2 once saved.
    /// </summary>
    public float[] skillCooldownTime = new float[2]; // 스킬 쿨타임
    public float[] skillHoldingTime = new float[2]; // 스킬 유지 시간
}

/*
 * Declares the shared enums that name game states, UI screens, item categories and spells, which
 * other classes store or switch on. Two of them carry numbers the shop code computes with:
 * WeaponScale values multiply weapon power and price, and the SMALL, MIDDLE and LARGE values of
 * Weapon are offsets that item numbers are added to.
 */
using UnityEngine;

[SerializeField]
public enum AIState
{
    NON,
    MOVE,
    SPAWN,
    IDLE,
    ATTACK,
    SKILL_1,
    SKILL_2,
    SKILL_3,
    DIE
}

[SerializeField]
public enum AttackType
{
    Non,
    Nomal,
    Breath
}

[SerializeField]
public enum Buy
{
    NON,
    BUY
}

public enum CharacterState
{
    Idle,
    Run,
    AttackRun,
    Attack,
    Dead,
    Patrol,
    Skill1,
    Max
}

[SerializeField]
public enum DigDungeonState
{
    SpawnDelay,
    Play,
    End,
    Pause,
    Exit
}

[SerializeField]
public enum DigUiState
{
    Play,
    Pause,
    End,
    Exit
}

[SerializeField]
public enum EnemyColorType
{
    Base,
    Blue,
    Teal,
    Green,
    Red,
    Yellow,
    Purple,
    Black,
    White
}

[SerializeField]
public enum EnemyMoveType
{
    NON,
    MOVE,
    FLY,
    SPAWN
}

public enum FadeInOutStatus
{
    In,
    Out,
    InOut,
    In_OutAfterCollision,
    InAfterCollision,
    OutAfterCollision,
    InOutAfterCollision
}

[SerializeField]
public enum GameMapType
{
    Non,
    Field,
    Mimic
}

[SerializeField]
public enum InGameState
{
    Non,
    Play,
    Over,
    Pause,
    Clear,
    ChangeScene
}

[SerializeField]
public enum InGameUiState
{
    Non,
    GameUi,
    PauseUi,
    GameOver,
    PauseExit,
    Clear
}

[SerializeField]
public enum JewelryAbility
{
    Speed,
    Coin,
    Exp,
    /// <summary>
    /// MAX is 3, the count of the abilities before it.
    /// </summary>
    MAX
}

[SerializeField]
public enum Language
{
    English,
    Korea,
    Japan
}

[SerializeField]
public enum Lock
{
    LOCK,
    UNLOCK
}

[SerializeField]
public enum NPCType
{
    Non,
    Enemy,
    Player
}

[SerializeField]
public enum SkillSlot
{
    SKILL_SLOT1,
    SKILL_SLOT2
}

[SerializeField]
public enum SkillType
{
    Non,
    HP_UP,
    HEALING,
    DEFENSE
}

[SerializeField]
public enum Spell
{
    /// <summary>
    /// Numbering starts at 1, so no member has the value 0 and a default Spell field holds an
    /// unnamed value.
    /// </summary>
    DevilHand = 1,
    FireBall,
    FireWall,
    FrostWave,
    IceSpike,
    Impact,
    Inferno,
    Lightning,
    MagicArrow,
    Meteor,
    ToxicWhirling
}

[SerializeField]
public enum UiState
{
    Intro,
    Title,
    Base,
    DungeonSelect,
    Mimic,
    Fishing,
    Cooking,
    Ore,
    Spell,
    Weapon,
    Jewelry,
    Armor,
    Camp,
    GameHelp,
    Donate,
    UsersInfo,
    Option
}

[SerializeField]
public enum Weapon
{
    /// <summary>
    /// SMALL, MIDDLE and LARGE share names with WeaponScale members, so WeaponItemList can parse a
    /// scale's name into this enum and get its offset; item n of a scale is offset plus n, e.g.
    /// SMALL plus item 1 gives 2, Snow.
    /// </summary>
    null1 = 0,
    SMALL = 1,
    Snow = 2,
    MIDDLE = 27,
    LARGE = 53
}

[SerializeField]
public enum WeaponScale
{
    /// <summary>
    /// WeaponItemList multiplies by these integers for power and again for price, so a LARGE item
    /// costs three times as much per power point as a SMALL one.
    /// </summary>
    SMALL = 1,
    MIDDLE = 2,
    LARGE = 3
}

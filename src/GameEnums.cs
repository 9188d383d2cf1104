using UnityEngine;

/// <summary>
/// SerializeField has no effect on an enum declaration.
/// </summary>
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

/// <summary>
/// Max marks the count, not a state.
/// </summary>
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

/// <summary>
/// MAX is the count of abilities.
/// </summary>
[SerializeField]
public enum JewelryAbility
{
    Speed,
    Coin,
    Exp,
    MAX
}

[SerializeField]
public enum Language
{
    English,
    Korea,
    Japan
}

/// <summary>
/// Lock starts at LOCK as the default value.
/// </summary>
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

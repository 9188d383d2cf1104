/*
 * Holds an enemy's inspector settings and runtime state and prepares them in Start. It caches the
 * scene name and components, scales attack and health by the saved dungeon level, and applies boss
 * multipliers. It then picks a final target point and hands the scaled damage to the attack
 * object's BaseMissile. Enemy reads this state every frame, and a spawner releases the enemy
 * through AIStateMove after a delay.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;


public class EnemyDefine : MonoBehaviour
{
    public EnemyMoveType thisMoveType;

    public Transform arrowPoint;
    public Transform firePoint;

    public float AttackPoint;

    public EnemyAbility enemyAbility;
    public EnemyDrop enemyDropSetting;

    public EnemyResourcesLoadObjectSetting resourcesLoadSetting = new EnemyResourcesLoadObjectSetting();

    public AttackSetting enemyAttackSetting;

    public SkinnedMeshRenderer[] enemyMaterials;

    public Transform[] getWavePoint;

    protected EnemySettingNumbers settingNumbers = new EnemySettingNumbers();

    protected bool setLastForward;

    protected bool invincibility; //무적

    protected int movePointNumber;

    protected string sceneName;

    protected Vector3 lastPoint;

    protected Vector3 enemyForward;

    protected AIState aiState;

    protected AudioSource source;
    protected Animator getAnimator;
    protected CharacterController EnemyController;

    #region ↓.. Start Methods
    private void Start()
    {
        // The order matters. sceneName must be set before SetEnemyNumbers reads it, and components
        // must be cached before the animator and audio setup. Dungeon scaling must come before the
        // boss multipliers so that the boss factors apply to the scaled values.
        GetSceneName();
        GetEnemyComponents();
        GetTransformEnemyChild();
        GetResourcesLoadObject();

        SetEnemyNumbers();

        SetRunMotionSpeed();
        SetEnemyComponentsEnabled();
        SetBossAbility();
        SetEnemyLastPoint();

        // Written after scaling, so the projectile carries the final damage. BaseMissile.OnEnable
        // recomputes damage only for player projectiles, so this value stays.
        enemyAttackSetting.attackObject.GetComponent<BaseMissile>().missileType = NPCType.Enemy;
        enemyAttackSetting.attackObject.GetComponent<BaseMissile>().thisDamage = enemyAttackSetting.attackDamage;
    }

    private void GetSceneName()
    {
        sceneName = SceneManager.GetActiveScene().name;
    }

    private void GetEnemyComponents()
    {
        source = GetComponent<AudioSource>();
        getAnimator = GetComponent<Animator>();
        EnemyController = GetComponent<CharacterController>();
    }

    private void GetTransformEnemyChild()
    {
        // arrowPoint is always looked up by child name, while firePoint keeps an inspector value
        // if one is set.
        arrowPoint = transform.FindChild("ArrowPoint");

        if (firePoint == null)
        {
            firePoint = transform.FindChild("FirePoint");
        }

    }

    private void GetResourcesLoadObject()
    {
        //열쇠
        resourcesLoadSetting.keyDrop = (GameObject)Resources.Load("Effect/KeyGoldDrop");

        //코인
        resourcesLoadSetting.coinDrop = (GameObject)Resources.Load("Effect/CoinDrop");
    }

    private void SetEnemyNumbers()
    {

        settingNumbers.runSpeed = Random.Range(enemyAbility.moveSpeed[0], enemyAbility.moveSpeed[1]);
        settingNumbers.AttackTime = Random.Range(enemyAttackSetting.attackDelay[0], enemyAttackSetting.attackDelay[1]);
        // The rolled delay is kept as the reload value. AttackTime is then cleared, so the first
        // attack comes without waiting.
        settingNumbers.resetAttackTime = settingNumbers.AttackTime;


        settingNumbers.AttackTime = 0.0f;
        settingNumbers.damageEmissionTime = 0.2f;

        if (sceneName != "DungeonMimic")
        {
            enemyAttackSetting.attackDamage *= DataSaveLoad.LoadDungeonLevel();
            // Example: Hp 100 at dungeon level 3 becomes 600, and a boss then reaches 2400 in
            // SetBossAbility. A saved level of 0 leaves damage and Hp at 0.
            enemyAbility.Hp *= DataSaveLoad.LoadDungeonLevel() * 2;

        }
        else
        {
            float reMimicRate = 0.1f;
            enemyAttackSetting.attackDamage *= DataSaveLoad.LoadDungeonLevel();
            // In DungeonMimic, damage gains only a truncated tenth of the level (level 3 adds 0),
            // while Hp gains a tenth of itself: 100 at level 3 becomes 600, then 660.
            enemyAttackSetting.attackDamage += (int)(DataSaveLoad.LoadDungeonLevel() * reMimicRate);
            enemyAbility.Hp *= DataSaveLoad.LoadDungeonLevel() * 2;
            enemyAbility.Hp += (int)(enemyAbility.Hp * reMimicRate);
        }
    }

    private void SetRunMotionSpeed()
    {
        getAnimator.SetFloat("RunSpeed", Random.Range(0.0f, 1.0f));
    }

    private void SetEnemyComponentsEnabled()
    {
        source.enabled = InGameManager.instance.source;
    }

    private void SetBossAbility()
    {
        if (transform.tag == "Boss")
        {
            enemyAttackSetting.attackDamage *= 2;
            enemyAbility.Hp *= 4;
            enemyDropSetting.minCoin *= 4;
            enemyDropSetting.maxCoin *= 4;
            enemyDropSetting.exp *= 4;
        }
    }

    private void SetEnemyLastPoint()
    {
        // The final point keeps the last waypoint's height but gets a random x within half a unit
        // and a z on the attack line, where GoToWayPoint switches to ATTACK.
        lastPoint = getWavePoint[getWavePoint.Length - 1].position;
        lastPoint.x = Random.Range(-0.5f, 0.5f);
        lastPoint.z = AttackPoint;

        // Flying enemies are lifted one unit and aim for a random height from 1.3 to 1.8.
        if (thisMoveType.Equals(EnemyMoveType.FLY))
        {
            transform.position += Vector3.up;
            lastPoint.y = Random.Range(1.3f, 1.8f);
        }
    }
    #endregion

    public void AIStateMove(float delayTime)
    {
        StartCoroutine(AIStateChange(delayTime));
    }

    IEnumerator AIStateChange(float delayTime)
    {
        // SPAWN enemies enter SPAWN instead of MOVE, a state that Enemy's per-frame switch does
        // not handle.
        yield return new WaitForSeconds(delayTime);
        if (!thisMoveType.Equals(EnemyMoveType.SPAWN))
        {
            aiState = AIState.MOVE;
        }
        else if (thisMoveType.Equals(EnemyMoveType.SPAWN))
        {
            aiState = AIState.SPAWN;
        }
    }

}

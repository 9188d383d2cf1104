using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// FSMBase starts each state coroutine by name, so Idle, Patrol, AttackRun, Attack and Dead must
/// match CharacterState names exactly.
/// </summary>
public class EnemyFSM : FSMBase
{
    public Transform waypoint;                      // 인스펙터창 출력
    protected Transform[] wayPoints;                // 순찰 지점 - 출력X
    protected Transform player;                     // 플레이어
    protected PlayerFSM playerFSM;                  // 플레이어 스크립트 정보

    protected Camera sight;                         // 시점
    protected EffectManager effectManager;          // 이펙트매니저
    protected EnemyHUD enemyHUD;                    // 적 체력게이지 

    public int currentHP = 100;                     // 적 현재 체력
    public int level = 1;                           // 레벨

    public int raceInfo;                            // 종족    속성 종류 (0 : ~ )
    public float restTime = 1.5f;                   // 휴식시간
    public EnemyLevelData.Attribute data;   

    protected override void Awake()
    {
        // 슈퍼클래스Awake()
        base.Awake();
        // An object tagged Player with a PlayerFSM must exist when this wakes, or accessing its
        // transform throws.
        player = GameObject.FindGameObjectWithTag("Player").transform;   // ‘Player’태그
        playerFSM = player.GetComponent<PlayerFSM>();
        // The child camera serves only as a view cone for DetectPlayer.
        sight = GetComponentInChildren<Camera>();
        effectManager = GetComponentInChildren<EffectManager>();                    // 이팩트매니저 컴포넌트
        enemyHUD = GetComponentInChildren<EnemyHUD>();
    }

    protected override void OnEnable()          // 활성화시, index 검색 초기화 및 hpBar 
    {
        // GetComponentsInChildren includes the waypoint root itself, so wayPoints[0] is the root
        // and Patrol can also pick it.
        wayPoints = waypoint.GetComponentsInChildren<Transform>();

        cc.enabled = true;                      // 죽은 경우, Collider 활성화 
        transform.position = wayPoints[0].position;
        // Position and HP are reset on every enable, including respawn, before base.OnEnable
        // restarts the FSM in Idle.
        currentHP = data.maxHP; //데이터에서 maxhp받아옴

        if (enemyHUD.hpBar != null)             // hpBar 초기화 
        {
            enemyHUD.hpBar.fillAmount = 1;
        }
            
        // 상속
        base.OnEnable();
    }

    protected bool DetectPlayer()           // 시점 적용
    {
        // The player counts as seen when its controller bounds touch the camera frustum. Walls do
        // not block this test.
        Plane[] planes = GeometryUtility.CalculateFrustumPlanes(sight);
        return GeometryUtility.TestPlanesAABB(planes, playerFSM.GetComponent<CharacterController>().bounds);
    }

    protected override IEnumerator Idle()
    {
        // Rests for restTime seconds, then patrols. A visible, living player cuts the rest short.
        float elapsed = 0;
        do
        {
            yield return null;
            elapsed += Time.deltaTime;
            if(elapsed >= restTime)
            {
                SetState(CharacterState.Patrol);     // Idle -> 순찰로 상태 변환 
                break;
            }
            else if (DetectPlayer() && !playerFSM.IsDead())
            {
                SetState(CharacterState.AttackRun);         // 공격 달리기 상태로 변환 
                break;
            }

        } while (!isNewState);
    }

    protected virtual IEnumerator Patrol()
    {                  
            // Picks a random waypoint each patrol, possibly the one just reached, in which case
            // patrol ends almost at once.
            Transform target = wayPoints[Random.Range(0, wayPoints.Length)];    // 다시 target세팅

        do
        {
            yield return null;
            // MoveFrame returns the horizontal distance left after this frame. Exactly 0 means
            // arrived.
            if (MoveUtil.MoveFrame(cc, target, data.walkSpeed, data.turnSpeed) == 0)      // Move0일경우(도착 or 같은 위치)
            {
                SetState(CharacterState.Idle);    // Idle상태로
                break;
            }
            else if (DetectPlayer() && !playerFSM.IsDead())     // 플레이어가 시점에 들어왔을 경우
            {
                SetState(CharacterState.AttackRun);     // Patrol->AttackRun(공격 주행) 상태로
                break;
            }

        } while (!isNewState);
    }

    protected virtual IEnumerator Attack()
    {
        do
        {
            yield return null;
            // Snaps to face the player every frame while attacking.
            MoveUtil.RotateToDirBurst(transform, player);
            if (Vector3.Distance(transform.position, player.position) > data.attackRange)   // 적, 플레이어 간 거리 계산
            {
                SetState(CharacterState.AttackRun);     // Attack -> AttackRun 상태로
                break;
            }
            else if(playerFSM.IsDead())     // 플레이어 죽으면
            {
                SetState(CharacterState.Idle);         // Attack -> Idle 상태로
                break;
            }

        } while (!isNewState);
    }

    protected virtual IEnumerator AttackRun()
    {
        do
        {
            yield return null;
            // Switches to Attack once the horizontal distance to the player is within attackRange.
            // Losing sight returns to Idle instead.
            if (MoveUtil.MoveFrame(cc, player, data.runSpeed ,data.turnSpeed) <= data.attackRange)     // 이동
            {
                SetState(CharacterState.Attack);     // AttackRun ->  Attack 상태로
                break;
            }
            else if(!DetectPlayer())     // 시점 탈출
            {
                SetState(CharacterState.Idle);     // AttackRun -> Idle 상태로
                break;
            }
        } while (!isNewState);
    }

    protected virtual IEnumerator Dead()
    {
        // Disabling the controller stops collisions and tap raycasts on the body.
        cc.enabled = false;                 // Collider 비활성화
        playerFSM.AddExp(data.gainExp);     // 경험치 증가
        playerFSM.AddGold(data.gainGold);   // 골드 증가 

        // The body stays 3 seconds before hiding. OnEnable resets it when it respawns.
        yield return new WaitForSeconds(3);     // 3초 대기
        gameObject.SetActive(false);
        Invoke("Respawn", 3);
    }

    // 리스폰
    public void Respawn()
    {
        gameObject.SetActive(true);
    }

    public void ProcessDamage()
    {
        effectManager.StartEffect("Hit");       //이펙트

        // Damage is baseAttack plus 0 to 20% of it, each part truncated. For example, baseAttack
        // 10 removes 10 to 12 HP.
        currentHP -= (int)playerFSM.playData.baseAttack + (int)(playerFSM.playData.baseAttack * Random.Range(0.0f,0.2f));     // 적 체력 - (플레이어 데미지)
        // The bar is set before HP is clamped to 0.
        enemyHUD.hpBar.fillAmount = (float)currentHP / data.maxHP;       //HP UI 증감 여기서 바로 불러짐

        if (currentHP <= 0)
        {
            SetState(CharacterState.Dead);          // state -> Dead 
            currentHP = 0;
        }
        else
        {
            // Attack already faces the player every frame, so the snap is only needed in other
            // states.
            if (state != CharacterState.Attack)
            {
                MoveUtil.RotateToDirBurst(transform, player);       // 공격 받으면 바로 쏠림  
            }

        }
    }

    public void OnAttack()
    {
        playerFSM.ProcessDamage(data.attack);
    }
}

using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Tap-driven player. A Click layer hit moves the player, and an Enemy layer hit chases and
/// attacks.
/// </summary>
public class PlayerFSM : FSMBase
{
    public Transform movePoint;             // 이동 포인트
    public Transform attackPoint;           // 적 포인트

    int layerMask;
    EnemyFSM enemyFSM;
    EffectManager effectManager;
    
    public int currentHP = 100;

    public PlayerLevelData.Attribute playData;

    // 클릭했을 때
    public string clickLayer = "Click";     // player 이동  
    public string blockLayer = "Block";     // 이동 불가 지형
    public string enemyLayer = "Enemy";     // 적


    protected override void Awake()
    {
        // 슈퍼클래스 Awake()
        base.Awake();

        // 이동포인트 불러오기  // Tag인식  
        movePoint = GameObject.FindGameObjectWithTag("MovePoint").transform;
            // Tag가 movePoint인 complent의 transform 출력
        movePoint.gameObject.SetActive(false);  
            // 작동 유무 
        attackPoint = GameObject.FindGameObjectWithTag("AttackPoint").transform;
        // Both markers start hidden and are shown only while moving to a point or targeting an
        // enemy.
        attackPoint.gameObject.SetActive(false);
        effectManager = GetComponentInChildren<EffectManager>();

        // 레이어마스크
        layerMask = LayerMask.GetMask(clickLayer, blockLayer , enemyLayer);
            // clickLayer, blockLayer, enemyLayer 를 포함하는 layerMask
        currentHP = playData.maxHP;
    }

    /// <summary>
    /// Taps over UI, while dead, or during Skill1 are ignored, so a tap cannot interrupt the skill.
    /// </summary>
    private void Update()
    {
        // UI로 마우스 클릭 시, Dead상태 or Skill1상태 시 실행 x
        if (EventSystem.current.IsPointerOverGameObject() || IsDead() || state == CharacterState.Skill1)        
            return;

        // Input.GetMouseButton('0' : 좌클릭,  '1' : 우클릭)
        if (Input.GetMouseButtonDown(0))     // 마우스 클릭 시 최초 1회 실행   
        {
            Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);       // 마우스 포지션    // 카메라 정보 x,y값을 world x,y로 객체 저장
            RaycastHit hit;                                      // 광선
            // Only the three named layers are hit, within 100 units. Other colliders are passed
            // through.
            if (Physics.Raycast(r, out hit, 100f, layerMask))   // hit한 객체 정보
                                                                 // out : 반환
            { 
                int layer = hit.transform.gameObject.layer;            // 현재 hit의 layer
             
                if (layer == LayerMask.NameToLayer(clickLayer))        // 현재 layer와 clickLayer가 같을 경우
                {
                    Vector3 targetPos = hit.point;          // 대상의 (x,y,z)    
                    movePoint.transform.position = targetPos;     // 대상 (x,y,z) 이동

    
                    SetState(CharacterState.Run);         // ClickLayer에 속한 Run(이동) 상태로
                    movePoint.gameObject.SetActive(true);       // Move(이동포인트) 활성
                    // Moving hides the attack marker, but it stays parented to the last enemy.
                    attackPoint.gameObject.SetActive(false);

                }
                else if(layer == LayerMask.NameToLayer(enemyLayer))     // 현재 layer와 enemyLayer가 같을 경우 
                {
                    //위치 변경
                    attackPoint.SetParent(hit.collider.transform);

                    // 적 타입 구하기 
                    enemyFSM = hit.collider.transform.GetComponent<EnemyFSM>();

                    // The marker sits at the enemy's origin as its child, so the chase follows the
                    // enemy as it moves.
                    attackPoint.transform.localPosition = Vector3.zero;
                    attackPoint.gameObject.SetActive(true);
                    movePoint.gameObject.SetActive(false);

                    SetState(CharacterState.AttackRun);     // AttackRun 상태로

                }
                else if(layer == LayerMask.NameToLayer(blockLayer))      // 이동불가지역        blockLayer층 클릭 시
                {

                }
            }
        }
    }

    protected override IEnumerator Idle()
    {
        do
        {
            yield return null;
        } while (!isNewState);
    }

    protected virtual IEnumerator Run()
    {
        do
        {
            yield return null;

            // Arriving ends the run and hides the move marker.
            if (MoveUtil.MoveFrame(cc, movePoint, playData.moveSpeed, playData.turnSpeed )== 0)       // 이동 및 회전
            {
                movePoint.gameObject.SetActive(false);      // 이동포인트 비활성화 (도착이후 사라짐)
                SetState(CharacterState.Idle);      // Run -> Idle 상태 
                break;
            }
        } while (!isNewState);
    }

    protected virtual IEnumerator AttackRun()
    {
        do
        {
            yield return null;
            // Stops chasing once within attackRange of the marker, measured horizontally.
            if (MoveUtil.MoveFrame(cc, attackPoint, playData.moveSpeed, playData.turnSpeed) <= playData.attackRange)     // 이동 후 목표 위치값과 적 사이의 거리 측정
            {
                SetState(CharacterState.Attack);        // Attack 상태 
                break;
            }
        } while (!isNewState);
    }

    protected virtual IEnumerator Attack()
    {
        do
        {
            yield return null;
            MoveUtil.RotateToDirBurst(transform, attackPoint);
            if (Vector3.Distance(transform.position, attackPoint.position) > playData.attackRange)         //공격 범위와 attackpoint 거리 계산하여 공격 범위 초과 시,
            {                                                                                                                   //공격 모션의 종료 지점을 70%로 조정
                // Out of range, the player waits until 70% of the current attack cycle has played
                // before chasing again, so swings are not cut short.
                if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime % 1f > (0.7f))
                {
                    SetState(CharacterState.AttackRun);     // AttackRun 상태로 
                    break;
                }
            }
            // enemyFSM is set when an enemy is tapped, which is the only path into AttackRun and
            // Attack.
            if (enemyFSM.IsDead())      // 대상 몹이 죽었을 때
            {
                attackPoint.gameObject.SetActive(false);        // attackPoint를 false
                SetState(CharacterState.Idle);      // 공격 끝나고 Idle로
                break;
            }
        } while (!isNewState);
    }

    protected virtual IEnumerator Dead()
    {
        do
        {
            yield return null;
        } while (!isNewState);
    }

    protected virtual IEnumerator Skill1()
    {

        do
        {
            yield return null;
            // Ends only past 90% of the cycle and while Skill1 is actually playing, so the blend
            // frames from the previous state do not end it.
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime % 1f > (0.9f))
            {
                if (animator.GetCurrentAnimatorStateInfo(0).IsName("Skill1"))  // 공격중인 상태는 공격 완료 후 Idle
                {
                    SetState(CharacterState.Idle);
                    break;
                }
            }
        } while (!isNewState);
    }

    public void OnAttack()
    {
         enemyFSM.ProcessDamage();
    }
    
    // 적 Damage ⇒ FSM
    public void ProcessDamage(float _enemyAttack)
    {
        // The enemy's attack is truncated. For example, 7.9 removes 7 HP.
        currentHP -= (int)_enemyAttack;

        if (currentHP <= 0)     // 체력이 0이하일 경우,
        {
            SetState(CharacterState.Dead);      // Dead로
            currentHP = 0;
        }
    }

    public void AddExp(int _addExp)
    {
    }

    public void AddGold(int _addGold)
    {
    }

    public void StartEffect(string effectName)
    {
        effectManager.StartEffect(effectName);
    }

    public void UseSkill1()
    {
        // The skill can start from any living state, interrupting movement or an attack.
        if (!IsDead())
        {
            SetState(CharacterState.Skill1);
        }
    }

    public void OnSkillAttack()
    {
        // Every active Enemy-tagged object within 4 units takes one normal hit. The distance
        // includes height.
        GameObject[] enemys = GameObject.FindGameObjectsWithTag("Enemy");

        foreach (GameObject enemy in enemys)
        {
            if (Vector3.Distance(enemy.transform.position , transform.position ) < 4)
            {
                enemy.GetComponent<EnemyFSM>().ProcessDamage();
            }

        }
    }
}

using System.Collections;
using UnityEngine;

/// <summary>
/// Base for player and enemy. Subclasses supply coroutines named exactly after CharacterState
/// values.
/// </summary>
[RequireComponent(typeof(CharacterController))]
public class FSMBase : MonoBehaviour {

    public CharacterController cc;      // 이동
    public Animator animator;   // 상태

    public CharacterState state;
    public bool isNewState;

    protected virtual void Awake()
    {
        cc = GetComponent<CharacterController>();
        animator = GetComponentInChildren<Animator>();
    }

    protected virtual void OnEnable()       // 활성화 됐을 때 작동
    {
        // Every enable restarts in Idle with a fresh FSMMain.
        state = CharacterState.Idle;                // Idle 선언
        StartCoroutine(FSMMain());                  // 시작
    }

    public void SetState(CharacterState newState)      // 상태 새로고침 
    {
        // Raising isNewState makes the running state loop exit at its next check. FSMMain then
        // starts the new state.
        isNewState = true;                             // 새로운 상태
        state = newState;       // 받아온 값을 state(상태)에 출력  
        // The animator's "state" integer mirrors the enum value, so enum order must match the
        // animator's transitions.
        animator.SetInteger("state", (int)state);
    }

    private IEnumerator FSMMain()
    {
        // 초기 상태 선언 -> coroutine(Enemy/Player)에 있는 상태 중 현재 상태에 해당하는 product 실행 
        while (true)
            {
            isNewState = false;
            // Waits for the current state coroutine to finish before clearing isNewState and
            // starting the next one.
            yield return StartCoroutine(state.ToString());
                    // 상태  ex) Do state == Idle : StartCoroutine("Idle")
        }
    }

    protected virtual IEnumerator Idle()
    {
        do
        {
            yield return null;
        } while (!isNewState);
    }

    public bool IsDead()        //현재 상태가 Dead 일 경우
    {
        return CharacterState.Dead == state; 
    }
}

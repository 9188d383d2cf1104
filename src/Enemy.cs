/*
 * Runs an enemy's per-frame AI on the state and settings prepared by EnemyDefine. While the game
 * is in Play, the enemy walks its waypoints, stops at the attack line, and alternates between
 * counting down in IDLE and attacking. Trigger volumes advance the waypoint index and register the
 * enemy with the player's target list. DamageUpdate applies hits, brief invincibility and effects.
 * On death it disables movement, pays rewards through DropInfo and schedules EnemyDestroy, which
 * reports the kill to InGameManager before removing the object.
 */
using UnityEngine;



public class Enemy : EnemyDefine
{
    private void Update()
    {
        if (InGameManager.instance.gameStageInfo.nowGameState.Equals(InGameState.ChangeScene)) return;


        if (InGameManager.instance.gameStageInfo.nowGameState.Equals(InGameState.Play))
        {
            EnemyControll();
        }
    }

    #region ↓.. AI Methods
    //AI 상태변화 관리
    private void EnemyControll()
    {
        // ATTACK and DIE do nothing per frame. Leaving ATTACK relies on TargetAttack, which puts
        // the enemy back into IDLE.
        switch (aiState)
        {
            case AIState.MOVE:
                GoToWayPoint();
                break;

            case AIState.IDLE:
                Idle();
                break;

            case AIState.ATTACK:
                break;

            case AIState.DIE:
                break;
        }
    }

    private void GoToWayPoint()
    {
        // Dropping below the z of AttackPoint ends movement. lastPoint.z is set to the same value,
        // so the final leg ends here.
        if (AttackPoint > transform.position.z)
        {
            aiState = AIState.ATTACK;
            getAnimator.Play("Attack");
            return;
        }

        // Before the last waypoint, the heading is flattened to the ground plane. The final
        // heading toward lastPoint is computed only once and keeps its height, so flying enemies
        // can climb or descend to it.
        if (movePointNumber < getWavePoint.Length - 1)
        {
            enemyForward = (getWavePoint[movePointNumber].position - transform.position).normalized;
            enemyForward.y = 0.0f;
        }
        else if (movePointNumber.Equals(getWavePoint.Length - 1) && !setLastForward)
        {
            setLastForward = true;
            enemyForward = (lastPoint - transform.position).normalized;
        }

        transform.forward = enemyForward;

        // Speed is runSpeed units per second, because the vector is scaled by frame time.
        EnemyController.Move(enemyForward * Time.deltaTime * settingNumbers.runSpeed);
    }

    private void Idle()
    {
        transform.forward = Vector3.back;

        // AttackTime starts at 0 from SetEnemyNumbers, so the first attack comes on the first IDLE
        // frame. Later waits use resetAttackTime, which TargetAttack restores.
        if (settingNumbers.AttackTime > 0.0f)
        {
            settingNumbers.AttackTime -= Time.deltaTime;
        }
        else if (settingNumbers.AttackTime <= 0.0f)
        {
            getAnimator.SetInteger("Motion", 2);

            aiState = AIState.ATTACK;
        }
    }

    //공격 오브젝트 활성화
    private void TargetAttack()
    {
        if (source.enabled)
        {
            source.Play();
        }

        enemyAttackSetting.attackObject.transform.position = firePoint.position;

        // Restoring the timer and returning to IDLE makes Idle count down again before the next
        // attack.
        settingNumbers.AttackTime = settingNumbers.resetAttackTime;
        getAnimator.SetInteger("Motion", 1);
        aiState = AIState.IDLE;
        enemyAttackSetting.attackObject.SetActive(true);
    }

    //플레이어 공격범위 적 객체 리스트
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals("PlayerRange"))
        {
            Player.instance.AddEnemyObject(transform);
        }
        if (other.tag.Equals("Trigger"))
        {
            // The bound keeps movePointNumber at most the last index. The heading is refreshed at
            // once instead of waiting for the next frame.
            if (movePointNumber < getWavePoint.Length - 1)
            {
                movePointNumber++;

                GoToWayPoint();
            }
        }

    }

    public void DamageUpdate(int damage,bool damageShake)
    {
        if (InGameManager.instance.gameStageInfo.nowInGameUiState.Equals(InGameUiState.GameOver)) return;

        //무적 체크
        if (damageShake && invincibility) return;

        // Only shaking hits check and start the 0.2 second invincibility, so non-shaking hits
        // always get through.
        if (damageShake)
        {
            invincibility = true;
            Invoke("InvincibilityOff", 0.2f);
        }

        // Damage is cut to 80 percent and truncated: 25 deals 20, and 1 deals 0.
        enemyAbility.Hp -= (int)(damage * 0.8f);

        if(damageShake)
        {
            settingNumbers.damageEmissionTime = 0.3f;
            // Switching the effect off first restarts it even while it is still playing from the
            // previous hit.
            resourcesLoadSetting.whiteBoom.SetActive(false);
            resourcesLoadSetting.whiteBoom.SetActive(true);

        }
        else
        {
            settingNumbers.damageEmissionTime = 0.1f;
            resourcesLoadSetting.tapEffect.SetActive(false);
            resourcesLoadSetting.tapEffect.SetActive(true);
        }


        if (enemyAbility.Hp > 0) return;

        if (enemyAbility.Hp <= 0)
        {
            aiState = AIState.DIE;

            transform.GetComponent<CharacterController>().enabled = false;

            if (source.enabled)
            {
                source.Play();
            }

            getAnimator.SetInteger("Motion", 3);

            getAnimator.Play("Die");

            RemoveEnemyList();

            DropInfo();


            // Outside the DungeonMimic scene, a boss has a 1 in 10 chance (Random.Range(0, 10)
            // below 1) to add a gold key, which is saved right away.
            if (!sceneName.Equals("DungeonMimic"))
            {
                if (tag.Equals("Boss"))
                {
                    int keyRoll = Random.Range(0, 10);

                    if (keyRoll < 1) //1/10
                    {
                        PropertyManager.instance.goldKey += 1;
                        DataSaveLoad.SaveGoldKeyNumber(PropertyManager.instance.goldKey);
                        Instantiate(resourcesLoadSetting.keyDrop, firePoint.position, Quaternion.identity);
                    }
                }
            }

            Instantiate(resourcesLoadSetting.coinDrop, firePoint.position, Quaternion.identity);

            // The delay lets the death animation play before EnemyDestroy reports the kill and
            // removes the object.
            Invoke("EnemyDestroy", 3.0f);
        }
    }

    /// <summary>
    /// bool함수 매개변수인 damageShake가 true일때 무적 모드
    /// </summary>
    private void InvincibilityOff()
    {
        invincibility = false;
    }

    #endregion

    #region ↓.. Delete Methods

    //객체 사망시 플레이어 리스트 객체에서 제거
    private void RemoveEnemyList()
    {
        Player.instance.RemoveEnemyObject(transform);
    }

    //게임 매니저 몬스터 총 숫자 관리 함수 호출
    private void EnemyDestroy()
    {
        InGameManager.instance.TotalEnemyDown();
        Destroy(gameObject);
    }
    #endregion

    private void ArrowDetach()
    {
        if (arrowPoint.childCount > 0)
        {
            // 화살을 분리해서 보냄.
            GameObject arrowObj = arrowPoint.GetChild(0).gameObject;
            arrowObj.transform.parent = null;

            //화살 오브젝트 비활성화
            arrowObj.SetActive(false);
        }
    }

    //몬스터 사망시 플레이어에게 드랍코인, 경험치 제공 함수
    private void DropInfo()
    {
        // The integer Random.Range excludes maxCoin, so a range of 5 to 10 yields 5 through 9.
        int dropCoin = Random.Range(enemyDropSetting.minCoin, enemyDropSetting.maxCoin);

        
        if (!sceneName.Equals("DungeonMimic"))
        {
            // Example: 10 rolled coins at dungeon level 3 give (int)(6.0) + 3 = 9. In DungeonMimic
            // with mimic level 2, the same roll gives (10 + 3) * 2 = 26.
            dropCoin = (int)(dropCoin * 0.6f) + DataSaveLoad.LoadDungeonLevel();
        }
        else if(sceneName.Equals("DungeonMimic"))
        {
            dropCoin = (dropCoin + DataSaveLoad.LoadDungeonLevel()) * DataSaveLoad.LoadMimicDungeonLevel();
        }

        InGameManager.instance.GetExp(enemyDropSetting.exp);
        InGameManager.instance.GetCoin(dropCoin);
    }
}

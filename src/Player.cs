/*
 * Drives the player while the stage is in Play. Each frame it picks a target, handles click
 * attacks, times the auto attack, counts down the skill, hold and spell timers, and regenerates HP
 * and MP. Enemies register through AddEnemyObject and RemoveEnemyObject and deal damage via
 * DamageUpdate. Skill state is shared through the DataSaveLoad defense and skill-number flags,
 * which SkillPlay sets and SkillHoldingTimeCheck clears.
 */
using UnityEngine;
public class Player : PlayerDefine {
	private static Player returnPlayer;
	public static Player instance // Player 오브젝트 정보를 다른 스크립트에서 사용할 수 있게 해줍니다.
	{
		get
		{
			return returnPlayer;
		}
	}
	
	private void Awake()
	{
		returnPlayer = this;
	}
	public float RetrunMaxHP()
	{
		return maxHP;
	}
	public float RetrunMaxMP()
	{
		return maxMP;
	}
	private void Update () {
		if(InGameManager.instance.gameStageInfo.nowGameState.Equals(InGameState.ChangeScene)) return;
		if (InGameManager.instance.gameStageInfo.nowGameState.Equals (InGameState.Play)) {
			EnemyChoose ();
			TapAttack ();
			AttackTimeCheck ();
			SkillCoolTimeCheck ();
			SkillHoldingTimeCheck ();
			PlayerRecovery ();
			SpellCoolTimeCheck ();
		}
	}
	
	private void TapAttack()
	{
		
		if (Input.GetKeyDown (KeyCode.Mouse0)) {
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			// The 1 << 8 mask limits hits to colliders on layer 8 within 10000 units.
			if (Physics.Raycast (ray, out hit, 10000f, 1 << 8)) {
				if(hit.collider.tag == "Enemy" || hit.collider.tag == "Boss")
				{
					int getDamage = DataSaveLoad.LoadWeaponDamage ();
					if(getDamage < 1)
					{
						getDamage = 1;
					}

					hit.collider.GetComponent<Enemy>().DamageUpdate (getDamage, false);
					// MP gain per hit scales with level, so level 10 adds 2.
					if(ability.Mp < maxMP)
					{
						ability.Mp += (ability.userLv * 0.2f);
					}
				}
			}
		}
	}
	private void SkillCoolTimeCheck()
	{
		for (int i = 0; i < skillInfo.skillCooldownTime.Length; i++) {
			if(skillInfo.skillCooldownTime[i] > 0){
				skillInfo.skillCooldownTime[i] -= Time.deltaTime;
			}
		}
	}
	private void SkillHoldingTimeCheck()
	{
		
		for (int i = 0; i < skillInfo.skillHoldingTime.Length; i++) {
			if(skillInfo.skillHoldingTime[i] > 0){
				skillInfo.skillHoldingTime[i] -= Time.deltaTime;
				// Crossing zero ends the skill: the slot's defense flag and skill numbers return
				// to the values SkillReset writes.
				if(skillInfo.skillHoldingTime[i] <= 0)
				{
					DataSaveLoad.SaveDefenseOnOff(false, (SkillSlot)i);
					for(int j = 1; j < 4; j++){
						DataSaveLoad.SaveSkillNumber(1, (SkillType)j, (SkillSlot)i);
					}
				}

			}
		}

	}
	private void PlayerRecovery()
	{
		if(ability.Hp < maxHP)
		{
			// HP regenerates at userLv * 0.2 * hpRecovery per second, so level 10 with hpRecovery
			// 2 gives 4 per second.
			ability.Hp += (Time.deltaTime * (ability.userLv * 0.2f * hpRecovery));
			InGameManager.instance.HpBarUpdate(ability.Hp, maxHP);
		}
		if(ability.Mp < maxMP)
		{
			ability.Mp += (Time.deltaTime * (ability.userLv * 0.1f));
			InGameManager.instance.MpBarUpdate(ability.Mp, maxMP);
		}
	}
	private void SpellCoolTimeCheck()
	{
		if (spellCoolDown > 0) {
			spellCoolDown -= Time.deltaTime;
		}
	}

	private void EnemyChoose()
	{

		if (getEnemys.Count == 0) {
			return;
		}
		NullEnemyListRemove();
		if (Input.GetKeyDown (KeyCode.Tab)) {
			tapChoose = EnemyTapChoose.TapChoose;
		}
		// Non picks the nearest enemy every frame. Tab moves one step to the next enemy and enters
		// ChooseEnd, which keeps that target until it is gone and then falls back to Non.
		switch (tapChoose)
		{
		case EnemyTapChoose.Non:
			MinEnemySelect();
			break;
		case EnemyTapChoose.TapChoose:
			TapChoose();
			break;
		case EnemyTapChoose.ChooseEnd:
			TapChooseEnd();
			break;
		}

	}
	public void TapChoose()
	{
		if (getEnemys.Count > 0) {
			// The index wraps around, so with three enemies index 2 goes back to 0.
			if (tapNumber < getEnemys.Count - 1) {
				tapNumber++;
				targetEnemy = getEnemys [tapNumber];
			} else {
				tapNumber = 0;
				targetEnemy = getEnemys [tapNumber];
			}
			tapChoose = EnemyTapChoose.ChooseEnd;
		}
	}
	private void TapChooseEnd()
	{
		if(targetEnemy == null)
			tapChoose = EnemyTapChoose.Non;
	}
	private void MinEnemySelect()
	{
		
		for (int i = 0; i < getEnemys.Count; i++) {
			if(targetEnemy != null)
			{
				targetDistance = Vector3.Distance(transform.position, targetEnemy.position);
			}
			nextDistance = Vector3.Distance(transform.position, getEnemys[i].position);
			
			if(targetEnemy != null)
			{
				if(targetDistance > nextDistance)
				{
					targetEnemy = getEnemys[i];
					tapNumber = i;
				}
			}else if(targetEnemy == null)
			{
				targetEnemy = getEnemys[i];
				tapNumber = i;
			}
			
			// A boss overrides the distance choice, so with several bosses the last one in the
			// list wins.
			if (getEnemys[i].tag == "Boss") {
				targetEnemy = getEnemys [i];
				tapNumber = i;
			}
		}
	}
	private void AttackTimeCheck()
	{
		if (ability.attackDelay > 0) {
			ability.attackDelay -= Time.deltaTime;
		} else if (ability.attackDelay <= 0 && getEnemys.Count > 0) {
			playAnimator.Play("Attack");
		}
	}
	private void TargetEnemyAttack()
	{
		if(targetEnemy == null) return;
		if (source.enabled) {
			source.clip = playerSounds.attackSound [Random.Range (0, playerSounds.attackSound.Length)];
			source.Play ();
		}
		// The five pooled projectiles are reused: the first inactive one is placed at firePoint
		// and turned toward the target's FirePoint on the horizontal plane. If all five are
		// active, nothing fires and attackDelay stays expired.
		for (int i = 0; i < 5; i++) {
			if (!attackObject [i].activeSelf) {
				attackObject [i].transform.position = firePoint;
				Vector3 targetPos = targetEnemy.FindChild("FirePoint").transform.position;
				Vector3 dir = (targetPos - attackObject [i].transform.position).normalized;
				dir.y = 0;
				attackObject [i].transform.forward = dir;
				ability.attackDelay = resetAttackTime;
				attackObject [i].SetActive (true);
				return;
			}
		}
		
	}
	public void DamageUpdate(int damage)
	{
		if (ability.Hp <= 0) {
			return;
		}
		// While either slot's defense skill is on, all damage is ignored.
		if(DataSaveLoad.LoadDefenseOnOff(SkillSlot.SKILL_SLOT1) || DataSaveLoad.LoadDefenseOnOff(SkillSlot.SKILL_SLOT2))
		{
			return;
		}
		int getDefense = DataSaveLoad.LoadNecklacePower ()
				+ DataSaveLoad.loadHelmetPower ()
				+ DataSaveLoad.LoadBreastplatePower ()
				+ DataSaveLoad.LoadBootsPower ();
		getDefense /= 5;
		
		// The loss is at least damage / 20 (integer division), whatever the defense. Damage 100
		// with an armour sum of 50 gives defense 10 and a limit of -5, so 10 - 100 = -90 is taken.
		// With defense 200, the result of 100 is capped to -5.
		int maxDamage = damage / 20 * -1;
		int limitDamage = getDefense - damage;
		if (limitDamage > maxDamage) {
			limitDamage = maxDamage;
		}
		ability.Hp += limitDamage;
		
		
		if (ability.Hp > 0) {
			if(source.enabled)
			{
				source.Play ();
			}
			getShake.shake = 0.05f;
			InGameManager.instance.HpBarUpdate(ability.Hp, maxHP);
		} else if (ability.Hp <= 0) {
			if(source.enabled)
			{
				source.PlayOneShot(playerSounds.dieSound);
			}
			InGameManager.instance.ChangeUI(InGameUiState.GameOver);
		}
	}
	public int AddEnemyObject(Transform addEnemy)
	{
		getEnemys.Add (addEnemy);
		return getEnemys.Count;
	}
	public void RemoveEnemyObject(Transform removeEnemy)
	{
		for (int i = 0; i < getEnemys.Count; i++) {
			if(removeEnemy == targetEnemy){
				targetEnemy = null;
			}
			if (removeEnemy == getEnemys [i]) {
				getEnemys.RemoveAt (i);
			}
		}
		if (getEnemys.Count == 0) {
			targetEnemy = null;
		}
	}

	private void NullEnemyListRemove()
	{
		for (int i = 0; i < getEnemys.Count; i++) {
			if(getEnemys[i] == null)
			{
				getEnemys.RemoveAt(i);			
				// Stepping back rechecks the index that the next element shifted into.
				i--;
			}
		}
	}
	
	public void SkillPlay(int skillSlotNumber)
	{
		if (skillInfo.skillType [skillSlotNumber] == SkillType.HP_UP) {
			return;
		} else if (skillInfo.skillType [skillSlotNumber] == SkillType.HEALING) {
			// Healing is three times the weapon damage, capped at maxHP in Healing, with a 20
			// second cooldown.
			Healing (DataSaveLoad.LoadWeaponDamage () * 3.0f);
			skillInfo.skillCooldownTime [skillSlotNumber] = 20;
			InGameManager.instance.HpBarUpdate(ability.Hp, maxHP);
		} else if (skillInfo.skillType [skillSlotNumber] == SkillType.DEFENSE) {
			DataSaveLoad.SaveDefenseOnOff (true, (SkillSlot)skillSlotNumber);
			SetSkillsTimeInfo (skillSlotNumber);
		} else {
			DataSaveLoad.SaveSkillNumber(2, skillInfo.skillType [skillSlotNumber], (SkillSlot)skillSlotNumber);
			SetSkillsTimeInfo (skillSlotNumber);
		}

	}
	public void SpellPlay()
	{
		if (spellCoolDown > 0 || ability.Mp < spellCost) {
			return;
		}
		spellCoolDown = spellCoolDownFull;
		ability.Mp -= spellCost;
		Instantiate (spellObject);
		
	}

	private void SetSkillsTimeInfo(int skillSlotNumber)
	{
		skillInfo.skillCooldownTime[skillSlotNumber] = 30.0f;
		skillInfo.skillHoldingTime [skillSlotNumber] = 6.0f;
	}

	public void Healing(float healingNumber)
	{
		ability.Hp += healingNumber;
		if (ability.Hp > maxHP) {
			ability.Hp = maxHP;
		}
		InGameManager.instance.HpBarUpdate(ability.Hp, maxHP);
	}
}

/*
 * Holds the player's fields and builds the starting stats in Start from saved data. These cover
 * cook buffs, the weapon pool, the spell prefab, attack speed, HP and MP, then skill and earring
 * bonuses. The call order in Start decides how the HP bonuses stack, since each step reads the Hp
 * left by the previous one.
 */
using UnityEngine;
using System.Collections.Generic;
public class PlayerDefine : MonoBehaviour {
	public List<Transform> getEnemys;
	public WeaponScale nowWeaponScale;
	public Weapon nowWeapon;
	public EnemyTapChoose tapChoose;
	public PlayerAbility ability;
	public PlaySkill skillInfo;
	public PlayerSounds playerSounds;
	public float spellCoolDown;
	public float spellCoolDownFull;
	public Transform targetEnemy;
	protected int tapNumber;
	protected float hpRecovery;
	protected float maxHP;
	protected float maxMP;
	protected float spellCost;
	protected float resetAttackTime;
	protected float targetDistance;
	protected float nextDistance;
	protected GameObject spellObject;
	protected CameraShake getShake; 

	protected AudioSource source;	
	public Animator playAnimator;
	protected List<GameObject> attackObject = new List<GameObject>();
	protected Vector3 firePoint = new Vector3 (0.0f, 0.6f, -8);

	public int[] cookCount = new int[3];
	public bool[] cookUseing = new bool[3];
	protected float cookPower = 1.0f;


    public enum EnemyTapChoose
	{
		Non,
		TapChoose,
		ChooseEnd
	}
	
	// Use this for initialization
	void Start () {
		GetCameraShake ();
		GetAudioSource ();
		GetUserLevelNumber ();
		GetSpellCostMpNumber ();
		CookAbility ();
		// CookAbility must run before this, because it sets cookPower, which SetWeaponObject
		// writes into the projectiles. SetAttackSpeed in turn needs the weapon scale that
		// SetWeaponObject loads.
		SetWeaponObject ();
		SetSpellObject ();
		SetAttackSpeed ();
		SetPlayerBaseHP ();
		spellCoolDownFull = DataSaveLoad.LoadSpellCoolDownTiem();
		

		
		GetPlayerSkillInfo ();
		SetPlayerSkillHP_UP ();
		SetEarringHP_UP ();
	}
	private void GetCameraShake()
	{
		getShake = Camera.main.GetComponent<CameraShake> ();
	}
	private void GetAudioSource()
	{
		source = GetComponent<AudioSource>();
		source.enabled = InGameManager.instance.source;
	}
	private void GetPlayerSkillInfo()
	{
		for (int i = 0; i < 2; i++) {
			skillInfo.skillType[i] = DataSaveLoad.LoadSkillType((SkillSlot)i);
		}
	}
	private void GetUserLevelNumber()
	{
		ability.userLv = DataSaveLoad.LoadUserLevel ();
	}
	private void GetSpellCostMpNumber()
	{
		spellCost = DataSaveLoad.LoadSpellCostMp ();
	}
	private void SetWeaponObject()
	{
		if (nowWeapon == Weapon.null1) {
			nowWeaponScale = DataSaveLoad.LoadWeaponScale ();
			nowWeapon = DataSaveLoad.LoadWeaponName ();
		}
		GameObject getWeapon = Resources.Load("AttackObject/" + nowWeaponScale + "/" + nowWeapon) as GameObject;
		// The loaded prefab itself is deactivated and moved up 100 units, so the five clones start
		// inactive at that height, ready for TargetEnemyAttack to pick.
		getWeapon.SetActive(false);
		getWeapon.GetComponent<BaseMissile> ().missileType = NPCType.Player;
		getWeapon.GetComponent<BaseMissile> ().getCookPower = cookPower;
		getWeapon.transform.position = Vector3.up * 100;
		for (int i = 0; i < 5; i++) {
			attackObject.Add (Instantiate (getWeapon));
		}
	}
	private void SetSpellObject()
	{
		spellObject = Resources.Load ("Spell/" + (Spell)(DataSaveLoad.LoadSelectSpell ())) as GameObject;
	}
	private void SetAttackSpeed()
	{
		switch (nowWeaponScale) {
		case WeaponScale.SMALL:
			ability.attackDelay = 1.0f;
			playAnimator.SetFloat("AttackMotion", 0);
			break;
		case WeaponScale.MIDDLE:
			ability.attackDelay = 1.5f;
			playAnimator.SetFloat("AttackMotion", 1);
			break;
		case WeaponScale.LARGE:
			ability.attackDelay = 2.5f;
			playAnimator.SetFloat("AttackMotion", 2);
			break;
		}
		// resetAttackTime keeps the per-scale delay, e.g. 1.5 for MIDDLE, and zeroing attackDelay
		// lets the first attack start at once.
		resetAttackTime = ability.attackDelay;
		ability.attackDelay = 0;
	} 
	private void SetPlayerBaseHP()
	{
		// For example, base Hp 100, camp level 2 and user level 10 give 100 + 200 + 500 = 800.
		ability.Hp = ability.Hp + (ability.Hp * DataSaveLoad.LoadCamapLevel ()) + (DataSaveLoad.LoadUserLevel () * 50);
		ability.Mp = ability.Mp + (ability.Mp * DataSaveLoad.LoadCamapLevel ()) + (DataSaveLoad.LoadUserLevel () * 30);
		maxMP = ability.Mp;
	}
	
	private void SetPlayerSkillHP_UP()
	{
		hpRecovery = 1.0f + (DataSaveLoad.LoadUserLevel () * 0.1f);
		for (int i = 0; i < skillInfo.skillType.Length; i++) {
			if (skillInfo.skillType [i] == SkillType.HP_UP) {
				// Each HP_UP slot applies again, so two such slots give about 1.96 times the HP
				// and four times the hpRecovery.
				ability.Hp = (int)(ability.Hp * 1.4f);
				hpRecovery *= 2.0f;
			}
		}
		maxHP = ability.Hp;
	}

	private void SetEarringHP_UP()
	{
		// The earring bonus is added after the skill multiplier, so it is not scaled, and maxHP
		// ends at this final value.
		ability.Hp += DataSaveLoad.LoadEarringPower ();
		maxHP = ability.Hp;
		
	}
	private void CookAbility()
	{
		for (int i = 0; i < cookCount.Length; i++) {
			int slotNum = i + 1;
			cookCount[i] = DataSaveLoad.LoadCookCount(slotNum);
			cookUseing[i] = DataSaveLoad.LoadCookUseing(slotNum);
			if(cookUseing[i])
			{
				// A slot in use spends one serving per game start. Its power is 0.2 per camp level
				// plus 1, so camp level 3 gives 1.6. Slot 1 boosts projectiles, slot 2 boosts
				// defensePower and slot 3 boosts the base Hp, which every later HP step then
				// scales.
				if(cookCount[i ]> 0){
					cookCount[i]--;
					DataSaveLoad.SaveCookCount(slotNum, cookCount[i]);
					int campLevel = DataSaveLoad.LoadCamapLevel();
					float slotPower = 0.2f * campLevel + 1.0f;
					if(slotNum == 1) {
						cookPower = slotPower;
					} else if(slotNum == 2)
					{
						ability.defensePower =(int)(ability.defensePower * slotPower);
					} else if(slotNum == 3)
					{
						ability.Hp *= slotPower;
						maxHP = ability.Hp;
					}
				}
			}
		}
	}
}

/*
 * Fields the spell classes share: damage, lifetime, speed and an optional explosion, plus the
 * direction and rigidbody that subclasses fill in.
 */
using UnityEngine;

public class SpellObjectDefine : MonoBehaviour {

	//공격 타입
	public enum AttackType{
		OneHit,
		TimeHit,
		OnTrigger,
		DeBuffe,
		Buff
	}

	public AttackType thisAttackType;
	public int thisDamage;
	public float destroyTime;
	public float moveSpeed;
	public GameObject explosion;

	protected Vector3 moveDir;
	protected Rigidbody getRigidbody;
	
}

/*
 * A projectile aimed at the targeted enemy's fire point, or along its own forward axis when
 * nothing is targeted, driven at constant velocity until destroyTime drops below zero. On entering
 * an Enemy or Boss it deals its scaled damage, frees its Explosion child and destroys itself.
 * Contacts are ignored after game over.
 */
using UnityEngine;

public class MagicArrow : SpellObjectDefine {
	
	public float spellPower;
	void Awake(){
		thisDamage = DataSaveLoad.LoadWeaponDamage () + DataSaveLoad.LoadUserLevel () + DataSaveLoad.loadRingPower() ;
		thisDamage = (int)(thisDamage * spellPower);
		// The prefab needs a child named Explosion; otherwise reading .gameObject from the null
		// result throws.
		explosion = transform.FindChild ("Explosion").gameObject;
		getRigidbody = GetComponent<Rigidbody> ();
	}
	
	// Use this for initialization
	void Start () {
		SetThisForward ();
	}
	
	void FixedUpdate () {
		destroyTime -= Time.deltaTime;
		if (destroyTime < 0f) {
			Destroy (gameObject);
		}
		RigidbodyMove ();
	}
	
	void RigidbodyMove(){
		getRigidbody.velocity = moveDir * moveSpeed;
	}
	
	void SetThisForward()
	{
		moveDir = transform.forward;
		
		if (Player.instance.targetEnemy != null) {
			moveDir = (Player.instance.targetEnemy.GetComponent<Enemy> ().firePoint.position - transform.position).normalized;
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if ( InGameManager.instance.gameStageInfo.nowInGameUiState.Equals (InGameUiState.GameOver) ) {
			return;
		}
		string enemyTag = other.tag;
		if (enemyTag.Equals("Enemy") || enemyTag.Equals("Boss") ) {
			other.GetComponent<Enemy> ().DamageUpdate (thisDamage,true);
			// 폭발 이펙트 살리기 
			if (explosion != null) {
				explosion.SetActive(true);
				explosion.transform.parent = null;
			}
			Destroy (gameObject);
		}
	}
}

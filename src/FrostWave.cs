/*
 * A wave that moves along world +z at moveSpeed, whatever its rotation or target. It damages each
 * Enemy or Boss it enters and then turns its box collider off for 0.1 s before re-arming. It is
 * destroyed when destroyTime drops below zero, and it ignores hits after game over.
 */
using UnityEngine;

public class FrostWave : SpellObjectDefine {
	
	public float spellPower;
	private bool colliderOnOff;
	private float damageOffTime;
	
	private BoxCollider getCollider;
	
	void Awake(){
		thisDamage = DataSaveLoad.LoadWeaponDamage () + DataSaveLoad.LoadUserLevel () + DataSaveLoad.loadRingPower() ;
		thisDamage = (int)(thisDamage * spellPower);
		
		getCollider = GetComponent<BoxCollider> ();
		getRigidbody = GetComponent<Rigidbody> ();
	}
	
	void FixedUpdate () {
		destroyTime -= Time.deltaTime;
		
		if( damageOffTime > 0f && !colliderOnOff ){
			damageOffTime -= Time.deltaTime;
			if( damageOffTime <= 0f ){
				colliderOnOff = true;
				getCollider.enabled = colliderOnOff;
			}
		}
		
		if (destroyTime < 0f) {
			Destroy (gameObject);
		}
		RigidbodyMove ();
	}
	
	void RigidbodyMove(){
		// Uses world forward, not transform.forward, so the spawn rotation does not steer it.
		getRigidbody.velocity = Vector3.forward * moveSpeed;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if ( InGameManager.instance.gameStageInfo.nowInGameUiState.Equals (InGameUiState.GameOver) ) {
			return;
		}
		string enemyTag = other.tag;
		if (enemyTag.Equals("Enemy") || enemyTag.Equals("Boss")) {
			other.GetComponent<Enemy> ().DamageUpdate (thisDamage,true);
			damageOffTime = 0.1f;
			colliderOnOff = false;
			getCollider.enabled = colliderOnOff;
		}
	}
}

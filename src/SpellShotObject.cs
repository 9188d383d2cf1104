/*
 * A shot that travels along world +z at moveSpeed, regardless of rotation. It damages each Enemy
 * or Boss it enters and then disables its sphere collider for 0.1 s, so it passes through and can
 * hit again. It is destroyed once destroyTime drops below zero.
 */
using UnityEngine;

public class SpellShotObject : SpellObjectDefine {
	
	public float spellPower;
	private bool colliderOnOff;
	private float damageOffTime;
	
	private SphereCollider getSphereCollider;
	void Awake(){
		thisDamage = DataSaveLoad.LoadWeaponDamage () + DataSaveLoad.LoadUserLevel () + DataSaveLoad.loadRingPower() ;
		// Example: weapon 10, level 5 and ring 3 with spellPower 1.5 give 18 × 1.5 = 27; any
		// fraction is truncated.
		thisDamage = (int)(thisDamage * spellPower);
		getSphereCollider = GetComponent<SphereCollider> ();
		getRigidbody = GetComponent<Rigidbody> ();
	}
	
	void FixedUpdate () {
		destroyTime -= Time.deltaTime;
		
		if( damageOffTime > 0f && !colliderOnOff ){
			damageOffTime -= Time.deltaTime;
			if( damageOffTime <= 0f ){
				colliderOnOff = true;
				getSphereCollider.enabled = colliderOnOff;
			}
		}
		
		if (destroyTime < 0f) {
			Destroy (gameObject);
		}
		RigidbodyMove ();
	}
	
	void RigidbodyMove(){
		getRigidbody.velocity = Vector3.forward * moveSpeed;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if ( InGameManager.instance.gameStageInfo.nowInGameUiState.Equals (InGameUiState.GameOver) ) {
			return;
		}
		string enemyTag = other.tag;
		if (enemyTag.Equals("Enemy") || enemyTag.Equals("Boss") ) {
			other.GetComponent<Enemy> ().DamageUpdate (thisDamage,true);
			damageOffTime = 0.1f;
			colliderOnOff = false;
			getSphereCollider.enabled = colliderOnOff;
		}
	}
}

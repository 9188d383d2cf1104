/*
 * Damages each Enemy or Boss entering its sphere trigger, then keeps the collider off for 0.3 s
 * before re-enabling it so overlapping enemies can be hit again. It has no lifetime countdown of
 * its own and ignores hits after game over.
 */
using UnityEngine;

public class InfernoExplosion : SpellObjectDefine {
	
	public float spellPower;
	private bool colliderOnOff;
	private float damageOffTime;
	
	private SphereCollider getCollider;
	
	private Vector3 setPosition;
	
	void Awake(){
		thisDamage = DataSaveLoad.LoadWeaponDamage () + DataSaveLoad.LoadUserLevel () + DataSaveLoad.loadRingPower() ;
		thisDamage = (int)(thisDamage * spellPower);
		getCollider = GetComponent<SphereCollider> ();
	}
	
	void FixedUpdate () {
		
		// damageOffTime starts at 0, so this does nothing until the first hit.
		if( damageOffTime > 0f && !colliderOnOff ){
			damageOffTime -= Time.deltaTime;
			if( damageOffTime <= 0f ){
				colliderOnOff = true;
				getCollider.enabled = colliderOnOff;
			}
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
			damageOffTime = 0.3f;
			colliderOnOff = false;
			getCollider.enabled = colliderOnOff;
		}
	}

}

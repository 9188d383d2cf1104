/*
 * A lingering zone moved to the targeted enemy's x and z at height hight, or left where it spawned
 * when nothing is targeted. Each Enemy or Boss entering the sphere trigger takes the scaled
 * damage. The collider then stays off for 0.3 s and is re-enabled, so overlapping enemies can be
 * hit again. The zone is destroyed when destroyTime drops below zero, and hits are ignored after
 * game over.
 */
using UnityEngine;

public class ToxicWhirling : SpellObjectDefine {
	
	public float spellPower;
	public float hight;
	
	private bool colliderOnOff;
	private float damageOffTime;
	
	private SphereCollider getCollider;
	
	private Vector3 setPosition;
	
	void Awake(){
		thisDamage = DataSaveLoad.LoadWeaponDamage () + DataSaveLoad.LoadUserLevel () + DataSaveLoad.loadRingPower() ;
		thisDamage = (int)(thisDamage * spellPower);
		getCollider = GetComponent<SphereCollider> ();
	}
	
	// Use this for initialization
	void Start () {
		SpellSetPosition ();
	}
	
	void SpellSetPosition(){
		if (Player.instance.targetEnemy != null) {
			setPosition = Player.instance.targetEnemy.position;
			setPosition.y = hight;
			transform.position = setPosition;
		}
		
		// Enabled even when there is no target, so the zone still damages where it spawned.
		getCollider.enabled = true;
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

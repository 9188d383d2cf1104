/*
 * A stationary damage zone placed at the targeted enemy's z position with x and y zeroed, or left
 * where it spawned when nothing is targeted. Each Enemy or Boss entering the box trigger takes the
 * scaled damage, and then the collider rests for 0.3 s. The object is destroyed once destroyTime
 * drops below zero, and hits are ignored after game over.
 */
using UnityEngine;

public class FireWall : SpellObjectDefine {
	
	public float spellPower;
	private bool colliderOnOff;
	private float damageOffTime;
	
	private BoxCollider getCollider;
	
	private Vector3 setPosition;
	
	void Awake(){
		thisDamage = DataSaveLoad.LoadWeaponDamage () + DataSaveLoad.LoadUserLevel () + DataSaveLoad.loadRingPower() ;
		thisDamage = (int)(thisDamage * spellPower);
		getCollider = GetComponent<BoxCollider> ();
	}
	
	// Use this for initialization
	void Start () {
		FireWallSetPosition ();
	}
	//Firewall은 value의 x,y축을 0으로 해준다.
	void FireWallSetPosition(){
		if (Player.instance.targetEnemy != null) {
			setPosition = Player.instance.targetEnemy.position;
			setPosition.x = 0f;
			setPosition.y = 0f;
			transform.position = setPosition;
		}
		
		getCollider.enabled = true;
	}
	
	void FixedUpdate () {
		destroyTime -= Time.deltaTime;
		
		// The cooldown counts down only while the collider is off. Re-enabling the collider lets
		// enemies still inside trigger again, which gives periodic damage.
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

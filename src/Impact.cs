/*
 * A delayed blast at the targeted enemy's z position with x and y zeroed. The sphere collider
 * starts off, turns on after colliderOnTime seconds and stays on for 0.3 s. Every Enemy or Boss
 * entering in that window is damaged, unless the game is over.
 */
using UnityEngine;

public class Impact : SpellObjectDefine {
	
	public float colliderOnTime;
	public float spellPower;
	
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
		Invoke ("ColliderOn",colliderOnTime);
	}
	
	void SpellSetPosition(){
		if (Player.instance.targetEnemy != null) {
			setPosition = Player.instance.targetEnemy.position;
			setPosition.x = 0f;
			setPosition.y = 0f;
			transform.position = setPosition;
		}
		
		// Disabled here whether or not there is a target, so nothing is hit before ColliderOn.
		getCollider.enabled = false;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if ( InGameManager.instance.gameStageInfo.nowInGameUiState.Equals (InGameUiState.GameOver) ) {
			return;
		}
		string enemyTag = other.tag;
		if (enemyTag.Equals ("Enemy") || enemyTag.Equals ("Boss")) {
			other.GetComponent<Enemy> ().DamageUpdate (thisDamage,true);
		}
	}

	void ColliderOn(){
		getCollider.enabled = true;
		Invoke ("ColliderOff", 0.3f);
	}
	
	void ColliderOff(){
		getCollider.enabled = false;
	}
}

/*
 * A strike placed at the targeted enemy's x and z with y zeroed, or left where it spawned when
 * nothing is targeted. Its box collider turns off 0.2 s after enabling, so only enemies entering
 * in that opening window take the scaled damage.
 */
using UnityEngine;

public class Lightning : SpellObjectDefine {
	
	public float spellPower;
	private Vector3 setPosition;
	
	void Awake(){
		thisDamage = DataSaveLoad.LoadWeaponDamage () + DataSaveLoad.LoadUserLevel () + DataSaveLoad.loadRingPower() ;
		thisDamage = (int)(thisDamage * spellPower);
	}
	// Use this for initialization
	void Start () {
		SpellSetPosition ();
	}
	
	
	void SpellSetPosition(){
		if (Player.instance.targetEnemy != null) {
			setPosition = Player.instance.targetEnemy.position;
			setPosition.y = 0f;
			transform.position = setPosition;
		}
		
	}
	
	void OnEnable(){
		Invoke ("ColliderOff", 0.2f);
	}
	
	void ColliderOff(){
		transform.GetComponent<BoxCollider> ().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		destroyTime -= Time.deltaTime;
		// Uses <= here, so a destroyTime of 0 removes the strike on its first frame.
		if (destroyTime <= 0f) {
			Destroy (gameObject);
		}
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
}

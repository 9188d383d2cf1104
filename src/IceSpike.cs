/*
 * Start aims this projectile at the targeted enemy's position, not its fire point, or along its
 * forward axis when nothing is targeted. FixedUpdate holds that velocity until destroyTime drops
 * below zero. It passes through enemies, damaging each Enemy or Boss it enters and then disabling
 * its sphere collider for 0.1 s, so one spike can hit several targets. Hits are ignored after game
 * over.
 */
using UnityEngine;

public class IceSpike : SpellObjectDefine {
	
	public float spellPower;
	private bool colliderOnOff;
	private float damageOffTime;
	
	private SphereCollider getSphereCollider;
	void Awake(){
		thisDamage = DataSaveLoad.LoadWeaponDamage () + DataSaveLoad.LoadUserLevel () + DataSaveLoad.loadRingPower() ;
		thisDamage = (int)(thisDamage * spellPower);
		getSphereCollider = GetComponent<SphereCollider> ();
		getRigidbody = GetComponent<Rigidbody> ();
	}
	
	// Use this for initialization
	void Start () {
		SetThisForward ();
	}
	
	void FixedUpdate () {
		destroyTime -= Time.deltaTime;
		
		if (damageOffTime > 0f && !colliderOnOff) {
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
	
	void SetThisForward()
	{
		
		moveDir = transform.forward;
		
		if (Player.instance.targetEnemy != null) {
			// The direction is fixed at Start; later movement of the target is not followed.
			moveDir = (Player.instance.targetEnemy.position - transform.position).normalized;
		}
	}
	
	void RigidbodyMove(){
		getRigidbody.velocity = moveDir * moveSpeed;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if ( InGameManager.instance.gameStageInfo.nowInGameUiState.Equals (InGameUiState.GameOver) ) {
			return;
		}
		string enemyTag = other.tag;
		if (enemyTag.Equals ("Enemy") || enemyTag.Equals ("Boss")) {
			other.GetComponent<Enemy> ().DamageUpdate (thisDamage,true);
			damageOffTime = 0.1f;
			colliderOnOff = false;
			getSphereCollider.enabled = colliderOnOff;
		}
	}
}

/*
 * An area hit that damages each Enemy or Boss touching its trigger. The damage is the saved weapon
 * damage, user level and ring power, summed and scaled by spellPower.
 */
using UnityEngine;

public class FireBallExplosion : SpellObjectDefine {
	
	public float spellPower;
	void Awake(){
		thisDamage = DataSaveLoad.LoadWeaponDamage () + DataSaveLoad.LoadUserLevel () + DataSaveLoad.loadRingPower() ;
		thisDamage = (int)(thisDamage * spellPower);
	}
	
	void OnEnable(){
		// The sphere collider is turned off 0.2 s after enabling, so only contacts in that window
		// take damage.
		Invoke ("ColliderOff", 0.2f);
	}
	
	void ColliderOff(){
		transform.GetComponent<SphereCollider> ().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		destroyTime -= Time.deltaTime;
		if (destroyTime <= 0f) {
			Destroy (gameObject);
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		string enemyTag = other.tag;
		if (enemyTag == "Enemy" || enemyTag == "Boss") {
			other.GetComponent<Enemy> ().DamageUpdate (thisDamage,true);
		}
	}
}

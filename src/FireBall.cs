/*
 * Flies a projectile toward the targeted enemy's fire point, or along its own forward axis when
 * nothing is targeted, and resets its velocity each physics step until destroyTime drops below
 * zero.
 */
using UnityEngine;

public class FireBall : SpellObjectDefine {
	void Awake(){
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
		string enemyTag = other.tag;
		if (enemyTag.Equals ("Enemy") || enemyTag.Equals ("Boss") ) {
			if (explosion != null) {
				explosion.SetActive(true);
				// Unparenting lets the explosion outlive the Destroy below; this projectile itself
				// calls no damage method.
				explosion.transform.parent = null;
			}
			Destroy (gameObject);
		}
	}
}

/*
 * Drops toward the targeted enemy's position, or straight down when nothing is targeted. Once it
 * reaches y = 0 it snaps to ground level, releases its Explosion child and destroys itself.
 */
using UnityEngine;

public class Meteor : SpellObjectDefine {
	
	void Awake(){
		explosion = transform.FindChild ("Explosion").gameObject;
		getRigidbody = GetComponent<Rigidbody> ();
	}
	
	// Use this for initialization
	void Start () {
		SetThisForward ();
	}
	
	void FixedUpdate () {
		RigidbodyMove ();
		// It has no destroyTime check, so reaching the ground is its only way out.
		if (transform.position.y <= 0f) {
			MeteorExplosion ();
		}
	}
	
	void RigidbodyMove(){
		getRigidbody.velocity = moveDir * moveSpeed;
	}
	
	void SetThisForward()
	{
		moveDir = Vector3.down;
		
		if (Player.instance.targetEnemy != null) {
			moveDir = (Player.instance.targetEnemy.position - transform.position).normalized;
		}
	}
	
	void MeteorExplosion(){
		Vector3 setPos = transform.position;
		setPos.y = 0f;
		transform.position = setPos;
		if (explosion != null) {
			explosion.SetActive(true);
			explosion.transform.parent = null;
		}
		Destroy (gameObject);
	}
}

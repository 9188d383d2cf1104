using UnityEngine;

public class Inferno : SpellObjectDefine {
	
	private Vector3 setPosition;
	
	// Use this for initialization
	void Start () {
		SpellSetPosition ();
	}
	
	// Update is called once per frame
	void Update () {
		// Lifetime countdown; the object is removed once destroyTime drops below zero.
		destroyTime -= Time.deltaTime;
		if (destroyTime < 0f) {
			Destroy (gameObject);
		}
	}
	
	void SpellSetPosition(){
		// Places this object on the ground (y = 0) under the target. With no target, it stays
		// where it spawned.
		if (Player.instance.targetEnemy != null) {
			setPosition = Player.instance.targetEnemy.position;
			setPosition.y = 0f;
			transform.position = setPosition;
		}
	}
	
}

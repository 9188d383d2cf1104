/*
 * Deals a timed area hit at the player's current target. Awake fixes the damage and Start moves
 * the object onto the target. OnEnable starts a chain of Invoke calls that shows the hand, then
 * opens the trigger collider for half a second.
 */
using UnityEngine;

public class DevilHand : SpellObjectDefine{

	public float handOnTime;
	public float spellPower;
	public GameObject hand;
	private SphereCollider getSphereCollider;
	// Use this for initialization
	void Awake () {
		thisDamage = DataSaveLoad.LoadWeaponDamage () + DataSaveLoad.LoadUserLevel ()
			+ DataSaveLoad.loadRingPower ();
		// For example, 20 weapon + 10 level + 5 ring = 35, and 35 times a spellPower of 1.5 gives
		// 52 after truncation.
		thisDamage = (int)(thisDamage * spellPower);
		getSphereCollider = transform.GetComponent<SphereCollider> ();
	}
	void Start () {
		SetThisPosition ();
	}
	private void SetThisPosition()
	{
		if (Player.instance.targetEnemy != null) {
			transform.position = Player.instance.targetEnemy.position;
		}
	}
	void OnEnable () {
		Invoke ("HandOn", handOnTime);
	}
	// Update is called once per frame
	void Update () {
		destroyTime -= Time.deltaTime;
		if(destroyTime <= 0)
		{
			Destroy(gameObject);
		}
	}
	void OnTriggerEnter(Collider other)
	{
		string getTag = other.tag;
		if(getTag == "Enemy" || getTag == "Boss")
		{
			other.GetComponent<Enemy> ().DamageUpdate (thisDamage, true);
			
			
		}
	}
	private void HandOn()
	{
		hand.SetActive (true);
		Invoke ("ColliderOn", 0.5f);
	}
	private void ColliderOn()
	{
		getSphereCollider.enabled = true;
		Invoke ("ColliderOff", 0.5f);
	}
	private void ColliderOff()
	{
		getSphereCollider.enabled = false;
	}
}

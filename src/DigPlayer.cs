/*
 * Swings the player's pickaxe at DigManager's current target. Start takes damage from the saved
 * camp level and attaches the pickaxe prefab named after that level. Update runs only in the Play
 * state. AttackTimeCheck replays the "Attack" animation while attackDelay is at or below 0 and a
 * target exists, and TargetEnemyAttack damages the target and resets the delay to one second.
 */
using UnityEngine;

public class DigPlayer : MonoBehaviour {

	
	private static DigPlayer returnDigPlayer;

	public Crystal getCrystal;
	public Animator playAnimator;
	public PlayerSounds playerSounds;
	public Transform pickaxePoint;

	private int damage;
	private float attackDelay;
	private AudioSource source;
	
	public static DigPlayer instance {
		get {
			return returnDigPlayer;
		}
	}
	
	void Awake()
	{
		returnDigPlayer = this;
	}
	
	void Start () {
		this.attackDelay = 0.0f;
		// The camp level sets damage per hit, so level 3 deals 3 damage. The same number names the
		// prefab loaded as "Pickaxes/3".
		this.damage = DataSaveLoad.LoadCamapLevel();
        playAnimator.SetFloat("AttackMotion", 1);
		this.source = transform.GetComponent<AudioSource>();
		
		
		// 리소스 폴더의 Pickaxes에서 불러옴
		GameObject pickaxeInstance = (GameObject)Instantiate(Resources.Load("Pickaxes/"+DataSaveLoad.LoadCamapLevel()));
		// Zeroing the local position and rotation and setting a unit scale seat the pickaxe on
		// pickaxePoint.
		pickaxeInstance.transform.parent = pickaxePoint;
		pickaxeInstance.transform.localPosition = Vector3.zero;
		pickaxeInstance.transform.localEulerAngles = Vector3.zero;
		pickaxeInstance.transform.localScale = Vector3.one;

    }
	
	void Update () {
		if (DigManager.instance.nowGameState == DigDungeonState.Play){
			this.AttackTimeCheck();
		}

	}

	/**
	 * 터치한 곳을 공격
	 */
	void TapAttack()
	{
        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            RaycastHit hit;

			// 화면터치 레이
			Ray touchWorldCheck = Camera.main.ScreenPointToRay(Input.mousePosition);

			// 터치 되었을때
            if (Physics.Raycast(touchWorldCheck, out hit, 10000.0f, 1 << 8))
			{

				// The raycast mask 1 << 8 hits layer 8 only, and of those hits only colliders
				// tagged Enemy or Boss take damage.
				if (hit.collider.tag == "Enemy" || hit.collider.tag == "Boss")
				{
					hit.collider.GetComponent<Crystal>().DamageUpdate(damage, false);
				}
			}
		}
	}	
	/**
	 * 공격 딜레이 체크
	 */
	void AttackTimeCheck()
	{
		if (attackDelay > 0) {
			attackDelay -= Time.deltaTime;
		}
        else if (attackDelay <= 0 && getCrystal != null)
        {//공격모션 구현위치 시작
			// This fires every frame until TargetEnemyAttack sets attackDelay back to 1.0.
			playAnimator.Play("Attack");
		}
	}//공격모션구현위치 끝
	
	/**
	 * 지정한 대상 공격
	 */
	void TargetEnemyAttack()
	{
		if (getCrystal == null) { return; }
		
		getCrystal.DamageUpdate(damage, true);
        attackDelay = 1.0f;
		
		if (this.source.enabled) {
			// The integer Random.Range excludes Length, so any clip in the array can be chosen.
			this.source.clip = this.playerSounds.attackSound[Random.Range(0, this.playerSounds.attackSound.Length)];
			this.source.Play();
		}
	}
}

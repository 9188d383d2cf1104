/*
 * Holds the stage fields that InGameManager uses and prepares them in Start. Start loads the
 * level's spawn-list prefab, copies its counts and enemy sets, randomizes both skill slots,
 * applies the sound setting and switches the state to Play.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class InGameManagerDefine : MonoBehaviour {
	public bool mimicDungeon;
	public GameObject BGM;

	public GameStageInfo gameStageInfo;
	public Transform getCanvas;

	public Slider HpBarUI;
	public Slider MpBarUI;


	public int totalEnemy;
	public int wave;
	public int page;
	public int spawnEnemyMin;
	public int spawnEnemyMax;
	public float userExp;
	public float StartDelayTime;
	public Text getCoinText;
	public Text getScoreText;
	public Text getWaveText;
	public Text getPageText;


	public Text getHpText;
	public List<EnemySpawnTrigger> enemySpawnPoint;
	public SpawnList spawnList;

	public int maxWave;
	public int maxPage;
	public int coin;
	public int goldKey;
	public int userLevel;
	public int nowpage;


    public bool startSpawn;
    public bool source;
	public GameObject popupUi;
	public GameObject loadListObject;


    /// <summary>
    /// EnemySpawnListInstance must come first, because the minimum count, the enemy list and the
    /// wave settings all read loadListObject.
    /// </summary>
    public virtual void Start () {
    	source = DataSaveLoad.LoadSoundOnOff ();
		EnemySpawnListInstance ();
		GetSpawnEnemyMin ();
		
		SetRandomSkill ();
		BGM_OnOffCheck ();
		PlayStateChange ();
		GetDungeonEnemyList ();
		WavePageInfoSetting ();
		// The coin count starts from the PropertyManager total, so GetCoin keeps adding to it.
		coin = PropertyManager.instance.coin;
	}
	private void EnemySpawnListInstance()
	{
		switch (gameStageInfo.gameMapType) {
		case GameMapType.Field:
			int level = DataSaveLoad.LoadDungeonLevel();
			// Field levels wrap every 20, so level 23 loads Level3 and level 20 loads Level0.
			// Mimic levels are used unmodified.
			level = level % 20;
			loadListObject = Instantiate(Resources.Load("EnemySpawnList/Level" + level)) as GameObject;
			break;
		case GameMapType.Mimic:
			loadListObject = Instantiate(Resources.Load("MimicSpawnList/Level" + DataSaveLoad.LoadMimicDungeonLevel ())) as GameObject;
			break;
		}
	}
	private void GetSpawnEnemyMin()
	{
		spawnEnemyMin = loadListObject.GetComponent<EnemyList> ().firstSpawnCount;
	}

	private void WavePageInfoSetting()
	{
		maxWave = loadListObject.GetComponent<EnemyList> ().maxWave;
		page = loadListObject.GetComponent<EnemyList> ().firstPage;
		nowpage = 0;
	}
	private void PlayStateChange()
	{
		gameStageInfo.nowGameState = InGameState.Play;
	}
	private void BGM_OnOffCheck()
	{
		BGM.SetActive (source);
	}
	private void GetDungeonEnemyList()
	{
		SpawnList getList = loadListObject.GetComponent<EnemyList> ().enemyList;
		// Fresh arrays of the same lengths are filled element by element from the prefab's list.
		spawnList.spawnEnemys = new EnemySet[getList.spawnEnemys.Length];
		spawnList.spawnBossSet = new BossSet[getList.spawnBossSet.Length];
		
		for(int i = 0; i < getList.spawnEnemys.Length; i++)
		{
			spawnList.spawnEnemys[i] = getList.spawnEnemys[i];
		}
		for(int i = 0; i < getList.spawnBossSet.Length; i++)
		{
			spawnList.spawnBossSet[i] = getList.spawnBossSet[i];
		}
	}
	private void SetRandomSkill()
	{
		for (int i = 0; i < 2; i++) {
			DataSaveLoad.SaveDefenseOnOff (false, (SkillSlot)i);
			for (int j = 1; j < 4; j++) {
				DataSaveLoad.SaveSkillNumber(1, (SkillType)j, (SkillSlot)i);
			}



		}

		// Each slot gets a random SkillType from 0 to 3, since the int Random.Range excludes 4.
		// Player reads these saved types in its own Start.
		for(int i = 0; i < 2; i++)
		{
			DataSaveLoad.SaveSkillType( (SkillType)Random.Range(0,4), (SkillSlot)i);

		}
	}
}

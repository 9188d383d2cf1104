/*
 * Runs the stage loop, spawning enemies in pages that are grouped into waves. Each death reported
 * through TotalEnemyDown schedules the next page once the count reaches zero, and the boss page of
 * the last wave ends in a clear. ChangeUI swaps the single popup and sets the time scale; on clear
 * or game over it also resets skill data and saves progress. HP, MP, coin, key and experience
 * changes are relayed to the UI, PropertyManager and DataSaveLoad.
 */
using UnityEngine;
using UnityEngine.UI;
public class InGameManager : InGameManagerDefine {
	private static InGameManager returnInGameManager;
	public static InGameManager instance // InGameManager 오브젝트 정보를 다른 스크립트에서 사용할 수 있게 해줍니다.
	{
		get
		{
			return returnInGameManager;
		}
	}
	
	private void Awake()
	{
		returnInGameManager = this;
	}
	
	public override void Start () {
		base.Start();
		ChangeUI (InGameUiState.GameUi);
		Invoke ("FirstWaveSpawn", StartDelayTime);
	}
	public void TotalEnemyDown(){
		totalEnemy--;
		// A clear needs the last wave (wave is zero-based), the boss page reached (nowpage equals
		// maxPage only after BossSpawnRandomPoint) and no enemies left.
		if (wave.Equals(maxWave - 1) && nowpage.Equals(maxPage) && totalEnemy.Equals (0)) {
			gameStageInfo.nowGameState = InGameState.Clear;
			ChangeUI(InGameUiState.Clear);
		}
		else
		if (totalEnemy.Equals(0))
		{
			Invoke("PageEnemySpawn", StartDelayTime);
		}
	}
	private void FirstWaveSpawn()
	{
		PageEnemySpawn();
	}
	private void PageEnemySpawn()
	{
		if (gameStageInfo.nowGameState.Equals(InGameState.Play))
		{
			// maxPage is computed from the wave value before the increment below. Example with
			// page 3 and wave 0: the first two calls spawn enemies, the third spawns bosses and
			// leaves nowpage at 3, and the next call resets nowpage and makes it 1 of wave 1.
			maxPage = page + wave;
			if (maxPage > 10) {
				maxPage = 10;
			}

			if (nowpage.Equals (maxPage - 1)) {
				BossSpawnRandomPoint ();
				nowpage++;
			} else {
				if (nowpage >= maxPage) {
					nowpage = 0;
					wave ++;
				}
				nowpage ++;
				EnemySpawnRandomPoint ();
			}
			WaveTextUpdate (wave);
			PageTextUpdate (nowpage, maxPage);
		}
	}

	private void EnemySpawnRandomPoint()
	{
		float spawnPointDis = 0.5f;
		// The count grows by one per page and is capped at spawnEnemyMax. Each spawn sits 0.5
		// further along z, e.g. 0.5, 1.0 and 1.5 for three enemies.
		int spawnEnemyCount = spawnEnemyMin + nowpage;
		int enemyTypeCount = spawnList.spawnEnemys[wave].enemyList.Length;
		if(enemyTypeCount > spawnList.spawnEnemys[wave].enemyList.Length)
		{
			enemyTypeCount = spawnList.spawnEnemys[wave].enemyList.Length;
		}


		if(spawnEnemyCount > spawnEnemyMax) spawnEnemyCount = spawnEnemyMax;


		for (int i = 0; i < spawnEnemyCount; i++)
		{
			float zPos = spawnPointDis * (i + 1);
			// Random.Range with int bounds excludes the upper one, so the index stays inside the
			// enemy list.
			GameObject target = spawnList.spawnEnemys[wave].enemyList[Random.Range(0, enemyTypeCount)];
			enemySpawnPoint[Random.Range(0, enemySpawnPoint.Count)].EnemySpawn(target, zPos);
			totalEnemy++;
		}
	}
	private void BossSpawnRandomPoint()
	{
		float spawnPointDis = 0.5f;


		// Every boss listed for this wave spawns at a random spawn point, and each one adds to
		// totalEnemy.
		for (int i = 0; i < spawnList.spawnBossSet[wave].bossList.Length; i++)
		{
			float zPos = spawnPointDis * (i + 1);

			enemySpawnPoint[Random.Range(0, enemySpawnPoint.Count)].BossSpawn(spawnList.spawnBossSet[wave].bossList[i], zPos);
			totalEnemy++;
		}
	}


	private void PageTextUpdate(int current, int max)
	{
		if (getPageText != null) {
			getPageText.text = current.ToString () + " / " + max.ToString ();
		}
	}
	private void WaveTextUpdate(int waveIndex)
	{
		if (getWaveText != null) {
			getWaveText.text = (waveIndex + 1).ToString () + " / " + maxWave.ToString ();
		}
	}
	public int ReturnWaveInfo()
	{
		return wave;
	}
	public void PauseButton()
	{
		if (gameStageInfo.nowGameState == InGameState.Play) {
			gameStageInfo.nowGameState = InGameState.Pause;
			Time.timeScale = 0;
		} else if (gameStageInfo.nowGameState == InGameState.Pause) {
			gameStageInfo.nowGameState = InGameState.Play;
			Time.timeScale = 1;
		}
	}
	public void PauseExit()
	{
		gameStageInfo.nowGameState = InGameState.Over;

	}
	public void ChangeUI(InGameUiState changeState)
	{
		// Only one popup is kept; the previous one is destroyed before the new state's popup is
		// loaded.
		if (popupUi != null) {
			Destroy(popupUi);
		}
		gameStageInfo.nowInGameUiState = changeState;
		switch (gameStageInfo.nowInGameUiState)
		{
		case InGameUiState.GameUi:
			popupUi = Instantiate (Resources.Load ("UI/GamePlayUi")) as GameObject;
			Time.timeScale = 1;
			break;
		case InGameUiState.PauseUi:
			popupUi = Instantiate (Resources.Load("UI/GamePauseUi")) as GameObject;
			Time.timeScale = 0;
			break;
		case InGameUiState.GameOver:
			gameStageInfo.nowGameState = InGameState.Over;

			switch (gameStageInfo.gameMapType)
			{
			case GameMapType.Field:
				popupUi = Instantiate (Resources.Load ("UI/GameOverUi")) as GameObject;
				break;
			case GameMapType.Mimic:
				popupUi = Instantiate (Resources.Load ("UI/GameOverUiMimic")) as GameObject;
				break;
			}
			SkillReset();

			break;
		case InGameUiState.PauseExit:
			gameStageInfo.nowGameState = InGameState.Over;
			Time.timeScale = 1;
			SkillReset();
			BlackFadeOut();
			Invoke("InGameExit",3f);
			break;
		case InGameUiState.Clear:
			gameStageInfo.nowGameState = InGameState.Over;
			
			SkillReset();
			SaveDataBase();
			switch (gameStageInfo.gameMapType)
			{
			case GameMapType.Field:
				popupUi = Instantiate (Resources.Load ("UI/GameClearUi")) as GameObject;
				int clear = DataSaveLoad.LoadClearDungeonNumber();
				int level = DataSaveLoad.LoadDungeonLevel();
				
				// The saved clear number only rises, so replaying a lower dungeon keeps the higher
				// record.
				if(clear < level)
				{
					DataSaveLoad.SaveClearDungeonNumber(level);
				}
				break;
			case GameMapType.Mimic:
				popupUi = Instantiate (Resources.Load ("UI/GameClearUiMimic")) as GameObject;
				if(DataSaveLoad.LoadClearMimicDungeonNumber() < DataSaveLoad.LoadMimicDungeonLevel())
				{
					DataSaveLoad.SaveClearMimicDungeonNumber(DataSaveLoad.LoadMimicDungeonLevel());
				}
				break;
			}

			break;
		}
		PopupObjectReset();
		Resources.UnloadUnusedAssets ();
	}
	private void SaveDataBase()
	{
		DataSaveLoad.SaveCoinNumber(coin);
		DataSaveLoad.SaveGoldKeyNumber(PropertyManager.instance.goldKey);
	}
	private void SkillReset()
	{
		// Both skill slots get defense switched off and skill number 1 written for SkillType
		// values 1 to 3. Player writes the same values when a skill's holding time runs out.
		for (int i = 0; i < 2; i++) {
			DataSaveLoad.SaveDefenseOnOff (false, (SkillSlot)i);
			for (int j = 1; j < 4; j++) {
				DataSaveLoad.SaveSkillNumber (1, (SkillType)j, (SkillSlot)i);
			}
		}
	}
	private void BlackFadeOut()
	{
		GameObject getFadeOut = Instantiate (Resources.Load ("UI/BlackFadeOut")) as GameObject;
		getFadeOut.transform.SetParent(getCanvas, false);
	}
	private void InGameExit()
	{
		UnityEngine.SceneManagement.SceneManager.LoadScene("OutGame");
	}
	private void PopupObjectReset()
	{

		popupUi.transform.SetParent(getCanvas, false);
	}


	public void HpBarUpdate(float hp, float maxHp)
	{
		if (getHpText != null) {
			// The HP text truncates the current value toward zero, while the maximum is printed
			// unchanged.
			getHpText.text = ((int)hp).ToString () + " / " + maxHp.ToString ();
		}
		if (HpBarUI != null) {
			HpBarUI.value = hp / maxHp;
		}
	}
	public void MpBarUpdate(float mp, float maxMp)
	{
		if (MpBarUI != null) {
			MpBarUI.value = mp / maxMp;
		}
	}
	public void GetCoin(int getCoin)
	{
		// Coins count only while playing, and the total is saved on every pickup.
		if (gameStageInfo.nowGameState.Equals (InGameState.Play)) {
			coin += getCoin;
			PropertyManager.instance.coin = coin;
			getCoinText.text = coin.ToString ();
			DataSaveLoad.SaveCoinNumber (coin);
		}
	}
	public void GetGoldKey(int getGoldKey)
	{
		
		PropertyManager.instance.goldKey += getGoldKey;
		DataSaveLoad.SaveGoldKeyNumber(PropertyManager.instance.goldKey);
	}
	public void GetExp(int getExp)
	{
		if(DataSaveLoad.LoadUserLevel()>= 999) return;
		userLevel = DataSaveLoad.LoadUserLevel ();
		userExp = DataSaveLoad.LoadUserExp ();
		userExp += getExp;
		DataSaveLoad.SaveUserExp (userExp);
		// The threshold is 50 times the level squared, so level 3 needs 450. On level up, leftover
		// experience is dropped rather than carried over.
		float maxExp = userLevel * 50 * userLevel;
		if(userExp >= maxExp)
		{
			userLevel ++;
			userExp = 0;
			DataSaveLoad.SaveUserLevel (userLevel);
			DataSaveLoad.SaveUserExp(0f);
		}
		
		PropertyManager.instance.userLevel = userLevel;
		PropertyManager.instance.userExp = userExp;
	}
}

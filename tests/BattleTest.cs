/*
 * Plays whole dungeon battles through the shared GameTest harness, one scenario per test. Each
 * test stores saved progress with DataSaveLoad, starts a scene with StartDungeon and moves time on
 * with "wait" commands passed to Run. "tap", "click", "key" and "call" commands act as the player
 * or call a scene method. Some tests also set InGameManager fields directly to jump to a page or
 * wave. Results are read back from saved values, UI texts (TextOf, Show), scene state and
 * Engine.Errors.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BattleTest : GameTest
{
    /// <summary>Starts a dungeon scene by name as the start command does (the logo's managers first).</summary>
    static InGameManager StartDungeon(string scene, int level)
    {
        // The level is saved before Game.Start, so the scene starts at that level, as the
        // StageNumber checks in later tests show.
        DataSaveLoad.SaveDungeonLevel(level);
        Game.Start(scene);
        return Object.FindObjectOfType<InGameManager>();
    }

    string Tap(Transform target)
    {
        // Aims one unit above the target's position. The format uses the invariant culture, so the
        // command always has a dot as its decimal separator whatever the machine's locale.
        Vector3 s = Camera.main.WorldToScreenPoint(target.position + Vector3.up);
        return Run(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", s.x, s.y));
    }

    /// <summary>
    /// Returns null entries for tagged objects that carry no Enemy component.
    /// </summary>
    static Enemy[] Enemies(string tag) => GameObject.FindGameObjectsWithTag(tag).Select(g => g.GetComponent<Enemy>()).ToArray();

    [Fact]
    public void EnemiesWalkToTheLineAndShootWhileThePlayerTargetsFiresAndCollectsCoinsAndExp()
    {
        DataSaveLoad.SaveRingPower(5);
        // Small weapon 4 (damage 5): its missile stops at the enemy it hits.
        DataSaveLoad.SaveWeaponSelect(WeaponScale.SMALL, 4, 1, Weapon.SMALL + 4, 5);
        StartDungeon("BlizzardCanyon", 3);
        Run("wait 3.6");
        Player p = Player.instance;
        Assert.Equal(2, p.getEnemys.Count);
        Assert.Equal(("1 / 2", "1 / 2"), (TextOf("WaveInfo"), TextOf("PageInfo")));
        Assert.Same(p.getEnemys[0], p.targetEnemy);
        Enemy first = p.getEnemys[0].GetComponent<Enemy>();
        // Enemy HP 2 × 2 × level 3; one missile: 80 % of (weapon 5 + level 1 + ring 5).
        Assert.Equal(4, first.enemyAbility.Hp);

        // Tab moves the target to the next enemy in getEnemys, as the next assert checks.
        Run("key Tab");
        Enemy second = p.getEnemys[1].GetComponent<Enemy>();
        Assert.Same(second.transform, p.targetEnemy);
        Tap(second.transform);
        Assert.Equal(8, second.enemyAbility.Hp);

        // The untargeted enemy walks its way points to the attack line and shoots (10 × level 3).
        Run("wait 2.4");
        Assert.True(first.transform.position.z < 0);
        // 250 less one shot of 10 × level 3 = 30 leaves 220, and 220 / 250 is the 0.88 the HP bar
        // shows.
        Assert.Equal(220, (int)p.ability.Hp);
        Assert.Equal("220 / 250", TextOf("HpInfo"));
        Assert.Equal(0.88f, Commands.Find("HpBar").GetComponent<Slider>().value, 2);
        Assert.True(first.enemyAbility.Hp <= 0 && second.enemyAbility.Hp <= 0);
        Assert.Equal(20f, DataSaveLoad.LoadUserExp());
        Assert.Equal(16, DataSaveLoad.LoadCoinNumber());
        Assert.Equal("16", TextOf("CoinInfo"));
        // The boss page comes next.
        Run("wait 4");
        Assert.Equal(("1 / 2", "2 / 2"), (TextOf("WaveInfo"), TextOf("PageInfo")));
        Assert.Equal(0, Engine.Errors);
    }

    /// <summary>The scene's manager set to the last wave's boss page, as the battle reaches it.</summary>
    string ClearTheLastBossPage(InGameManager m)
    {
        // The short wait lets the manager run its start-up before its wave and page fields are
        // overwritten.
        Run("wait 0.1");
        m.wave = m.maxWave - 1;
        // nowpage = page + wave − 1; for example, page 2 on wave 4 gives page 5.
        m.nowpage = m.page + m.wave - 1;
        Run("wait 1");
        Enemy boss = Enemies("Boss").Single();
        // At most ten taps, stopping once the boss's Hp reaches 0, so a boss that survives fails
        // the later asserts instead of looping forever.
        for (int i = 0; i < 10 && boss.enemyAbility.Hp > 0; i++) Tap(boss.transform);
        // The clear screen and the saves come only after the battle's delay, so Show is read 3.1 s
        // later.
        Run("wait 3.1");
        return Show();
    }

    [Fact]
    public void EmptyingTheLastBossPageShowsTheClearScreenSavesAndLoadsTheNextLevel()
    {
        DataSaveLoad.SaveGoldKeyNumber(3);
        DataSaveLoad.SaveCoinNumber(100);
        DataSaveLoad.SaveOverBackStage(true);
        InGameManager m = StartDungeon("BlizzardCanyon", 2);
        Assert.Contains("GameClearUi(Clone)/Title text \"STAGE CLEAR\"", ClearTheLastBossPage(m));
        Assert.Equal(InGameState.Over, m.gameStageInfo.nowGameState);
        Assert.True(DataSaveLoad.LoadCoinNumber() > 100);
        Assert.True(DataSaveLoad.LoadGoldKeyNumber() >= 3);
        Assert.Equal(2, DataSaveLoad.LoadClearDungeonNumber());
        // A level that stepped back is replayed once, then the next clear moves on.
        Assert.Equal(2, DataSaveLoad.LoadDungeonLevel());
        Assert.False(DataSaveLoad.LoadOverBackStage());
        // The same scene reloads for the replay, so the manager is looked up again below; the old
        // one belongs to the unloaded scene.
        Run("wait 3");
        Assert.Equal("BlizzardCanyon", Engine.ActiveScene);

        m = Object.FindObjectOfType<InGameManager>();
        ClearTheLastBossPage(m);
        Assert.Equal(3, DataSaveLoad.LoadDungeonLevel());
        Run("wait 3");
        Assert.Equal("STAGE 3", TextOf("StageNumber"));
        Assert.Equal(0, Engine.Errors);
    }

    [Fact]
    public void HpAtZeroShowsGameOverStepsTheLevelBackAndLoadsItsScene()
    {
        InGameManager m = StartDungeon("DestructionRuins", 40);
        // At level 40 the enemies empty the player's Hp within six seconds.
        Run("wait 6");
        Assert.Contains("GameOverUi(Clone)/Title text \"GAME OVER\"", Show());
        Assert.True(Player.instance.ability.Hp <= 0);
        Assert.Equal(InGameUiState.GameOver, m.gameStageInfo.nowInGameUiState);
        Assert.Equal(39, DataSaveLoad.LoadDungeonLevel());
        Assert.True(DataSaveLoad.LoadOverBackStage());
        Run("wait 3");
        Assert.Equal("DestructionRuins", Engine.ActiveScene);
        Assert.Equal("STAGE 39", TextOf("StageNumber"));

        // A loss on stage 1 stays on stage 1.
        StartDungeon("BlizzardCanyon", 1);
        Run("wait 0.1");
        // 100000 damage empties the Hp at once. Level 1 is not stepped back to 0.
        Run("call Player DamageUpdate 100000");
        Run("wait 3.1");
        Assert.Equal(1, DataSaveLoad.LoadDungeonLevel());
        Assert.Equal("BlizzardCanyon", Engine.ActiveScene);
        Assert.Equal(0, Engine.Errors);
    }

    [Fact]
    public void PauseStopsTimePlayResumesNextNeedsTheRecordAndExitReturnsToTown()
    {
        InGameManager m = StartDungeon("BlizzardCanyon", 5);
        Run("wait 1.5");
        Run("click PauseButton");
        Run("wait 1");
        // Pausing sets timeScale to 0, so the enemy's position saved next must not change while
        // paused.
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("GamePauseUi(Clone)/PlayButton", Show());
        Vector3 at = Enemies("Enemy")[0].transform.position;
        // Next is refused here: level 5 is not yet cleared, so the level stays 5 and no scene
        // loads.
        Run("click NextButton");
        Run("wait 3.1");
        Assert.Equal(5, DataSaveLoad.LoadDungeonLevel());
        Assert.Equal(at, Enemies("Enemy")[0].transform.position);

        Run("click PlayButton");
        Run("wait 0.5");
        Assert.Equal(1, Time.timeScale);
        Assert.NotEqual(at, Enemies("Enemy")[0].transform.position);
        Assert.Contains("GamePlayUi(Clone)/HpInfo", Show());

        // Once the clear record reaches 5, Next saves level 6 at once; level 6 loads DungeonRed
        // after the delay.
        DataSaveLoad.SaveClearDungeonNumber(5);
        Run("click PauseButton");
        Run("click NextButton");
        Assert.Equal(6, DataSaveLoad.LoadDungeonLevel());
        Run("wait 3.1");
        Assert.Equal("DungeonRed", Engine.ActiveScene);

        Run("wait 0.1");
        DataSaveLoad.SaveDefenseOnOff(true, SkillSlot.SKILL_SLOT1);
        Run("click PauseButton");
        Run("click ExitButton");
        // Exit turns the defense skill off at once, but the scene changes only after three
        // seconds: it is still DungeonRed at 2.9 s and OutGame at 3.1 s.
        Assert.False(DataSaveLoad.LoadDefenseOnOff(SkillSlot.SKILL_SLOT1));
        Run("wait 2.9");
        Assert.Equal("DungeonRed", Engine.ActiveScene);
        Run("wait 0.2");
        Assert.Equal("OutGame", Engine.ActiveScene);
        Assert.Equal(0, Engine.Errors);
    }

    [Fact]
    public void PagesGrowWithTheWaveUpToTenEndInTheBossPageAndAddAnEnemyEachPage()
    {
        InGameManager m = StartDungeon("RockCanyon", 11);
        // Calls PageEnemySpawn directly, without waiting for the manager's own timing between
        // pages.
        void Page() => Engine.Call(m, "PageEnemySpawn");

        // The first page comes after the start delay.
        Run("wait 1.1");
        Assert.Equal((2, 1, 2), (m.maxPage, m.nowpage, m.totalEnemy));
        Page();
        Assert.Equal((2, 2, 3), (m.maxPage, m.nowpage, m.totalEnemy));
        Assert.Single(Enemies("Boss"));
        // The boss page ends wave 0, so the next page starts wave 1 at page 1 with one more page
        // than before.
        Page();
        Assert.Equal((1, 1, 5), (m.wave, m.nowpage, m.totalEnemy));
        Page();
        Assert.Equal((3, 2, 8), (m.maxPage, m.nowpage, m.totalEnemy));
        // Page 12 would make more than ten pages; maxPage stops at 10.
        m.page = 12;
        Page();
        Assert.Equal((10, 3, 11), (m.maxPage, m.nowpage, m.totalEnemy));
        // totalEnemy climbed 2 → 3 → 5 → 8 → 11. Pages 1, 3, 4 and 5 gave 2 + 2 + 3 + 3 = 10
        // Enemy-tagged enemies, and page 2 gave the single boss.
        Assert.Equal(10, Enemies("Enemy").Length);

        m.nowpage = 10;
        m.totalEnemy = 2;
        // This takes totalEnemy from 2 to 1: the page still has an enemy, so play goes on.
        Run("call InGameManager TotalEnemyDown");
        Assert.Equal(InGameState.Play, m.gameStageInfo.nowGameState);
        m.wave = 0;
        Run("call InGameManager TotalEnemyDown");
        // Only the emptied page brings the next one (the next wave's first), after the delay.
        Run("wait 1.1");
        Assert.Equal((1, 1), (m.wave, m.nowpage));
        m.nowpage = m.maxPage;
        m.totalEnemy = 1;
        // Emptying the page at maxPage brings the clear screen instead of another page.
        Run("call InGameManager TotalEnemyDown");
        Assert.Equal(InGameUiState.Clear, m.gameStageInfo.nowInGameUiState);
    }

    [Fact]
    public void EnemiesRemovedInTheSameFrameAllLeaveTheTargetList()
    {
        StartDungeon("BlizzardCanyon", 3);
        Run("wait 3.6");
        Player p = Player.instance;
        Assert.Equal(2, p.getEnemys.Count);
        foreach (Transform e in p.getEnemys) Object.Destroy(e.gameObject);
        // Both enemies are destroyed in the same frame, and one short wait must remove both from
        // the target list.
        Run("wait 0.04");
        Assert.Empty(p.getEnemys);
    }

    [Fact]
    public void DamageTakenFallsWithArmourAndNecklaceButNeverBelowATwentieth()
    {
        StartDungeon("BlizzardCanyon", 1);
        Run("wait 0.1");
        Player p = Player.instance;
        Run("call Player DamageUpdate 100");
        // With no armour, the full 100 damage is taken: 250 → 150.
        Assert.Equal(150, p.ability.Hp);
        Assert.Equal("150 / 250", TextOf("HpInfo"));
        DataSaveLoad.SaveNecklacePower(50);
        DataSaveLoad.SaveHelmetPower(20);
        DataSaveLoad.SaveBreastplatePower(20);
        DataSaveLoad.SaveBootsPower(10);
        Run("call Player DamageUpdate 100");
        // With necklace 50 and armour 20 + 20 + 10, 100 damage costs 80 Hp: 150 → 70.
        Assert.Equal(70, p.ability.Hp);
        DataSaveLoad.SaveNecklacePower(1000);
        Run("call Player DamageUpdate 100");
        // With necklace 1000, the loss stops at a twentieth: 100 damage costs 5.
        Assert.Equal(65, p.ability.Hp);
        Run("call Player DamageUpdate 19");
        // A twentieth of 19 is under 1, and Hp stays 65.
        Assert.Equal(65, p.ability.Hp);
    }

    [Fact]
    public void ExpRaisesOneLevelACallAt50TimesTheLevelSquared()
    {
        StartDungeon("BlizzardCanyon", 1);
        Run("wait 0.1");
        Run("call InGameManager GetExp 49");
        Assert.Equal((1, 49f), (DataSaveLoad.LoadUserLevel(), DataSaveLoad.LoadUserExp()));
        Run("call InGameManager GetExp 1");
        // Level 1 needs 50 × 1² = 50 exp: 49 + 1 reaches it, and exp restarts at 0.
        Assert.Equal((2, 0f), (DataSaveLoad.LoadUserLevel(), DataSaveLoad.LoadUserExp()));
        Run("call InGameManager GetExp 5000");
        // Level 2 needs 200 exp, but 5000 raises only one level, and what is left over is dropped.
        Assert.Equal((3, 0f), (DataSaveLoad.LoadUserLevel(), DataSaveLoad.LoadUserExp()));
        DataSaveLoad.SaveUserLevel(999);
        Run("call InGameManager GetExp 10");
        // At level 999, gained exp is not kept.
        Assert.Equal(0f, DataSaveLoad.LoadUserExp());
    }

    [Fact]
    public void FieldKillsDropSixtyPercentOfTheRollPlusTheDungeonLevelWhilePlaying()
    {
        DataSaveLoad.SaveCoinNumber(50);
        InGameManager m = StartDungeon("BlizzardCanyon", 3);
        Run("wait 1.1");
        Enemy[] enemies = Enemies("Enemy");
        foreach (Enemy e in enemies) e.enemyDropSetting = new EnemyDrop { minCoin = 10, maxCoin = 11, exp = 0 };
        enemies[0].DamageUpdate(1000, false);
        // 60 % of a roll between 10 and 11, plus dungeon level 3, adds 9 to the 50 coins.
        Assert.Equal(59, DataSaveLoad.LoadCoinNumber());
        Assert.Equal("59", TextOf("CoinInfo"));
        // Once the UI is on the clear screen, a kill drops no coins.
        m.ChangeUI(InGameUiState.Clear);
        enemies[1].DamageUpdate(1000, false);
        Assert.Equal(59, DataSaveLoad.LoadCoinNumber());
    }
}

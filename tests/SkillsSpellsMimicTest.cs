using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Skills, spells and the mimic dungeon, then the rules they rest on.</summary>
public class SkillsSpellsMimicTest : GameTest
{
    const SkillSlot Slot1 = SkillSlot.SKILL_SLOT1, Slot2 = SkillSlot.SKILL_SLOT2;

    static Image Picture(string path) => Commands.Find(path).GetComponent<Image>();
    static Enemy[] Enemies(string tag) => GameObject.FindGameObjectsWithTag(tag).Select(g => g.GetComponent<Enemy>()).ToArray();

    /// <summary>After the first page has come, the player aims at an enemy and fires one missile, as its attack clip does.</summary>
    static BaseMissile Fire(Player p)
    {
        p.targetEnemy = Enemies("Enemy")[0].transform;
        Engine.Call(p, "TargetEnemyAttack");
        return UnityEngine.Object.FindObjectsOfType<BaseMissile>().Single(b => b.missileType == NPCType.Player);
    }

    [Fact]
    public void EachRunRollsTheSkillsAndTheButtonsHealDefendAndCoolDown()
    {
        DataSaveLoad.SaveDefenseOnOff(true, Slot1);
        DataSaveLoad.SaveSkillNumber(3, SkillType.HEALING, Slot2);
        Start("BlizzardCanyon");
        Run("wait 0.1");
        Player p = Player.instance;
        Assert.False(DataSaveLoad.LoadDefenseOnOff(Slot1));
        Assert.Equal(1, DataSaveLoad.LoadSkillNumber(SkillType.HEALING, Slot2));
        Assert.Equal(new[] { DataSaveLoad.LoadSkillType(Slot1), DataSaveLoad.LoadSkillType(Slot2) }, p.skillInfo.skillType);

        // Each run rolls again; a slot holding HP_UP raises max HP by 1.4 at the start and its button does nothing.
        for (int i = 0; i < 20 && !p.skillInfo.skillType.Contains(SkillType.HP_UP); i++)
        {
            Engine.LoadScene("BlizzardCanyon");
            Run("wait 0.1");
            p = Player.instance;
        }
        int hpUp = Array.IndexOf(p.skillInfo.skillType, SkillType.HP_UP);
        Assert.Equal(p.skillInfo.skillType.Count(t => t == SkillType.HP_UP) == 2 ? 490 : 350, p.RetrunMaxHP());
        Run("click SkillButton" + (hpUp + 1));
        Assert.Equal(0, p.skillInfo.skillCooldownTime[hpUp]);

        DataSaveLoad.SaveSkillType(SkillType.HEALING, Slot1);
        DataSaveLoad.SaveSkillType(SkillType.DEFENSE, Slot2);
        p.skillInfo.skillType = new[] { SkillType.HEALING, SkillType.DEFENSE };
        Run("call InGameManager ChangeUI GameUi");
        Run("wait 0.1");
        float max = p.RetrunMaxHP();
        // HEALING: three times the weapon damage (5), up to max HP, then 20 s of cooldown.
        Run("call Player DamageUpdate 10");
        Run("click SkillButton1");
        Assert.Equal(max, p.ability.Hp);
        Run("wait 0.1");
        Assert.Equal(0.99f, Picture("SkillCooldown1").fillAmount, 2);
        Run("call Player DamageUpdate 40");
        Run("click SkillButton1");
        Assert.Equal(max - 40, p.ability.Hp);
        p.skillInfo.skillCooldownTime[0] = 0;
        Run("click SkillButton1");
        Assert.Equal(max - 25, p.ability.Hp);

        // DEFENSE: no damage for 6 s while its button is grey; 30 s of cooldown shown over 40.
        Run("click SkillButton2");
        float hp = p.ability.Hp;
        Run("call Player DamageUpdate 100");
        Assert.Equal(hp, p.ability.Hp);
        Run("wait 0.1");
        Assert.Equal(Color.gray, Picture("SkillButton2").color);
        Assert.Equal(0.75f, Picture("SkillCooldown2").fillAmount, 2);
        Run("wait 6");
        Assert.False(DataSaveLoad.LoadDefenseOnOff(Slot2));
        Assert.Equal(Color.white, Picture("SkillButton2").color);
        hp = p.ability.Hp;
        Run("call Player DamageUpdate 100");
        Assert.Equal(hp - 100, p.ability.Hp);
        Assert.Equal(0, Engine.Errors);
    }

    [Fact]
    public void TheSpellButtonCastsWhenCooledAndPaidAndTheSpellHitsItsTarget()
    {
        Start("BlizzardCanyon");
        Run("wait 1.1");
        Player p = Player.instance;
        p.ability.attackDelay = 100;
        // The target has walked to the attack line and stands there.
        Run("wait 4");
        Enemy target = p.targetEnemy.GetComponent<Enemy>();
        target.enemyAbility.Hp = 1000;

        // The first spell, DevilHand: 14 MP and 7 s of cooldown; a second press while it cools casts nothing.
        float mp = p.ability.Mp;
        Run("click SpellButton");
        Run("click SpellButton");
        Assert.Equal(mp - 14, p.ability.Mp, 1);
        Run("wait 0.9");
        Assert.Equal(0.87f, Picture("SpellCooldown").fillAmount, 2);
        Assert.Equal((mp - 14) / p.RetrunMaxMP(), Commands.Find("MpBar").GetComponent<Slider>().value, 2);
        // The hand comes down on the target after 1 s: (5 + 1) × 3, less the enemy's 20 %.
        Assert.Equal(1000, target.enemyAbility.Hp);
        Run("wait 0.2");
        Assert.Equal(986, target.enemyAbility.Hp);

        p.spellCoolDown = 0;
        p.ability.Mp = 10;
        Run("click SpellButton");
        Assert.Equal((0f, 10f), (p.spellCoolDown, p.ability.Mp));
        Assert.Equal(0, Engine.Errors);
    }

    [Fact]
    public void AMimicRunFromTheListClearsWithItsCoinsReplaysForAKeyAndExitsToTown()
    {
        DataSaveLoad.SaveGoldKeyNumber(2);
        Start("Logo");
        Run("wait 7");
        Run("click MimicDungeonButton");
        Run("wait 0.1");
        Run("click DungeonMimic#1");
        Assert.Equal(1, DataSaveLoad.LoadGoldKeyNumber());
        Run("wait 3.1");
        Assert.Equal("DungeonMimic", Engine.ActiveScene);

        Run("wait 1.1");
        InGameManager m = InGameManager.instance;
        Enemies("Enemy")[0].DamageUpdate(1000, false);
        m.nowpage = m.maxPage;
        m.totalEnemy = 1;
        Run("call InGameManager TotalEnemyDown");
        Assert.Contains("GameClearUiMimic(Clone)/Title text \"STAGE CLEAR\"", Show());
        Run("wait 0.1");
        Assert.Equal("COIN   " + DataSaveLoad.LoadCoinNumber(), TextOf("StageGetCoin"));
        Assert.True(DataSaveLoad.LoadCoinNumber() > 0);
        Assert.Equal(1, DataSaveLoad.LoadClearMimicDungeonNumber());

        // With a key left, replay shows after 2 s; it costs the key and reloads the scene.
        Run("wait 1.8");
        Assert.DoesNotContain("ReplayButton", Show());
        Run("wait 0.2");
        Run("click ReplayButton");
        Assert.Equal(0, DataSaveLoad.LoadGoldKeyNumber());
        Run("wait 1.1");
        Assert.NotSame(m, InGameManager.instance);
        Assert.Equal("DungeonMimic", Engine.ActiveScene);

        // Game over without a key: exit shows, and it returns to town.
        Run("call Player DamageUpdate 100000");
        Assert.Contains("GameOverUiMimic(Clone)/Title text \"GAME OVER\"", Show());
        Run("wait 2.1");
        Run("click ExitButton");
        Run("wait 1.1");
        Assert.Equal("OutGame", Engine.ActiveScene);
        Assert.Equal(1, DataSaveLoad.LoadClearMimicDungeonNumber());
        Assert.Equal(0, Engine.Errors);
    }

    [Fact]
    public void MissileDamageIsWeaponTimesBothSkillNumbersPlusLevelAndRingTimesCookPower()
    {
        DataSaveLoad.SaveWeaponSelect(WeaponScale.SMALL, 1, 1, Weapon.Snow, 10);
        DataSaveLoad.SaveUserLevel(5);
        DataSaveLoad.SaveRingPower(4);
        DataSaveLoad.SaveCampLevel(2);
        DataSaveLoad.SaveCookUseing(1, true);
        DataSaveLoad.SaveCookCount(1, 5);
        Start("BlizzardCanyon");
        Run("wait 1.1");
        Assert.Equal(4, DataSaveLoad.LoadCookCount(1));
        Player p = Player.instance;
        p.skillInfo.skillType = new[] { SkillType.HEALING, SkillType.DEFENSE };
        DataSaveLoad.SaveSkillNumber(2, SkillType.HEALING, Slot1);
        DataSaveLoad.SaveSkillNumber(3, SkillType.DEFENSE, Slot2);
        // (10 × 2 × 3 + 5 + 4) × (0.2 × camp 2 + 1) = 96.6
        BaseMissile shot = Fire(p);
        Assert.Equal(96, shot.thisDamage);
        // An empty slot counts as 1.
        shot.gameObject.SetActive(false);
        p.skillInfo.skillType[1] = SkillType.Non;
        Assert.Equal(40, Fire(p).thisDamage);

        // A health dish alone leaves the damage as it is.
        DataSaveLoad.SaveCookUseing(1, false);
        DataSaveLoad.SaveCookUseing(3, true);
        DataSaveLoad.SaveCookCount(3, 5);
        Engine.LoadScene("BlizzardCanyon");
        Run("wait 1.1");
        p = Player.instance;
        p.skillInfo.skillType = new[] { SkillType.Non, SkillType.Non };
        Assert.Equal(19, Fire(p).thisDamage);
    }

    [Fact]
    public void AWeaponRollsItsAbilitiesFromNumberAndScaleAndEachActsAsItsMissileFiresOrHits()
    {
        // LARGE weapon 3 with three abilities: 3 × 3 × (1, 2, 3) mod 5 = SkillCoolDown, GetCoin, Exp.
        DataSaveLoad.SaveWeaponSelect(WeaponScale.LARGE, 3, 3, Weapon.LARGE + 3, 20);
        Start("BlizzardCanyon");
        Run("wait 1.1");
        Player p = Player.instance;
        p.ability.attackDelay = 100;
        p.skillInfo.skillCooldownTime = new[] { 10f, 3f };
        p.spellCoolDown = 5;
        int coins = DataSaveLoad.LoadCoinNumber();
        BaseMissile shot = Fire(p);
        Assert.Equal(new[] { SpecialAbility.SkillCoolDown, SpecialAbility.GetCoin, SpecialAbility.Exp }, shot.specialAbility);
        Assert.Equal(new[] { 6f, -1f }, p.skillInfo.skillCooldownTime);
        Assert.Equal(1, p.spellCoolDown);
        Assert.Equal(coins + 4, DataSaveLoad.LoadCoinNumber());
        Assert.Equal(10, DataSaveLoad.LoadUserExp());

        // LARGE weapon 5: BloodSucker three times, which heals a quarter of the weapon damage once a hit.
        DataSaveLoad.SaveWeaponSelect(WeaponScale.LARGE, 5, 3, Weapon.LARGE + 5, 20);
        Engine.LoadScene("BlizzardCanyon");
        Run("wait 1.1");
        p = Player.instance;
        p.ability.attackDelay = 100;
        Run("call Player DamageUpdate 50");
        float hp = p.ability.Hp;
        shot = Fire(p);
        Assert.All(shot.specialAbility, a => Assert.Equal(SpecialAbility.BloodSucker, a));
        for (int i = 0; i < 150 && shot.gameObject.activeSelf; i++) Engine.Frame();
        Assert.False(shot.gameObject.activeSelf);
        Assert.Equal(5, p.ability.Hp - hp, 0);

        // SMALL weapon 1 with one ability: Penetration, so the missile flies on after its hit.
        DataSaveLoad.SaveWeaponSelect(WeaponScale.SMALL, 1, 1, Weapon.Snow, 20);
        Engine.LoadScene("BlizzardCanyon");
        Run("wait 1.1");
        p = Player.instance;
        p.ability.attackDelay = 100;
        shot = Fire(p);
        Enemy target = p.targetEnemy.GetComponent<Enemy>();
        var targetHp = target.enemyAbility.Hp;
        for (int i = 0; i < 150 && target.enemyAbility.Hp == targetHp; i++) Engine.Frame();
        Assert.Equal(new[] { SpecialAbility.Penetration }, shot.specialAbility);
        Assert.True(target.enemyAbility.Hp < targetHp && shot.gameObject.activeSelf);
    }

    [Fact]
    public void EachSpellHitsForWeaponPlusLevelPlusRingTimesItsPowerInItsOwnTiming()
    {
        DataSaveLoad.SaveWeaponSelect(WeaponScale.SMALL, 1, 1, Weapon.Snow, 10);
        DataSaveLoad.SaveUserLevel(5);
        DataSaveLoad.SaveRingPower(3);
        Start("BlizzardCanyon");
        Run("wait 1.1");
        // Everyone holds still while the spells fly; one enemy stands as the target, the rest far off.
        InGameManager.instance.gameStageInfo.nowGameState = InGameState.Pause;
        Enemy[] enemies = Enemies("Enemy");
        foreach (Enemy e in enemies) e.transform.position = new Vector3(100, 0, 100);
        Enemy target = enemies[0];
        target.transform.position = new Vector3(0, 0, 2);
        Player.instance.targetEnemy = target.transform;

        // Each: damage a hit ((10 + 5 + 3) × power, less the enemy's 20 %) and hits within 1.5 s.
        var spells = new (Spell spell, int damage, int hits)[]
        {
            (Spell.DevilHand, 43, 1), (Spell.FireBall, 28, 1), (Spell.FireWall, 11, 5), (Spell.FrostWave, 16, 1),
            (Spell.IceSpike, 21, 1), (Spell.Impact, 36, 1), (Spell.Inferno, 8, 5), (Spell.Lightning, 28, 1),
            (Spell.MagicArrow, 21, 1), (Spell.Meteor, 43, 1), (Spell.ToxicWhirling, 7, 5),
        };
        foreach (var (spell, damage, hits) in spells)
        {
            target.enemyAbility.Hp = 10000;
            GameObject cast = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Spell/" + spell));
            int count = 0, firstHit = -1;
            bool explodedAtFirstHit = false;
            for (int f = 0; f < 75; f++)
            {
                Engine.Frame();
                if (target.enemyAbility.Hp == 10000) continue;
                Assert.True(10000 - damage == target.enemyAbility.Hp, spell + " hit for " + (10000 - target.enemyAbility.Hp));
                if (count++ == 0) (explodedAtFirstHit, firstHit) = (cast == null && UnityEngine.Object.FindObjectOfType<FireBallExplosion>() != null, f);
                target.enemyAbility.Hp = 10000;
            }
            Assert.True(hits == count, spell + " hit " + count + " times");
            // The impact strikes only once its collider comes on, 0.5 s after it starts.
            Assert.True(spell != Spell.Impact || firstHit >= 25, spell + " hit at frame " + firstHit);
            // The fireball and the meteor are gone when their explosions hit.
            Assert.Equal(spell == Spell.FireBall || spell == Spell.Meteor, explodedAtFirstHit);
            foreach (SpellObjectDefine s in UnityEngine.Object.FindObjectsOfType<SpellObjectDefine>()) UnityEngine.Object.Destroy(s.gameObject);
            Engine.Frame();
        }
        Assert.Equal(0, Engine.Errors);
    }

    [Fact]
    public void MimicKillsDropTheRollPlusTheDungeonLevelTimesTheMimicLevelAndBossesNoKeys()
    {
        DataSaveLoad.SaveDungeonLevel(3);
        DataSaveLoad.SaveMimicDungeonLevel(2);
        DataSaveLoad.SaveGoldKeyNumber(1);
        Start("DungeonMimic");
        Run("wait 1.1");
        for (int i = 0; i < 30; i++)
        {
            Engine.Call(InGameManager.instance, "BossSpawnRandomPoint");
            Engine.Frame();
            Enemy boss = Enemies("Boss").Single(b => b.enemyAbility.Hp > 0);
            boss.enemyDropSetting = new EnemyDrop { minCoin = 10, maxCoin = 11, exp = 0 };
            boss.DamageUpdate(100000, false);
        }
        // (10 + 3) × 2 a kill
        Assert.Equal(30 * 26, DataSaveLoad.LoadCoinNumber());
        Assert.Equal(1, DataSaveLoad.LoadGoldKeyNumber());
        Assert.Equal(0, Engine.Errors);
    }
}

/*
 * Drives the mining and fishing scenes frame by frame through the base class's commands and checks
 * their timing, saved totals, on-screen counts, pause and exit. Save data is seeded before Start
 * so each scene reads it when it loads. WaitUntil steps Engine.Frame and counts simulated time, so
 * every timing check below is in frame seconds, not wall time. Each test ends by asserting that
 * the engine logged no errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MiningFishingTest : GameTest
{
    /// <summary>Runs frames until the condition holds; the seconds it took.</summary>
    float WaitUntil(Func<bool> done, float limit)
    {
        float waited = 0;
        // The condition is tested before each frame. The count grows by FrameSeconds per frame, so
        // the returned time can pass the limit by up to one frame.
        for (; !done() && waited < limit; waited += Engine.FrameSeconds) Engine.Frame();
        // Fails the test if the limit ran out before the condition held.
        Assert.True(done(), "not within " + limit + " s");
        return waited;
    }

    [Fact]
    public void MiningFromTheTownBreaksOneTargetASecondAtATimeAddsToTheSavedTotalsPausesAndExits()
    {
        // Known starting totals let the gain from one break be measured as the change in the saved
        // values.
        DataSaveLoad.SaveGemNumber(400);
        DataSaveLoad.SaveStonNumber(500);
        Start("Logo");
        // The Logo scene reaches the town within 7 s, and the ore button is clicked there.
        Run("wait 7");
        Run("click OreButton");
        Run("wait 0.5");
        // Partway through the scene change, the fade object is already on screen.
        Assert.Contains("BlackFadeOut(Clone)", Show());
        Run("wait 2.6");
        Assert.Equal("MineSton", Engine.ActiveScene);
        Assert.Equal("400", TextOf("GemInfo"));
        Assert.Equal("500", TextOf("StonInfo"));
        Crystal target = DigPlayer.instance.getCrystal;
        Assert.True(target.gameObject.activeSelf);

        // The first target has to break within 19 to 24 s of frame time.
        float took = WaitUntil(() => !target.gameObject.activeSelf, 30);
        Assert.InRange(took, 19, 24);
        int gem = DataSaveLoad.LoadGemNumber(), ore = DataSaveLoad.LoadStonNumber();
        // The gems and ore gained together must come to 1 to 7.
        Assert.InRange(gem - 400 + ore - 500, 1, 7);
        Assert.Equal(gem.ToString(), TextOf("GemInfo"));
        Assert.Equal(ore.ToString(), TextOf("StonInfo"));
        // The ore count held in PropertyManager must match the saved ore count.
        Assert.Equal(ore, PropertyManager.instance.ston);

        // After a break, the manager waits in SpawnDelay, and a new target is up by 2.1 s.
        Run("wait 1.9");
        Assert.Equal(DigDungeonState.SpawnDelay, DigManager.instance.nowGameState);
        Run("wait 0.2");
        target = DigPlayer.instance.getCrystal;
        Assert.True(target.gameObject.activeSelf);
        // With no camp level saved, the level loads as 1, so the new target has 20 × 1 = 20 HP.
        Assert.Equal(20, target.Hp);

        // A paused game leaves the target's HP unchanged for 3 s. After Play, 2.5 s must take off
        // at least 2 HP.
        Run("click PauseButton");
        int hp = target.Hp;
        Run("wait 3");
        Assert.Equal(hp, target.Hp);
        Run("click PlayButton");
        Run("wait 2.5");
        Assert.True(target.Hp <= hp - 2);

        Run("click PauseButton");
        // Exit is clicked from the pause panel. The fade shows at 0.9 s while the scene is still
        // MineSton, and the town is loaded by 1.1 s.
        Run("click ExitButton");
        Run("wait 0.9");
        Assert.Contains("BlackFadeOut(Clone)", Show());
        Assert.Equal("MineSton", Engine.ActiveScene);
        Run("wait 0.2");
        Assert.Equal("OutGame", Engine.ActiveScene);
        Assert.Equal(0, Engine.Errors);
    }

    [Fact]
    public void FishingCastsBitesAddsFoodCastsAgainAndBitesAgainScrollsTheWaterPausesAndExits()
    {
        // The food total starts at 100, so the catch shows as the rise above it.
        DataSaveLoad.SaveFoodNumber(100);
        Start("Logo");
        Run("wait 7");
        Run("click FishingButton");
        Run("wait 3.1");
        Assert.Equal("Fishing", Engine.ActiveScene);
        Assert.Equal("100", TextOf("FoodText"));
        FishingPlayer player = FishingPlayer.instance;
        Cork cork = player.cork.GetComponent<Cork>();
        Material water = Commands.Find("Water").GetComponent<Renderer>().material;

        // The cork appears within 1.5 s, then its CorkDown state has to start 4 to 8.1 s later.
        WaitUntil(() => cork.gameObject.activeSelf, 1.5f);
        float bite = WaitUntil(() => cork.corkAnimator.GetCurrentAnimatorStateInfo(0).IsName("CorkDown"), 9);
        Assert.InRange(bite, 4, 8.1f);
        Assert.Equal("100", TextOf("FoodText"));
        // Food is added about 1 s after the bite, not at the bite itself.
        Assert.InRange(WaitUntil(() => PropertyManager.instance.food > 100, 1.1f), 0.95f, 1.05f);
        int food = DataSaveLoad.LoadFoodNumber();
        // One catch adds 5 to 19 food.
        Assert.InRange(food, 105, 119);
        Assert.Equal(food.ToString(), TextOf("FoodText"));
        Assert.False(cork.gameObject.activeSelf);
        Assert.True(player.playAnimator.GetCurrentAnimatorStateInfo(0).IsName("FishingEnd"));

        // The next cast's cork stays out until its own bite, which catches again.
        WaitUntil(() => cork.gameObject.activeSelf, 2.1f);
        // The wait also stops if the cork vanishes. The check that follows can then tell an early
        // catch apart from a real bite.
        bite = WaitUntil(() => !cork.gameObject.activeSelf || cork.corkAnimator.GetCurrentAnimatorStateInfo(0).IsName("CorkDown"), 9);
        Assert.True(cork.gameObject.activeSelf);
        Assert.InRange(bite, 4, 8.1f);
        // The saved food does not change until the second bite.
        Assert.Equal(food, DataSaveLoad.LoadFoodNumber());
        WaitUntil(() => !cork.gameObject.activeSelf, 1.1f);
        Assert.True(DataSaveLoad.LoadFoodNumber() > food);

        // The water's bump-map offset keeps moving, so it must lie strictly between 0.001 and
        // 0.999 here. Pausing freezes it, and playing again moves it within 0.4 s.
        float offset = water.GetTextureOffset("_BumpMap").x;
        Assert.InRange(offset, 0.001f, 0.999f);
        Run("click PauseButton");
        Run("wait 2");
        Assert.Equal(offset, water.GetTextureOffset("_BumpMap").x);
        Run("click PlayButton");
        Run("wait 0.4");
        Assert.NotEqual(offset, water.GetTextureOffset("_BumpMap").x);

        Run("click PauseButton");
        Run("click ExitButton");
        Run("wait 1.1");
        Assert.Equal("OutGame", Engine.ActiveScene);
        Assert.Equal(0, Engine.Errors);
    }

    [Fact]
    public void CrystalHpIsTwentyTimesCampLevelAndItsDropIsMineLevelTimesItsRange()
    {
        // Camp level 3 gives 3 × 20 = 60 HP. Mine level 2 doubles each gem drop.
        DataSaveLoad.SaveCampLevel(3);
        DataSaveLoad.SaveMineLevel(2);
        DataSaveLoad.SaveGemNumber(40);
        Start("MineSton");
        Run("wait 0.1");
        GameObject crystal = DigManager.instance.crystalObj;
        Assert.Equal("DigCrystals_Green(Clone)", crystal.name);
        Crystal c = crystal.GetComponent<Crystal>();
        // The crystal is switched off and on before its HP is read, the same way every loop round
        // below enables it again.
        crystal.SetActive(false);
        crystal.SetActive(true);
        Assert.Equal(60, c.Hp);

        var drops = new HashSet<int>();
        int total = 40;
        for (int i = 0; i < 40; i++)
        {
            crystal.SetActive(true);
            // 57 damage leaves 60 − 57 = 3 HP with the crystal still active. The next 3 damage
            // breaks it and saves the drop.
            c.DamageUpdate(57, true);
            Assert.Equal(3, c.Hp);
            Assert.True(crystal.activeSelf);
            c.DamageUpdate(3, true);
            Assert.False(crystal.activeSelf);
            int saved = DataSaveLoad.LoadGemNumber();
            // Each drop is the saved gem total minus the total before this break.
            drops.Add(saved - total);
            total = saved;
        }
        // Range(min, max − min) gives min up to max − 1. For example, min 1 and max 4 give drops
        // {2, 4, 6} at mine level 2. All of these values must appear across the 40 breaks.
        Assert.Equal(Enumerable.Range(c.dropGemMin, c.dropGemMax - c.dropGemMin).Select(d => d * 2), drops.OrderBy(d => d));
        Assert.Equal(total.ToString(), TextOf("GemInfo"));
        Assert.Equal(0.05f, Camera.main.GetComponent<CameraShake>().shake);
        Assert.Equal(DigDungeonState.SpawnDelay, DigManager.instance.nowGameState);
        Assert.Equal(0, Engine.Errors);
    }

    [Fact]
    public void OverPanelShowsTheFindOfItsSceneThenReplayForAPickaxeAndExitAlways()
    {
        DataSaveLoad.SaveGemNumber(40);
        DataSaveLoad.SavePickaxeNumber(1);
        Start("DungeonGray");
        Run("wait 0.1");
        // Calling UIChange End directly opens the over panel without any play.
        Run("call DigManager UIChange End");
        Run("wait 0.1");
        // In the gray dungeon, the panel shows the gem total.
        Assert.Equal("GEM   40", TextOf("StageGetGoin"));
        Run("wait 2");
        Assert.Contains("OverUI/ReplayButton", Show());
        Assert.Contains("OverUI/ExitButton", Show());
        // Replay spends the one pickaxe and reloads the same scene.
        Run("click ReplayButton");
        Assert.Equal(0, DataSaveLoad.LoadPickaxeNumber());
        Run("wait 1.1");
        Assert.Equal("DungeonGray", Engine.ActiveScene);
        Assert.Contains("PlayUI", Show());

        Run("call DigManager UIChange End");
        Run("wait 2.2");
        // With no pickaxe left, only the exit button comes up.
        Assert.DoesNotContain("OverUI/ReplayButton", Show());
        Run("click OverUI/ExitButton");
        Run("wait 1.1");
        Assert.Equal("OutGame", Engine.ActiveScene);

        Start("MineSton");
        Run("wait 0.1");
        Run("call DigManager UIChange End");
        Run("wait 0.1");
        // The mine scene's panel counts ore instead of gems.
        Assert.Equal("Ore   0", TextOf("StageGetGoin"));
        Assert.Equal(0, Engine.Errors);
    }
}

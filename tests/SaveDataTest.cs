/*
 * Checks that DataSaveLoad returns its defaults on an empty save folder, then saves values, runs
 * Game.Setup again and reads them back.
 */
using UnityEngine;
using Xunit;

public class SaveDataTest : GameTest
{
    [Fact]
    public void LoadersGiveDefaultsOnAnEmptyStoreAndReadBackWhatWasSaved()
    {
        Assert.Equal(1, DataSaveLoad.LoadCamapLevel());
        Assert.True(DataSaveLoad.LoadSoundOnOff());
        Assert.Equal(Weapon.Snow, DataSaveLoad.LoadWeaponName());
        Assert.Equal(5, DataSaveLoad.LoadWeaponDamage());

        DataSaveLoad.SaveCoinNumber(2000000000);
        DataSaveLoad.SaveSoundOnOff(false);
        DataSaveLoad.SaveWeaponSelect(WeaponScale.MIDDLE, 3, 2, (Weapon)29, 40);
        Game.Setup();

        // A saved coin count of 2,000,000,000 reads back as 999,999,999.
        Assert.Equal(999999999, DataSaveLoad.LoadCoinNumber());
        Assert.False(DataSaveLoad.LoadSoundOnOff());
        Assert.Equal(WeaponScale.MIDDLE, DataSaveLoad.LoadWeaponScale());
        Assert.Equal((Weapon)29, DataSaveLoad.LoadWeaponName());
        Assert.Equal(40, DataSaveLoad.LoadWeaponDamage());
    }
}

/*
 * Connects the base screen's buttons to screens: each handler only asks OutGameManager.ChangeUI
 * for a single UiState, so every transition, prefab spawn and scene load happens there. Play leads
 * to DungeonSelect, which picks a dungeon from the saved level, while Fishing and Ore load their
 * scenes directly.
 */
using UnityEngine;

public class UISceneBase : MonoBehaviour {

    public void PlayButtonClick()
    {
        OutGameManager.instance.ChangeUI(UiState.DungeonSelect);
    }

    public void MimicDungeonClick()
    {
        OutGameManager.instance.ChangeUI(UiState.Mimic);
    }

    public void FishingClick()
    {
        OutGameManager.instance.ChangeUI(UiState.Fishing);
    }

    public void CookingClick()
    {
        OutGameManager.instance.ChangeUI(UiState.Cooking);
    }

    public void OreButtonClick()
    {
        OutGameManager.instance.ChangeUI(UiState.Ore);
    }

    public void SpellButtonClick()
    {
        OutGameManager.instance.ChangeUI(UiState.Spell);
    }
    public void WeaponButtonClick()
    {
        OutGameManager.instance.ChangeUI(UiState.Weapon);
    }

    public void ArmorButtonClick()
    {
        OutGameManager.instance.ChangeUI(UiState.Armor);
    }

    public void JewelryButtonClick()
    {
        OutGameManager.instance.ChangeUI(UiState.Jewelry);
    }

    public void CampButtonClick()
    {
        OutGameManager.instance.ChangeUI(UiState.Camp);
    }

    public void DonateButtonClick()
    {
        OutGameManager.instance.ChangeUI(UiState.Donate);
    } 
    public void UsersInfoButtonClick()
    {
        OutGameManager.instance.ChangeUI(UiState.UsersInfo);
    }

}

/*
 * Applies one consumable. Each component has a fixed TItem, and ItemUse(NumItem) checks the stock
 * in PlayerSave.ItemMas, applies that type's effects through UIActiv, adds to the food or water
 * totals and checks those achievements. It then takes one item and one weight unit and saves
 * inventory and state.
 */
using UnityEngine;
using static ClassItem;

public class UseItem : MonoBehaviour
{
    public TypeItem TItem;
    public FileManager FileManager;
    private PlayerSave PlayerSave;
    private UIActiv UIActiv;
    private SceneStats SceneStats;
    private Achievements Achievements;
    private void Start()
    {   
        // References come from FileManager in Start, so ItemUse must not be called before Start
        // runs.
        PlayerSave =  FileManager.PlayerSave;
        UIActiv =  FileManager.UIActiv;
        SceneStats =  FileManager.SceneStats;
        Achievements =  FileManager.Achievements;
    }

    public void ItemUse(int NumItem)
    {
        // Zero stock does nothing, and NumItem must be a valid index into both ItemMas and
        // UIActiv.InventoryItemMas.
        if(PlayerSave.ItemMas[NumItem] > 0)
        { 
            switch(TItem)
            {
                case TypeItem.Meat:
                
                UIActiv.ChangeOfHunger(10);
                UIActiv.ChangeOfInfection(5);

                PlayerSave.TotalEatFood += 10;
                PlayerSave.SaveTotalEatFood();
                Achievements.GetAchievementEatFood();
                break;

                case TypeItem.Water:

                UIActiv.ChangeOfThirst(15);
                UIActiv.ChangeOfHP(5);
                UIActiv.ChangeOfInfection(-5);

                PlayerSave.TotalDrunkWater += 15;
                PlayerSave.SaveTotalDrunkWater();
                Achievements.GetAchievementDrunkWater();
                break;

                case TypeItem.Conserve:

                UIActiv.ChangeOfHunger(15);
                UIActiv.ChangeOfThirst(-5);
                UIActiv.ChangeOfHP(10);

                PlayerSave.TotalEatFood += 15;
                PlayerSave.SaveTotalEatFood();
                Achievements.GetAchievementEatFood();
                break;

                case TypeItem.Beer:

                UIActiv.ChangeOfThirst(5);
                UIActiv.ChangeOfEXP(100);

                PlayerSave.TotalDrunkWater += 5;
                PlayerSave.SaveTotalDrunkWater();
                Achievements.GetAchievementDrunkWater();

                // Beer is the only item that checks for a level-up here, and it calls LvLUp at
                // most once per use.
                if(PlayerSave.CurrentEXP >= PlayerSave.MaxEXP)
                { 
                    SceneStats.LvLUp();
                    PlayerSave.SaveExp();
                }
                break;

                case TypeItem.MedicineChest:

                // Healing grows with Intellect: Intellect 3 heals 20 + 3 × 5 = 35.
                UIActiv.ChangeOfHP(20 + PlayerSave.Intellect * 5);
                UIActiv.ChangeOfInfection(-10);
                UIActiv.ChangeOfHunger(-20);
                UIActiv.ChangeOfThirst(-20);
                break;

                case TypeItem.Injection:

                UIActiv.ChangeOfMaxHP(5);
                UIActiv.ChangeOfInfection(5);
                UIActiv.ChangeOfHunger(5);
                UIActiv.ChangeOfThirst(5);

                PlayerSave.TotalDrunkWater += 5;
                PlayerSave.SaveTotalDrunkWater();
                Achievements.GetAchievementDrunkWater();

                // Injection counts toward both totals, 5 each, so it can advance both the water
                // and the food achievements.
                PlayerSave.TotalEatFood += 5;
                PlayerSave.SaveTotalEatFood();
                Achievements.GetAchievementEatFood();
                    break;
            }
            // Every item, whatever its type, removes one unit and exactly 1 weight, and the
            // on-screen count is rewritten from the saved array.
            PlayerSave.ItemMas[NumItem] -= 1;
            UIActiv.InventoryItemMas[NumItem].CountItem.text = PlayerSave.ItemMas[NumItem].ToString();
            PlayerSave.CurrentWeight -= 1;
            UIActiv.TextWeightUpdateUI();
            PlayerSave.SaveCurrentWeight();
            PlayerSave.SaveItemMas();
            PlayerSave.SaveState();
        }
    }
}

/*
 * Exercises the in-game shop and inventory after EnterGame has started a new hero. Coins, stock
 * and stats are set directly on the live PlayerSave, then BuyItem and item handlers are clicked as
 * frames. Each test checks the labels, the live fields and the saved JSON. Prices and effects in
 * the comments are the values the assertions expect.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : InGame
{
    [Fact]
    public void BuyingAndSellingSuppliesTradesCoinsForStock()
    {
        EnterGame();
        // Coins are set on the live component only, and they reach Save.json through the save that
        // the next click performs.
        Hero.Coins = 20;
        Click(UI.ShopWindowActiv);

        // canned food: buy $12, sell $5
        Click(() => Shop.ButtonBuyItem(2));
        // Buying canned food leaves 20 − 12 = 8 coins, one in stock and a weight of 1 out of the
        // starting maximum of 10.
        Assert.Equal(new[] { "8", "1", "1 / 10" }, new[] { TextOf("TextCoins"), UI.ShopItemMas[2].CountItem.text, TextOf("TextPanelWeight") });
        PlayerSave.Save save = Saved;
        Assert.Equal(new[] { 8, 1, 1 }, new[] { save.Coins, save.ItemMas[2], save.CurrentWeight });

        Click(() => Shop.ButtonSellItem(2));
        // Selling returns 5 coins, so 8 + 5 = 13. TotalEarnedCoins counts only sale income, which
        // is 5 here.
        Assert.Equal(new[] { "13", "0", "0 / 10" }, new[] { TextOf("TextCoins"), UI.ShopItemMas[2].CountItem.text, TextOf("TextPanelWeight") });
        save = Saved;
        Assert.Equal(new[] { 13, 0, 0, 5 }, new[] { save.Coins, save.ItemMas[2], save.CurrentWeight, save.TotalEarnedCoins });
    }

    [Fact]
    public void BuyingAmmoGivesAHundredRoundsForItsPrice()
    {
        EnterGame();
        Hero.Coins = 50;

        // Exactly 50 coins is enough, which shows that a price equal to the hero's coins is
        // accepted and leaves 0.
        Click(Shop.BuyAmmo);

        Assert.Equal("100", TextOf("TextAmmo"));
        Assert.Equal("0", TextOf("TextCoins"));
        Assert.Equal(new[] { 100, 0 }, new[] { Saved.Ammo, Saved.Coins });
    }

    [Fact]
    public void BuyingGearTakesTheBetterItemsValues()
    {
        EnterGame();
        Hero.Coins = 1000;
        BuyItem shop = Shop;
        UIActiv ui = UI;

        // knife $30 (damage 2, weight 1), sawn-off $240 (6, 2), then the worse machete $60;
        // leather jacket $40 (armour 1, +1), police vest $180 (3, +2); school backpack $70 (+5)
        Click(() => shop.WeaponsBuy(0));
        Click(() => shop.WeaponsBuy(4));
        // The machete is charged in full, but the sawn-off's damage of 6 and weight of 2 stay
        // because the machete is worse.
        Click(() => shop.WeaponsBuy(1));
        Click(() => shop.ArmorsBuy(0));
        Click(() => shop.ArmorsBuy(2));
        Click(() => shop.BagBuy(1));

        PlayerSave.Save save = Saved;
        // 1000 − 620 leaves 380 coins.
        Assert.Equal(1000 - 30 - 240 - 60 - 40 - 180 - 70, save.Coins);
        // MaxWeight is the base 10 plus 2 for the vest and 5 for the backpack; the leather
        // jacket's +1 is replaced. CurrentWeight 2 is the sawn-off's weight alone.
        Assert.Equal(new[] { 6, 2, 3, 10 + 2 + 5 }, new[] { save.Damage, save.CurrentWeight, save.Armor, save.MaxWeight });
        Assert.Equal("2 / 17", TextOf("TextPanelWeight"));
        // Once a weapon is owned, its confirmation icon is shown in place of its buy button.
        Assert.True(ui.WeaponItemMas[4].IconСonfirmation.gameObject.activeSelf);
        Assert.False(ui.WeaponItemMas[4].ButtonBuy.gameObject.activeSelf);
        Assert.Equal("Weapon:\nSawn-off shotgun\n [Damage: 6; Weight: 2]", TextOf("TextStatWeapon"));
        Assert.Equal("Armor:\nPolice vest\nArmor 3, carry weight +2.", TextOf("TextStatArmor"));
        Assert.Equal("Bag:\nSchool backpack\nCarry weight +5.", TextOf("TextStatBag"));
    }

    [Fact]
    public void TheShopRefusesWhatTheHeroCannotPay()
    {
        EnterGame();
        BuyItem shop = Shop;
        PlayerSave hero = Hero;

        // each a coin short: meat $6, ammo $50, knife $30, leather jacket $40, belt pouch $25
        hero.Coins = 5;
        // Every purchase here is one coin short, so nothing changes. The coins end at the last
        // value set, 24, and damage 1 and max weight 10 are a new hero's starting values.
        Click(() => shop.ButtonBuyItem(0));
        hero.Coins = 49;
        Click(shop.BuyAmmo);
        hero.Coins = 29;
        Click(() => shop.WeaponsBuy(0));
        hero.Coins = 39;
        Click(() => shop.ArmorsBuy(0));
        hero.Coins = 24;
        Click(() => shop.BagBuy(0));

        Assert.Equal(24, hero.Coins);
        Assert.Equal(new[] { 0, 0, 1, 0, 10 }, new[] { hero.ItemMas[0], hero.Ammo, hero.Damage, hero.Armor, hero.MaxWeight });
        Assert.False(hero.WeaponsMas[0] || hero.ArmorMas[0] || hero.BagMas[0]);
        Assert.Equal("0 / 10", TextOf("TextPanelWeight"));
    }

    [Fact]
    public void NothingIsBoughtWithoutRoomNorSoldOrUsedWithoutStock()
    {
        EnterGame();
        PlayerSave hero = Hero;
        hero.Coins = 100;
        // A CurrentWeight equal to the maximum of 10 leaves no room for meat. Water and meat
        // stocks start at 0, so selling water and using meat are both refused.
        hero.CurrentWeight = 10;
        hero.Hunger = 50;

        Click(() => Shop.ButtonBuyItem(0));
        Click(() => Shop.ButtonSellItem(1));
        Click(() => Item(0).ItemUse(0));

        Assert.Equal(new[] { 100, 10, 50 }, new[] { hero.Coins, hero.CurrentWeight, hero.Hunger });
        // new int[6] is six zeros, compared element by element with the hero's stock.
        Assert.Equal(new int[6], hero.ItemMas);
    }

    [Fact]
    public void UsingAnItemAppliesItAndTakesOneFromTheStock()
    {
        EnterGame();
        PlayerSave hero = Hero;
        hero.ItemMas[1] = 2;
        hero.CurrentWeight = 2;
        hero.Thirst = 50;
        hero.CurrentHP = 90;
        hero.Infection = 10;
        // The inventory is opened first so that its item rows exist and show the stock count
        // checked below.
        Click(UI.InventoryWindowActiv);

        // water: thirst +15, HP +5, infection −5
        Click(() => Item(1).ItemUse(1));

        // Thirst is 50 + 15 = 65, HP is 90 + 5 = 95, infection is 10 − 5 = 5, and both weight and
        // stock drop from 2 to 1.
        Assert.Equal(new[] { "65", "95 / 100", "5", "1 / 10", "1" },
            new[] { TextOf("TextPanelThirst"), TextOf("TextPanelHP"), TextOf("TextPanelInfection"), TextOf("TextPanelWeight"), UI.InventoryItemMas[1].CountItem.text });
        PlayerSave.Save save = Saved;
        Assert.Equal(new[] { 1, 1, 65, 15 }, new[] { save.ItemMas[1], save.CurrentWeight, save.Thirst, save.TotalDrunkWater });
        // The log line is matched by prefix, so anything written after the progress value is
        // ignored.
        Assert.Contains(Engine.Log, line => line.StartsWith("Play Games: achievement ACHIEVEMENT_ID_DRUNK_WATER_50 progress 30"));
    }

    [Fact]
    public void EachItemTypeHasItsOwnEffects()
    {
        EnterGame();
        PlayerSave hero = Hero;
        // MaxEXP is raised well above the 100 EXP that beer is expected to add.
        hero.MaxEXP = 1000;
        // HP, max HP, hunger, thirst, infection and EXP after each item, from 50 each, 100 max HP and Intellect 5
        int[][] after =
        {
            new[] { 50, 100, 60, 50, 55, 0 },         // meat
            new[] { 55, 100, 50, 65, 45, 0 },         // water
            new[] { 60, 100, 65, 45, 50, 0 },         // canned food
            new[] { 50, 100, 50, 55, 50, 100 },       // beer
            new[] { 95, 100, 30, 30, 40, 0 },         // medicine chest: 20 + 5 × Intellect
            new[] { 55, 105, 55, 55, 55, 0 },         // injection
        };

        for (int i = 0; i < after.Length; i++)
        {
            // State is reset before each item, so every row measures one item on its own from the
            // same starting values.
            hero.CurrentHP = hero.Hunger = hero.Thirst = hero.Infection = 50;
            hero.MaxHP = 100;
            hero.CurrentEXP = 0;
            // One item in stock and a weight of 1 let the use go through, and the weight then
            // returns to 0.
            hero.ItemMas[i] = 1;
            hero.CurrentWeight = 1;
            // Click runs the handler inside this iteration, so the lambda sees the current value
            // of i.
            Click(() => Item(i).ItemUse(i));
            Assert.Equal(after[i], new[] { hero.CurrentHP, hero.MaxHP, hero.Hunger, hero.Thirst, hero.Infection, hero.CurrentEXP });
        }
        // food: meat, canned food, injection; water: water, beer, injection
        Assert.Equal(new[] { 10 + 15 + 5, 15 + 5 + 5 }, new[] { hero.TotalEatFood, hero.TotalDrunkWater });
    }
}

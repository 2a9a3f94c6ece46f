/*
 * Drives the game scene as a player would and checks its texts, windows, shop, ads, achievements
 * and save. InGame, the base of GameTests and of the event tests, looks up the scene's objects by
 * name on every read, with nothing cached, so a read after a scene reload finds the object again.
 * It also bundles the steps tests repeat: a day, forced event odds, a Rest that resets needs and
 * load, a death, and a Restart over the same save folder. Tests that need a saved state write or
 * delete Save.json in SaveFolder, then restart or pause.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

/// <summary>The game scene's parts and the steps that tests of the game share.</summary>
public abstract class InGame : Play
{
    protected static SceneStats Scene
    {
        get { return Get<SceneStats>("Main Camera"); }
    }

    protected static UIActiv UI
    {
        get { return Get<UIActiv>("Canvas"); }
    }

    protected static BuyItem Shop
    {
        get { return Get<BuyItem>("Canvas"); }
    }

    /// <summary>
    /// Inventory slot n, found by the name of its object.
    /// </summary>
    protected static UseItem Item(int n)
    {
        return Get<UseItem>("InventoryItemMas[" + n + "]");
    }

    protected static void Day()
    {
        Click(Scene.SelectEvent);
    }

    /// <summary>Sets the location's odds of a simple, latent, open-ended and combat event.</summary>
    protected static void Odds(int simple, int latent, int openEnded, int combat)
    {
        SceneStats scene = Scene;
        scene.ProbabilitySimpleEvent = simple;
        scene.ProbabilityLatentEvent = latent;
        scene.ProbabilityOpenEndedEvent = openEnded;
        scene.ProbabilityСombat = combat;
    }

    /// <summary>Heals and unloads the hero, so that many days can pass.</summary>
    protected void Rest()
    {
        PlayerSave hero = Hero;
        hero.CurrentHP = hero.MaxHP;
        hero.Hunger = 100;
        hero.Thirst = 100;
        hero.Infection = 0;
        // A load of 0 keeps the weight limit, which stops a day at MaxWeight, from blocking long
        // loops.
        hero.CurrentWeight = 0;
    }

    protected void Die()
    {
        // Forces combat at 1 HP, and the tests that call this then find the death window shown.
        Odds(0, 0, 0, 100);
        Hero.CurrentHP = 1;
        Day();
    }

    /// <summary>A new start of the program over the same save folder, continuing the hero.</summary>
    protected void Restart()
    {
        // Engine state is cleared and the scenes are registered again before the menu opens. The
        // save folder is left as it is, and the menu's hero button then continues the saved hero.
        Engine.Reset();
        Scenes.Register();
        OpenMenu();
        Click(Get<UIActivMainMenu>("Canvas").PumpingHeroActiv);
    }
}

public class GameTests : InGame
{
    [Fact]
    public void EnteringTheGameShowsTheHeroTheShopsAndTheFirstLocation()
    {
        EnterGame();

        // HP 50 + 10 × Strength 5, max weight 5 + Strength 5, level 1's threshold from LvLConfig
        Assert.Equal(new[] { "100 / 100", "0", "0", "0", "100", "100", "0 / 10", "0 / 47" },
            new[] { "TextPanelHP", "TextAmmo", "TextCoins", "TextPanelInfection", "TextPanelHunger", "TextPanelThirst", "TextPanelWeight", "TextPanelEXP" }.Select(TextOf));
        UIActiv ui = UI;
        Assert.Equal("Water", ui.InventoryItemMas[1].NameItem.text);
        // names from the localization; prices, damage and weight from ConfigurationMeanings
        Assert.Equal(new[] { "Pistol", "Buy $100", "4", "1" }, new[] { ui.WeaponItemMas[2].NameItem.text, ui.WeaponItemMas[2].ButtonBuyCost.text,
            ui.WeaponItemMas[2].TextDamage.text, ui.WeaponItemMas[2].TextWeight.text });
        Assert.Equal(new[] { "Padded coat", "Buy $90" }, new[] { ui.ArmorItemMas[1].NameItem.text, ui.ArmorItemMas[1].TextButton.text });
        Assert.Equal(new[] { "Belt pouch", "Buy $25" }, new[] { ui.BagItemMas[0].NameItem.text, ui.BagItemMas[0].TextButton.text });
        Assert.Equal("Weapon:\nBare hands (damage 1)\nBuy a weapon to fight better.", TextOf("TextStatWeapon"));
        Assert.Equal("Abandoned village", TextOf("TextLocationName"));
        // The location buttons are indexed as for GoToLocation, so 5 is the laboratory.
        Assert.Equal("Laboratory", ui.LocationStatsButton[5].TextLocationName.text);
        Assert.All(Get<UpdateLocationImage>("LocationImage").ImageMas, image => Assert.StartsWith("Location_0_", image.sprite.name));
        Assert.Contains("Appodeal: initialised for ad types 3", Engine.Log);
    }

    [Fact]
    public void MusicButtonInTheGameStopsAndRestartsTheGameMusic()
    {
        EnterGame();

        MusicFlipsOffAndOn(UI.MusicActiv, "GameMusic");
    }

    [Fact]
    public void SoundButtonInTheGameFlipsAndSavesTheSoundFlag()
    {
        EnterGame();

        SoundFlipsOffAndOn(UI.SoundActiv);
    }

    [Fact]
    public void SwitchingLanguageInTheGameReloadsItInThatLanguage()
    {
        EnterGame();
        // Counting loads shows that the language switch reloads the scene exactly once.
        int loads = Engine.SceneLoads;

        Click(() => UI.SwitchLanguage("FR"));

        Assert.Equal(loads + 1, Engine.SceneLoads);
        Assert.Equal("MainScene", Engine.ActiveScene);
        // The choice is kept in the save, and the reloaded scene's texts come out in French.
        Assert.Equal("FR", Saved.Language);
        Assert.Equal("Village abandonné", TextOf("TextLocationName"));
        Assert.Equal("INVENTAIRE", TextOf("INVENTORY"));
        Assert.Equal("Musique : activée", TextOf("ButtonMusic"));
        Assert.Equal("Jours survécus :", TextOf("TextDaysLived"));
        Assert.Equal("Viande", UI.InventoryItemMas[0].NameItem.text);
    }

    [Fact]
    public void PrivacyPolicyInTheGameOpensThePolicyPage()
    {
        EnterGame();

        Click(UI.OpenPrivacyPolicy);

        Assert.Equal("OpenURL: https://www.appodeal.com/privacy-policy", Engine.Log.Last());
    }

    [Fact]
    public void SpendingPointsInTheGameRaisesTheStats()
    {
        EnterGame();
        UIActiv ui = UI;
        Click(ui.PlayerStartWindowActiv);
        Click(ui.DisplayButtonUp);
        Assert.True(Shown("ButtonUp[0]"));

        // Raising Strength from 5 to 6 gives HP 50 + 10 × 6 = 110 and max weight 5 + 6 = 11, and
        // costs one of the five points.
        Click(ui.StrengthUP);
        Assert.Equal("6", TextOf("TextStrength"));
        Assert.Equal("Free points: 4", TextOf("TextPassingPoints"));
        Assert.Equal("110 / 110", TextOf("TextPanelHP"));
        Assert.Equal("0 / 11", TextOf("TextPanelWeight"));

        Click(ui.AgilityUP);
        Click(ui.IntellectUP);
        Click(ui.CharismaUP);
        Click(ui.CharismaUP);
        // A second press hides the raise buttons again.
        Click(ui.DisplayButtonUp);
        PlayerSave.Save save = Saved;
        // Five points are spent, one each on Strength, Agility and Intellect and two on Charisma,
        // leaving 0.
        Assert.Equal(new[] { 6, 6, 6, 7, 0, 110, 11 }, new[] { save.Strength, save.Agility, save.Intellect, save.Charisma, save.PassingPoints, save.MaxHP, save.MaxWeight });
        Assert.Equal("7", TextOf("TextCharisma"));
        Assert.False(Shown("ButtonUp[0]"));
    }

    [Fact]
    public void OpeningAWindowFillsIt()
    {
        EnterGame();
        // Two beers, so the shop and the inventory have a count to show.
        Hero.ItemMas[3] = 2;
        UIActiv ui = UI;

        // beer: buy $40, sell $15; ammo $50 a hundred

        Click(ui.ShopWindowActiv);
        Assert.Equal(new[] { "Buy $40", "Sell $15", "2" }, new[] { ui.ShopItemMas[3].ButtonBuyCost.text, ui.ShopItemMas[3].ButtonSellCost.text, ui.ShopItemMas[3].CountItem.text });
        Click(ui.InventoryWindowActiv);
        Assert.Equal("2", ui.InventoryItemMas[3].CountItem.text);
        Click(ui.WeaponsWindowActiv);
        Assert.Equal("Buy $50", TextOf("ButtonBayAmmo"));
        Click(ui.PlayerStartWindowActiv);
        // The stats window reads HP without spaces, and the day is 0 before any day passes.
        Assert.Equal(new[] { "100/100", "Survived", "1", "0", "Free points: 5" }, new[] { "TextHP", "TextName", "TextLvL", "TextDay", "TextPassingPoints" }.Select(TextOf));
    }

    [Fact]
    public void LocationPicturesAreSetMadeAndRemoved()
    {
        EnterGame();
        UpdateLocationImage images = Get<UpdateLocationImage>("LocationImage");
        CreateLocation picture = Get<CreateLocation>("Location");
        Transform parent = picture.transform.parent;
        // Location 3 differs from the current location 0, so each picture that changed shows it.
        Scene.NumLocation = 3;

        // only the picture asked for changes, to one of the current location's

        Click(() => images.UpdateImage(1));
        Assert.StartsWith("Location_0_", images.ImageMas[0].sprite.name);
        Assert.StartsWith("Location_3_", images.ImageMas[1].sprite.name);

        // CreateLoc adds a second child, placed first, with a picture of location 3.
        Click(picture.CreateLoc);
        Assert.Equal(2, parent.childCount);
        Assert.StartsWith("Location_3_", parent.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite.name);

        Click(picture.UpdateImage);
        Assert.StartsWith("Location_3_", picture.GetComponent<UnityEngine.UI.Image>().sprite.name);

        // DestroyLoc removes the Location object itself, leaving one child under another name.
        Click(picture.DestroyLoc);
        Assert.Equal(1, parent.childCount);
        Assert.NotEqual("Location", parent.GetChild(0).name);
    }

    [Fact]
    public void WatchingAnAdPaysFreeCoins()
    {
        EnterGame();
        ADS ads = Get<ADS>("Canvas");
        Click(UI.ShopWindowActiv);

        Click(ads.FreeCoins);

        // The ad pays 100 to 199 coins to a hero who had none, so the earned coins total the same.
        int coins = Saved.Coins;
        Assert.InRange(coins, 100, 199);
        Assert.Equal(coins, Saved.TotalEarnedCoins);
        Assert.Equal(coins.ToString(), TextOf("TextCoins"));
        Assert.Equal("Thanks for watching! You got " + coins + " coins.", EventLog[0]);
        Assert.True(Shown("EventLogWindow"));
        // The reward closes the shop and opens the event log with the thanks line.
        Assert.False(Shown("ShopWindow"));
        Assert.Contains("Appodeal: rewarded video shown", Engine.Log);
        Assert.Contains(Engine.Log, line => line.StartsWith("Play Games: achievement ACHIEVEMENT_ID_COINS_500 progress "));

        Click(ads.ShowINTERSTITIAL);
        Assert.Equal("Appodeal: interstitial shown", Engine.Log.Last());
        // An interstitial pays nothing.
        Assert.Equal(coins, Saved.Coins);
    }

    [Fact]
    public void AchievementCountersAreReportedAndSurviveARestart()
    {
        EnterGame();
        Odds(100, 0, 0, 0);
        // Simple event id 1 is the hidden cache.
        Scene.ArraySimpleEvent = new List<string> { "1" };
        Day();
        // the hidden cache counts a found cache: 1 of the targets 1 and 100
        Assert.Contains("Play Games: achievement ACHIEVEMENT_ID_FIND_CACHE_1 progress 100 -> true", Engine.Log);
        Assert.Equal(1, Saved.TotalFindCache);
        // every other counter as a save of a longer game holds it
        PlayerSave.Save save = Saved;
        // Every Total counter but the cache count gets its own value, 10 + its index, so a field
        // loaded into the wrong place would not match.
        FieldInfo[] counters = typeof(PlayerSave.Save).GetFields().Where(f => f.Name.StartsWith("Total") && f.Name != "TotalFindCache").ToArray();
        for (int i = 0; i < counters.Length; i++)
        {
            counters[i].SetValue(save, 10 + i);
        }
        // Written straight to Save.json, so that Restart loads these numbers rather than the
        // current game's.
        File.WriteAllText(Path.Combine(SaveFolder, "Save.json"), JsonUtility.ToJson(save));

        Restart();

        PlayerSave hero = Hero;
        Assert.Equal(1, hero.TotalFindCache);
        // Each counter is compared with the PlayerSave field of the same name.
        Assert.All(counters, f => Assert.Equal(f.GetValue(save), typeof(PlayerSave).GetField(f.Name).GetValue(hero)));
        Odds(100, 0, 0, 0);
        Scene.ArraySimpleEvent = new List<string> { "1" };
        Day();
        // the count and the days go on from the save
        Assert.Contains("Play Games: achievement ACHIEVEMENT_ID_FIND_CACHE_1 progress 200 -> true", Engine.Log);
        Assert.Contains("Play Games: achievement ACHIEVEMENT_ID_FIND_CACHE_100 progress 2 -> true", Engine.Log);
        Assert.Contains("Play Games: achievement ACHIEVEMENT_ID_DAYS_LIVED_1 progress 100 -> true", Engine.Log);
    }

    [Fact]
    public void GoingToTheBackgroundWritesTheSave()
    {
        EnterGame();
        Hero.Coins = 100;
        // Ammo at $50 a hundred takes the 100 coins down to 50.
        Click(Shop.BuyAmmo);
        // With the file gone, a save read afterwards can only come from the write on pausing.
        File.Delete(Path.Combine(SaveFolder, "Save.json"));

        Engine.Pause(true);

        PlayerSave.Save save = Saved;
        Assert.True(save.IsPlay);
        Assert.Equal(new[] { 50, 100 }, new[] { save.Coins, save.Ammo });
    }

    [Fact]
    public void ContinuingAHeroKeepsTheBoughtGear()
    {
        EnterGame();
        // Enough coins for the pistol, the padded coat and the belt pouch.
        Hero.Coins = 1000;
        Click(() => Shop.WeaponsBuy(2));
        Click(() => Shop.ArmorsBuy(1));
        Click(() => Shop.BagBuy(0));

        Restart();

        // the pistol weighs 1; padded coat +2 and belt pouch +3 to the max weight of 10
        UIActiv ui = UI;
        Assert.Equal("MainScene", Engine.ActiveScene);
        Assert.Equal("1 / 15", TextOf("TextPanelWeight"));
        Assert.Equal("Weapon:\nPistol\n [Damage: 4; Weight: 1]", TextOf("TextStatWeapon"));
        // A bought weapon shows its tick, and bought armour and bags lose their buy buttons.
        Assert.True(ui.WeaponItemMas[2].IconСonfirmation.gameObject.activeSelf);
        Assert.False(ui.ArmorItemMas[1].ButtonBuy.gameObject.activeSelf);
        Assert.False(ui.BagItemMas[0].ButtonBuy.gameObject.activeSelf);
    }

    [Fact]
    public void OpeningAWindowClosesTheOthers()
    {
        EnterGame();
        UIActiv ui = UI;
        string[] windows = { "PlayerStartWindow", "InventoryWindow", "ShopWindow", "MapWindow", "OptionsWindow", "EventLogWindow",
            "ArmorWindow", "BagWindow", "WeaponsWindow", "FractionsWindow", "AllShopWindow" };
        Action[] opens = { ui.PlayerStartWindowActiv, ui.InventoryWindowActiv, ui.ShopWindowActiv, ui.MapWindowActiv, ui.OptionsWindowActiv,
            ui.EventLogWindowActiv, ui.ArmorWindowActiv, ui.BagWindowActiv, ui.WeaponsWindowActiv, ui.FractionsWindowActiv, ui.AllShopWindowActiv };

        for (int i = 0; i < opens.Length; i++)
        {
            Click(opens[i]);
            // After each opener, exactly its own window is shown among the eleven.
            Assert.Equal(new[] { windows[i] }, windows.Where(Shown));
            // The event log button stays shown except while the log itself is open.
            Assert.Equal(windows[i] != "EventLogWindow", Shown("ButtonEventLogWindow"));
        }
    }

    [Fact]
    public void TheMapOffersOnlyLocationsOfTheHerosLevel()
    {
        EnterGame();
        UIActiv ui = UI;

        // minimum levels 1, 3, 5, 8, 12, 16: the hero's level and how many locations open
        foreach (int[] levelAndOpen in new[] { new[] { 1, 1 }, new[] { 4, 2 }, new[] { 5, 3 }, new[] { 16, 6 } })
        {
            Hero.PlayerLvL = levelAndOpen[0];
            Click(ui.MapWindowActiv);
            // Each location's GoToLocation button is shown exactly for the first levelAndOpen[1]
            // locations.
            Assert.Equal(Enumerable.Range(0, 6).Select(i => i < levelAndOpen[1]), ui.LocationStatsButton.Select(b => b.GoToLocation.gameObject.activeSelf));
        }
    }
}

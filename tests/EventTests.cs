/*
 * Plays days of the game through the helpers of InGame and checks what each kind of event does to
 * the hero, the save and the on-screen texts. Most tests force the kind of event with Odds, and
 * some replace a location's event list or stat requirements on SceneStats, so that the draw is
 * predictable. Rest puts needs and load back between days, so long loops neither kill the hero nor
 * hit the weight limit. EventLog[0] is read as the newest line, as the day numbers in consecutive
 * checks show. Engine.Log gathers text lines for outside calls such as Appodeal and Play Games.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EventTests : InGame
{
    [Fact]
    public void SurvivingADayDrawsAnEventAndMovesTheHerosNeedsOn()
    {
        EnterGame();

        Day();

        // seed 1 draws a latent Charisma check at location 0, won, with water as loot
        Assert.Equal("Day 1 You talked survivors into sharing their food. Water: 1", EventLog[0]);
        PlayerSave.Save save = Saved;
        Assert.Equal(1, save.LivDay);
        // Index 1 of ItemMas counts water, as the loot test below pairs the Water kind with it.
        Assert.Equal(1, save.ItemMas[1]);
        // daily pay 10 ± 25 % in coins and EXP; thirst falls by 5 to 14, hunger by 5 to 9; infection rises by 0 to 2
        Assert.InRange(save.Coins, 7, 11);
        Assert.InRange(save.CurrentEXP, 7, 11);
        Assert.InRange(save.Thirst, 86, 95);
        Assert.InRange(save.Hunger, 91, 95);
        Assert.InRange(save.Infection, 0, 2);
        // The panels must show the saved values, and the weight reads 1 / 10 because the one
        // looted water added 1 to an empty load.
        Assert.Equal(new[] { save.Coins + "", save.Thirst + "", save.Hunger + "", "1 / 10" },
            new[] { "TextCoins", "TextPanelThirst", "TextPanelHunger", "TextPanelWeight" }.Select(TextOf));
    }

    [Fact]
    public void AnsweringAnOpenEndedEventChecksTheChosenStat()
    {
        EnterGame();
        SceneStats scene = Scene;
        Odds(0, 0, 100, 0);
        Day();
        Assert.True(Shown("OpenEndedEventWindow"));
        Assert.Equal("A locked supply truck stands on the road.", TextOf("OpenEndedEventText"));
        Assert.Equal("Break the lock", scene.ChoiceMas[0].GetComponentInChildren<UnityEngine.UI.Text>().text);
        // This event offers two answers, so the third choice button stays hidden.
        Assert.Equal(new[] { true, true, false }, scene.ChoiceMas.Select(choice => choice.activeSelf));
        // the first choice checks Strength; a requirement of 0 is always met
        scene.ТecessaryStrength = 0;
        // Taken after the day's pay, so the difference checked below is the loot alone.
        int coins = Hero.Coins;

        Click(() => scene.VerificationOpenEndedEvent(0));

        Assert.Equal("Day 1 The lock gave way and you took the supplies. Coins: 21", EventLog[0]);
        Assert.Contains("Play Games: achievement ACHIEVEMENT_ID_FIND_CACHE_1 progress 100 -> true", Engine.Log);
        Assert.False(Shown("OpenEndedEventWindow"));
        Assert.DoesNotContain(scene.ChoiceMas, choice => choice.activeSelf);
        Assert.Equal(coins + 21, Hero.Coins);
    }

    [Fact]
    public void ReachingTheExpThresholdRaisesTheLevel()
    {
        EnterGame();
        // level 1's threshold is 47, level 2's 68; the day pays 7 to 11 EXP
        Hero.CurrentEXP = 46;
        Hero.CurrentHP = 40;

        Day();

        PlayerSave.Save save = Saved;
        // Free points go from the starting 5 to 6, one point for the level.
        Assert.Equal(new[] { 2, 6, 100 }, new[] { save.PlayerLvL, save.PassingPoints, save.CurrentHP });
        Assert.Equal("100 / 100", TextOf("TextPanelHP"));
        Assert.Equal(save.CurrentEXP + " / 68", TextOf("TextPanelEXP"));
        Assert.Contains("Play Games: achievement ACHIEVEMENT_ID_LEVEL_2 progress 100 -> true", Engine.Log);
    }

    [Fact]
    public void TravellingMovesTheHeroToThatLocation()
    {
        EnterGame();
        // Suburbs asks Strength, Agility and Intellect 3, Charisma 2: a hero with just these loses every latent check
        PlayerSave hero = Hero;
        hero.Strength = 3;
        hero.Agility = 3;
        hero.Intellect = 3;
        hero.Charisma = 2;

        Click(() => Scene.GoToLocation(2));

        Assert.Equal("Suburbs", TextOf("TextLocationName"));
        Assert.All(Get<UpdateLocationImage>("LocationImage").ImageMas, image => Assert.StartsWith("Location_2_", image.sprite.name));
        Odds(0, 100, 0, 0);
        for (int i = 0; i < 4; i++)
        {
            Day();
        }
        // A won check ends its line with a loot amount after a colon, so lines without one mean
        // every check was lost.
        Assert.All(EventLog, line => Assert.DoesNotContain(":", line));
        // daily pay there is 30 ± 25 %
        Assert.InRange(Saved.Coins, 4 * 22, 4 * 36);
    }

    [Fact]
    public void DyingShowsTheDaysAndStartsANewHero()
    {
        EnterGame();
        Day();
        Day();

        Die();

        Assert.True(Shown("PlayerDeadWindow"));
        Assert.Equal("Days survived:", TextOf("TextDaysLived"));
        // the window shows the day of the death, the leaderboard gets the days lived through
        Assert.Equal("3", TextOf("TextDaysLivedCount"));
        Assert.Contains("Play Games: score 2 to LEADERBOARD_ID -> true", Engine.Log);
        PlayerSave.Save save = Saved;
        Assert.False(save.IsPlay);
        // The save already holds a new hero, with 50 HP and no days, coins or EXP.
        Assert.Equal(new[] { 50, 0, 0, 0 }, new[] { save.CurrentHP, save.LivDay, save.Coins, save.CurrentEXP });
    }

    [Fact]
    public void GoingBackToTheMenuCountsTheDeath()
    {
        EnterGame();
        Die();

        Click(UI.GoToStartMenu);

        Assert.Equal("MeinMenu", Engine.ActiveScene);
        // Going to the menu adds the death to the count, and with fewer than three deaths no ad is
        // shown, in contrast with the last test.
        Assert.Equal(1, Saved.NumberOfDeaths);
        Assert.DoesNotContain("Appodeal: rewarded video shown", Engine.Log);
        Click(Get<UIActivMainMenu>("Canvas").PumpingHeroActiv);
        Assert.True(Shown("PumpingHero"));
        // The menu's hero button opens the fresh hero with its 50 HP.
        Assert.Equal(50, Hero.CurrentHP);
    }

    [Fact]
    public void OverTheWeightLimitTheHeroDoesNotMoveOn()
    {
        EnterGame();
        PlayerSave hero = Hero;
        // A load equal to MaxWeight already blocks the day, and one unit less lets it pass further
        // down, so the limit is reached rather than exceeded.
        hero.CurrentWeight = hero.MaxWeight;

        Day();

        // The log then holds only the warning: no day line is written and the day count stays at
        // 0, so the next day is still Day 1.
        Assert.Equal(new[] { "Too heavy to move on: use or sell something." }, EventLog);
        // HP, coins, EXP, hunger, thirst and the day stay
        Assert.Equal(new[] { 100, 0, 0, 100, 100 }, new[] { hero.CurrentHP, hero.Coins, hero.CurrentEXP, hero.Hunger, hero.Thirst });
        hero.CurrentWeight = hero.MaxWeight - 1;
        Day();
        Assert.StartsWith("Day 1 ", EventLog[0]);
    }

    [Fact]
    public void StatChecksWinTheLootOrLoseAndHurt()
    {
        EnterGame();
        SceneStats scene = Scene;
        PlayerSave hero = Hero;
        // Strength 1 makes the draw always 0, so requirement 0 wins and requirement 1 then loses.
        hero.Strength = 1;
        Odds(0, 100, 0, 0);
        // the jammed door checks Strength: a draw from 0 to Strength − 1 against the requirement
        scene.ArrayLatentEvent = new List<string> { "0" };
        scene.ТecessaryStrength = 0;

        Day();
        Assert.StartsWith("Day 1 You forced a jammed door and found supplies. ", EventLog[0]);
        // A win adds one item in all, and the loss below adds none.
        Assert.Equal(1, hero.ItemMas.Sum());

        scene.ТecessaryStrength = 1;
        Day();
        Assert.Equal("Day 2 The jammed door would not give way.", EventLog[0]);
        Assert.Equal(1, hero.ItemMas.Sum());

        // the laboratory asks Strength 7: losing the truck's Strength choice costs 7 × LocationDamageModifier 5, ± 20 %
        Click(() => scene.GoToLocation(5));
        // GoToLocation also replaces the requirement of 1 set above with the laboratory's, so
        // Strength 1 loses the truck's check.
        Odds(0, 0, 100, 0);
        // Id 1 in the open-ended list is the supply truck.
        scene.ArrayOpenEndedEvent = new List<string> { "1" };
        Day();
        // HP is read after the day, so only the wound of the lost choice is measured: 35 ± 20 %
        // gives 28 to 42.
        int hp = hero.CurrentHP;
        Click(() => scene.VerificationOpenEndedEvent(0));
        Assert.Equal("Day 3 You cut yourself on the truck's sharp metal.", EventLog[0]);
        Assert.InRange(hp - hero.CurrentHP, 28, 42);
    }

    [Fact]
    public void CombatIsWonWithStrengthAndWeaponOrLostForDoubleWounds()
    {
        EnterGame();
        PlayerSave hero = Hero;
        hero.Ammo = 100;
        Odds(0, 0, 0, 100);
        // a zombie, Strength 2: with ammo the hero draws up to Strength + Damage and spends 10 to 29 rounds
        Scene.ArrayСombat = new List<string> { "0" };

        Day();
        Assert.StartsWith("Day 1 You killed a zombie. ", EventLog[0]);
        // 10 to 29 rounds spent from 100 leave 71 to 90.
        Assert.InRange(hero.Ammo, 71, 90);
        Assert.Equal(hero.Ammo.ToString(), TextOf("TextAmmo"));
        Assert.Equal(new[] { 1, 100 - hero.Ammo }, new[] { Saved.TotalKilledZombies, Saved.TotalSpentAmmo });
        // One kill of the 50 needed is reported as 2 percent.
        Assert.Contains("Play Games: achievement ACHIEVEMENT_ID_KILLED_ZOMBIES_50 progress 2 -> true", Engine.Log);
        Assert.Contains(Engine.Log, line => line.StartsWith("Play Games: achievement ACHIEVEMENT_ID_SPENT_AMMO_200 progress "));

        Rest();
        // No ammo and Strength 1 leave the hero unable to beat the zombie's Strength 2.
        hero.Ammo = 0;
        hero.Strength = 1;
        Day();
        // lost: 2 × MonsterDamageModifier 2, ± 20 %
        Assert.Equal("Day 2 A zombie bit you before you got away.", EventLog[0]);
        // 2 × 2 = 4, and ± 20 % is 3.2 to 4.8, so the loss is 3 or 4 HP.
        Assert.InRange(hero.MaxHP - hero.CurrentHP, 3, 4);
    }

    [Fact]
    public void LootComesAsCoinsAnItemOrExp()
    {
        EnterGame();
        SceneStats scene = Scene;
        PlayerSave hero = Hero;
        // no daily pay, so that only the loot counts; the abandoned car's table gives coins, EXP or one water
        scene.CoinsModifier = 0;
        scene.EXPModifier = 0;
        hero.MaxEXP = 1000;
        Odds(100, 0, 0, 0);
        scene.ArraySimpleEvent = new List<string> { "0" };
        HashSet<string> kinds = new HashSet<string>();

        for (int i = 0; i < 20; i++)
        {
            Rest();
            int[] before = { hero.Coins, hero.ItemMas[1], hero.CurrentEXP };
            Day();
            // A loot line such as 'Day 3 You searched the car. Coins: 12' splits on ': ' into the
            // text and 12, and the kind 'Coins' is what follows the last '. '.
            string[] loot = EventLog[0].Split(": ");
            string kind = loot[0].Substring(loot[0].LastIndexOf(". ") + 2);
            // Each kind must change only its own value, so a Water line adds exactly one water and
            // nothing else.
            int[] gain = { kind == "Coins" ? int.Parse(loot[1]) : 0, kind == "Water" ? 1 : 0, kind == "EXP" ? int.Parse(loot[1]) : 0 };
            Assert.Equal(gain, new[] { hero.Coins - before[0], hero.ItemMas[1] - before[1], hero.CurrentEXP - before[2] });
            kinds.Add(kind);
        }
        Assert.Equal(new[] { "Coins", "EXP", "Water" }, kinds.OrderBy(kind => kind));
    }

    [Fact]
    public void TheLevelRisesOnlyWhenExpReachesTheThreshold()
    {
        EnterGame();
        PlayerSave hero = Hero;
        // a beer gives 100 EXP; level 4's threshold is 122, level 5's 155
        hero.PlayerLvL = 4;
        hero.MaxEXP = 122;
        hero.ItemMas[3] = 2;
        // 21 + 100 = 121 stays under 122, while the second beer at 22 makes 122, which reaches the
        // threshold and starts level 5 at 0 of 155.
        hero.CurrentEXP = 21;

        Click(() => Item(3).ItemUse(3));
        Assert.Equal(4, hero.PlayerLvL);
        Assert.Equal("121 / 122", TextOf("TextPanelEXP"));

        hero.CurrentEXP = 22;
        Click(() => Item(3).ItemUse(3));
        Assert.Equal(5, Saved.PlayerLvL);
        Assert.Equal("0 / 155", TextOf("TextPanelEXP"));
    }

    [Fact]
    public void TravelDrawsFromTheNewLocationsEventLists()
    {
        EnterGame();
        Click(() => Scene.GoToLocation(2));
        Odds(100, 0, 0, 0);

        for (int i = 0; i < 20; i++)
        {
            Rest();
            Day();
        }

        // the pharmacy is only in the Suburbs' list; the car and the quiet day only in the village's
        Assert.Contains(EventLog, line => line.Contains("You searched an old pharmacy."));
        Assert.DoesNotContain(EventLog, line => line.Contains("abandoned car") || line.Contains("A quiet day"));
    }

    [Fact]
    public void TheLastEventOfEachListComesUp()
    {
        EnterGame();
        // the last ids of the village's simple, latent, open-ended and combat lists: 1, 3, 1, 1
        string[] last = { "hidden cache", "survivors", "supply truck", "crows" };

        for (int kind = 0; kind < 4; kind++)
        {
            // Exactly one kind gets 100 on each pass, and the rest get 0.
            Odds(kind == 0 ? 100 : 0, kind == 1 ? 100 : 0, kind == 2 ? 100 : 0, kind == 3 ? 100 : 0);
            List<string> drawn = new List<string>();
            for (int i = 0; i < 15; i++)
            {
                Rest();
                Day();
                // An open-ended event waits for an answer in its window, so its text is read there
                // instead of from the log.
                drawn.Add(kind == 2 ? TextOf("OpenEndedEventText") : EventLog[0]);
            }
            Assert.Contains(drawn, text => text.Contains(last[kind]));
        }
    }

    [Fact]
    public void HungerThirstInfectionAndWoundsCanEachKill()
    {
        // starving, thirst, infection, and the wound of a lost open-ended choice, each at 1 HP
        for (int harm = 0; harm < 4; harm++)
        {
            EnterGame();
            PlayerSave hero = Hero;
            hero.CurrentHP = 1;
            hero.Hunger = harm == 0 ? 0 : 100;
            hero.Thirst = harm == 1 ? 0 : 100;
            // Each pass sets exactly one harm, with the other needs full and infection at 0.
            hero.Infection = harm == 2 ? 1 : 0;
            Odds(0, 0, 100, 0);
            Day();
            if (harm == 3)
            {
                SceneStats scene = Scene;
                // Requirements of 100 make the answered choice fail whatever stat it checks.
                scene.ТecessaryStrength = scene.ТecessaryAgility = scene.ТecessaryIntellect = scene.ТecessaryCharisma = 100;
                Click(() => scene.VerificationOpenEndedEvent(0));
            }
            Assert.True(Shown("PlayerDeadWindow"));
        }
        // Engine.Log keeps its lines across the four games, and each death sends one score.
        Assert.Equal(4, Engine.Log.Count(line => line.StartsWith("Play Games: score ")));
    }

    [Fact]
    public void TheThirdDeathShowsAnAdThatGrantsNothing()
    {
        EnterGame();
        Die();
        // two deaths before this one, as the save holds them
        Get<FileManager>("Canvas").PlayerSave.NumberOfDeaths = 2;

        Click(UI.GoToStartMenu);

        Assert.Contains("Appodeal: rewarded video shown", Engine.Log);
        // After the third death the count starts over at 0, and the ad pays no coins.
        Assert.Equal(0, Saved.NumberOfDeaths);
        Assert.Equal(0, Saved.Coins);
        Assert.Equal(0, Hero.Coins);
    }
}

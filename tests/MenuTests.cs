/*
 * Drives the main menu scene through the Play base class. Each test opens MeinMenu with an empty
 * save folder and clicks UIActivMainMenu handlers one frame at a time. It then checks the saved
 * JSON, the live PlayerSave component, on-screen Text labels and the engine log. The tests cover
 * first-save defaults, moving stat points, starting a game, options, audio toggles, language
 * switching and the external buttons.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// The lookup runs again on every access, so after a scene reload the property returns the
    /// first Canvas component found at that moment.
    /// </summary>
    private UIActivMainMenu Menu
    {
        get { return Get<UIActivMainMenu>("Canvas"); }
    }

    private static void Repeat(Action click, int times)
    {
        // Each repetition runs as its own frame, so the handler fires the given number of times
        // with state carried over between frames.
        for (int i = 0; i < times; i++)
        {
            Click(click);
        }
    }

    [Fact]
    public void OpeningTheGameCreatesTheSaveAndFillsTheMenu()
    {
        OpenMenu();

        // These defaults are read from disk before any click, so opening the menu alone must write
        // the save.
        Assert.Equal("Survived", Saved.PlayerName);
        Assert.Equal(5, Saved.PassingPoints);
        Assert.True(Saved.Music && Saved.Sound);
        Assert.Equal("EN", Saved.Language);
        Assert.Equal("Play", TextOf("TextGoPumpingHero"));
        Assert.Equal("Free points: 5", TextOf("TextPassingPoints"));
        Assert.Contains(Engine.Log, line => line.Contains("signed in"));
        Assert.True(Get<AudioSource>("SoundManager").isPlaying);
        Assert.Equal("MenuMusic", Get<AudioSource>("SoundManager").clip.name);
    }

    [Fact]
    public void PlayOpensTheHeroPanelForANewHero()
    {
        OpenMenu();

        Click(Menu.PumpingHeroActiv);

        Assert.False(Shown("StartMenu"));
        Assert.True(Shown("PumpingHero"));
        Assert.Equal("MeinMenu", Engine.ActiveScene);
    }

    [Fact]
    public void RaisingAStatMovesAFreePointAndUpdatesTheLabels()
    {
        OpenMenu();

        Click(Menu.IncreaseStrength);

        Assert.Equal(6, Hero.Strength);
        Assert.Equal(4, Hero.PassingPoints);
        Assert.Equal("6", TextOf("TextStrengthStat"));
        Assert.Equal("Free points: 4", TextOf("TextPassingPoints"));
        Assert.Equal("Strength", TextOf("TextStatsName"));
        Assert.Equal("Adds health, carrying weight and fighting power.", TextOf("TextStatsDescription"));
    }

    [Fact]
    public void StartGameDerivesHpAndWeightFromStrengthKeepsTheNameSavesAndLoadsTheGame()
    {
        OpenMenu();
        Click(Menu.PumpingHeroActiv);
        Repeat(Menu.IncreaseStrength, 2);
        // The name goes straight into the InputField before StartGame runs, which is where
        // StartGame is expected to read it.
        Get<InputField>("Name").text = "Anna";

        Click(Menu.StartGame);

        PlayerSave.Save save = Saved;
        Assert.Equal("MainScene", Engine.ActiveScene);
        Assert.Equal("Anna", save.PlayerName);
        // Strength starts at 5, and two raises make 7 while leaving 3 of the 5 free points. The
        // test expects 120 HP and a carry weight of 12 at Strength 7.
        Assert.Equal(120, save.MaxHP);
        Assert.Equal(120, save.CurrentHP);
        Assert.Equal(12, save.MaxWeight);
        Assert.Equal(7, save.Strength);
        Assert.Equal(3, save.PassingPoints);
        Assert.True(save.IsPlay);
    }

    [Fact]
    public void OptionsButtonShowsAndHidesTheOptionsWindow()
    {
        OpenMenu();

        Click(Menu.OptionActiv);
        Assert.True(Shown("OptionsWindow"));

        // The same button both opens and closes the window, so a second click hides it.
        Click(Menu.OptionActiv);
        Assert.False(Shown("OptionsWindow"));
    }

    [Fact]
    public void MusicButtonTurnsTheMenuMusicOffAndOnAndSavesIt()
    {
        OpenMenu();

        MusicFlipsOffAndOn(Menu.MusicActiv, "MenuMusic");
    }

    [Fact]
    public void SoundButtonTurnsSoundOffAndOnAndSavesIt()
    {
        OpenMenu();

        SoundFlipsOffAndOn(Menu.SoundActiv);
    }

    [Fact]
    public void SwitchingLanguageSavesItAndReloadsTheMenuInThatLanguage()
    {
        OpenMenu();

        // The language code is passed directly. The labels checked right after this one frame show
        // the menu has been re-rendered in French.
        Click(() => Menu.SwitchLanguage("FR"));

        Assert.Equal("FR", Saved.Language);
        Assert.Equal("FR", Hero.Language);
        Assert.Equal("Jouer", TextOf("TextGoPumpingHero"));
        Assert.Equal("Points libres : 5", TextOf("TextPassingPoints"));
        Assert.Equal("Force", TextOf("TextStrength"));
        Assert.Equal("FERMER", TextOf("CLOSE"));
        Assert.Equal("Musique : activée", TextOf("ButtonMusic"));
    }

    [Fact]
    public void AchievementsAndLeaderboardButtonsReachPlayGames()
    {
        OpenMenu();

        Click(Menu.ShowAchievementsUI);
        Click(Menu.ShowLeaderboardUI);

        Assert.Contains("Play Games: achievements screen shown", Engine.Log);
        Assert.Contains("Play Games: leaderboard screen shown", Engine.Log);
    }

    [Fact]
    public void PrivacyPolicyButtonOpensThePolicyPage()
    {
        OpenMenu();

        Click(Menu.OpenPrivacyPolicy);

        Assert.Contains("OpenURL: https://www.appodeal.com/privacy-policy", Engine.Log);
    }

    [Fact]
    public void StatsStayAtLeastOneAndRiseOnlyWhilePointsAreFree()
    {
        OpenMenu();
        UIActivMainMenu menu = Menu;
        // Each tuple pairs a stat's raise and lower handlers with a reader for the hero's current
        // value and the name of the label that shows it.
        var pairs = new (Action Up, Action Down, Func<int> Stat, string Label)[]
        {
            (menu.IncreaseStrength, menu.DecreaseStrength, () => Hero.Strength, "TextStrengthStat"),
            (menu.IncreaseIntellect, menu.DecreaseIntellect, () => Hero.Intellect, "TextIntellectStat"),
            (menu.IncreaseCharisma, menu.DecreaseCharisma, () => Hero.Charisma, "TextCharismaStat"),
            (menu.IncreaseAgility, menu.DecreaseAgility, () => Hero.Agility, "TextAgilityStat"),
        };

        foreach (var pair in pairs)
        {
            // Every stat starts at 5 with 5 free points. Four lowers reach 1 and raise the free
            // points to 9, and the fifth lower is refused at the floor of 1.
            Repeat(pair.Down, 5);
            Assert.Equal((1, 9), (pair.Stat(), Hero.PassingPoints));
            // Nine raises spend all 9 points and reach 10, and the tenth raise is refused with 0
            // points left.
            Repeat(pair.Up, 10);
            Assert.Equal((10, 0), (pair.Stat(), Hero.PassingPoints));
            Assert.Equal("10", TextOf(pair.Label));
            // Five lowers return the stat to 5 and the free points to 5, so the next stat starts
            // from the same state.
            Repeat(pair.Down, 5);
        }
    }

    [Fact]
    public void StartGameWithAnEmptyNameNamesTheHeroSurvived()
    {
        OpenMenu();
        Click(Menu.PumpingHeroActiv);

        // No name is typed into the field, so the expected fallback name comes from StartGame
        // itself.
        Click(Menu.StartGame);

        Assert.Equal("Survived", Saved.PlayerName);
    }

    [Fact]
    public void PlayTakesAHeroAlreadyInPlayStraightToTheGame()
    {
        // EnterGame leaves a save with IsPlay set. The save folder is not touched by the reset, so
        // the reopened menu reads that save.
        EnterGame();
        Engine.Reset();
        OpenMenu();

        Click(Menu.PumpingHeroActiv);

        Assert.Equal("MainScene", Engine.ActiveScene);
    }

    [Fact]
    public void TheFirstSaveTakesItsLanguageFromTheSystemLanguage()
    {
        // System cultures map to save codes as given here, including de-DE to GN and pt-BR to PR.
        foreach (var (culture, code) in new[] { ("fr-FR", "FR"), ("ru-RU", "RU"), ("de-DE", "GN"), ("es-ES", "ES"), ("pt-BR", "PR") })
        {
            // Deleting Save.json each round makes OpenMenu create a first save again. The culture
            // is set after Engine.Reset and before the menu opens.
            File.Delete(Path.Combine(SaveFolder, "Save.json"));
            Engine.Reset();
            CultureInfo.CurrentUICulture = new CultureInfo(culture);

            OpenMenu();

            Assert.Equal(code, Saved.Language);
        }
    }
}

using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh start of the game for each test: the host's own scenes, an empty save folder, an
/// English system language and a known random draw. Clicks run as frames, as the host runs them.
/// </summary>
public abstract class Play : IDisposable
{
    protected readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    protected Play()
    {
        CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        Engine.Reset();
        Application.persistentDataPath = SaveFolder;
        Scenes.Register();
        UnityEngine.Random.InitState(1);
    }

    public void Dispose()
    {
        Directory.Delete(SaveFolder, true);
    }

    protected string SaveFile
    {
        get { return File.ReadAllText(Path.Combine(SaveFolder, "Save.json")); }
    }

    protected PlayerSave.Save Saved
    {
        get { return JsonUtility.FromJson<PlayerSave.Save>(SaveFile); }
    }

    protected PlayerSave Hero
    {
        get { return Get<PlayerSave>("PlayerSave"); }
    }

    /// <summary>Opens the game: the menu scene, as the start does.</summary>
    protected void OpenMenu()
    {
        Engine.LoadScene("MeinMenu");
    }

    /// <summary>Opens the menu and begins a new hero's game with the menu's own clicks.</summary>
    protected void EnterGame()
    {
        OpenMenu();
        UIActivMainMenu menu = Get<UIActivMainMenu>("Canvas");
        Click(menu.PumpingHeroActiv);
        Click(menu.StartGame);
    }

    protected static void Click(Action click)
    {
        Engine.Frame(click);
    }

    /// <summary>The component of the object with that name (the first one, shown or not).</summary>
    protected static T Get<T>(string name)
    {
        return Engine.Objects.Where(go => go.name == name).Select(go => go.GetComponent<T>()).First(c => c != null);
    }

    protected static string TextOf(string name)
    {
        return Get<Text>(name).text;
    }

    protected static bool Shown(string name)
    {
        return Engine.Objects.First(go => go.name == name).activeInHierarchy;
    }

    /// <summary>Clicks a scene's music button off and on: flag saved, label, that scene's clip.</summary>
    protected void MusicFlipsOffAndOn(Action musicButton, string clip)
    {
        AudioSource music = Get<AudioSource>("SoundManager");

        Click(musicButton);
        Assert.False(Saved.Music);
        Assert.Equal("Music: off", TextOf("ButtonMusic"));
        Assert.False(music.isPlaying);

        Click(musicButton);
        Assert.True(Saved.Music);
        Assert.Equal("Music: on", TextOf("ButtonMusic"));
        Assert.True(music.isPlaying);
        Assert.Equal(clip, music.clip.name);
    }

    /// <summary>Clicks a scene's sound button off and on: flag saved, label.</summary>
    protected void SoundFlipsOffAndOn(Action soundButton)
    {
        Click(soundButton);
        Assert.False(Saved.Sound);
        Assert.Equal("Sound: off", TextOf("ButtonSound"));

        Click(soundButton);
        Assert.True(Saved.Sound);
        Assert.Equal("Sound: on", TextOf("ButtonSound"));
    }

    /// <summary>The event log's lines, newest first.</summary>
    protected static string[] EventLog
    {
        get
        {
            Transform log = Get<SceneStats>("Main Camera").TextPos;
            return Enumerable.Range(0, log.childCount).Select(i => log.GetChild(i).GetComponent<Text>().text).ToArray();
        }
    }
}

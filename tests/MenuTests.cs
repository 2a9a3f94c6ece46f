using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void OpeningTheGameCreatesTheSaveAndFillsTheMenu()
    {
        OpenMenu();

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
}

/*
 * Drives the menu through the shared host and checks four things: the starting state, where each
 * menu button leads, the sound toggle's effect on both the music and the button's sprite, and the
 * help pages for each round.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void StartOpensTheMenuWithTheMusicFiveLivesAndOnePointZero()
    {
        Assert.Equal("_Menu", Scene);
        Assert.True(Preload.preload.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(5, Initializer.lives);
        Assert.Equal(1f, Initializer.diff_mult);
    }

    [Theory]
    [InlineData("Start", "Tap")]
    [InlineData("Shop", "_Shop")]
    [InlineData("Help", "_HelpMain")]
    public void MenuButtonsOpenTheirScenes(string button, string scene)
    {
        // Each command goes to the same host, so the click is made on the menu that the fresh
        // start opened.
        Do("click " + button);
        Assert.Equal(scene, Scene);
    }

    [Fact]
    public void RateOpensTheStorePage()
    {
        Do("click Rate");
        Assert.Contains("open market://details?id=com.example.minigamerush", Printed);
        Assert.Equal("_Menu", Scene);
    }

    [Fact]
    public void SoundPausesAndPlaysTheMusic()
    {
        var music = Preload.preload.GetComponent<AudioSource>();
        Do("click Sound");
        Assert.False(music.isPlaying);
        // The toggle swaps the button's own Image sprite as well as pausing the music, so both are
        // checked after each click.
        Assert.Equal("sound_off", Find("Sound").GetComponent<Image>().sprite.name);
        Do("click Sound");
        Assert.True(music.isPlaying);
        Assert.Equal("sound_on", Find("Sound").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void HelpShowsEachRoundsOwnPictureAndBackLeadsHome()
    {
        // Back climbs one level at a time, from _HelpOther to _HelpMain to _Menu, so each pass of
        // the loop starts again from the menu.
        foreach (string round in new[] { "Fall", "Tap", "Spell", "Run", "Drive", "Smash" })
        {
            Do("click Help", "click " + round);
            Assert.Equal("_HelpOther", Scene);
            Assert.Equal("help_" + round.ToLower(), Find("Background").GetComponent<SpriteRenderer>().sprite.name);
            Do("click Back");
            Assert.Equal("_HelpMain", Scene);
            Do("click Back");
            Assert.Equal("_Menu", Scene);
        }
    }
}

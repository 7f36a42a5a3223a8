/*
 * Checks menu1 as it starts, through the Play helpers: the settings and scores read on a second
 * start, the banner, the music fade-in and the New/Back slide of the episode buttons. It also
 * covers quitting, the sound and tilt switches with their pictures, locked episodes and touches.
 * The frames waited before clicks give the menu's slides time to finish.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The jobs of menu1 (shared/jobs.md J1, J3's click, J4 to J9).</summary>
public class MenuTests : Play
{
    [Fact]
    public void J1_SecondStartReadsWhatTheFirstSaved()
    {
        // The test appends two best scores to the prefs file after the game has saved its
        // switches, so the second start must read both.
        Do("frames 90", "click ButtonSound", "click ButtonAcc");
        File.AppendAllLines(PlayerPrefs.path, new[] { "SCORE_E1=40", "SCORE_E3=7" });

        Restart();
        Do("frames");

        Assert.False(Main.SETTING_Sound);
        Assert.True(Main.SETTING_Tilt);
        Assert.Equal(40, Main.SCORE_Episode1);
        Assert.Equal(4, Main.UNLOCK_Episode);
        Assert.Equal(4, PlayerPrefs.GetInt("UNLOCK", 0));
        // Picture reads the texture's vertical offset; 0 and 0.5 tell a button's two looks apart.
        Assert.Equal(0, Picture("ButtonSound"));
        Assert.Equal(0.5f, Picture("ButtonAcc"));
        Assert.Equal(0, Picture("ButtonTouch"));
    }

    [Fact]
    public void J3_BannerClickOpensTheStudioAddress()
    {
        Do("frames", "click Banner");

        Assert.Contains("OpenURL http://www.game-studio.example", log.ToString());
    }

    [Fact]
    public void J4_MusicRisesToFullAndStopsWithSound()
    {
        AudioSource music = Find("Main Camera").GetComponent<AudioSource>();
        Do("frames 60");
        Assert.True(music.isPlaying);
        Assert.InRange(music.volume, 0.15f, 0.25f);

        Do("frames 300");
        Assert.Equal(1, music.volume);

        Do("click ButtonSound", "frames");
        Assert.False(music.isPlaying);
    }

    [Fact]
    public void J5_NewSlidesTheEpisodesInAndBackReturns()
    {
        // A click on New 10 frames in must change nothing, since New is still at 0 after 80
        // frames; the later click starts the slide. That is why Level waits 90 frames first.
        Do("frames 10", "click ButtonNew", "frames 80");
        Assert.Equal(0, Find("ButtonNew").transform.position.x);

        Do("click ButtonNew", "frames 60");
        Assert.Equal(0, Main.Select_epizodes);
        Do("frames 80");
        Assert.Equal(20, Find("ButtonNew").transform.position.x);
        Assert.Equal(-5, Find("ButtonEpisode1").transform.position.x);
        Assert.Equal(1, Main.Select_epizodes);
        Assert.Contains("label \"Best: 0\" at (275, 150, 300, 100)", Shown());

        Do("click ButtonBack", "frames 120");
        Assert.Equal(0, Find("ButtonNew").transform.position.x);
        Assert.Equal(15, Find("ButtonEpisode1").transform.position.x);
        Assert.DoesNotContain("Best:", Shown());
    }

    [Fact]
    public void J6_QuitEndsTheProgramOnlyWhenNothingSlides()
    {
        Do("frames 10");
        Assert.True(Host.Do("click ButtonQuit"));

        Do("frames 80");
        Assert.False(Host.Do("click ButtonQuit"));
    }

    [Fact]
    public void J7_SwitchesSaveTheirSettingAndButtonsShowPressed()
    {
        Do("frames 90", "click ButtonSound");
        Assert.False(Main.SETTING_Sound);
        Assert.Equal(0, PlayerPrefs.GetInt("SOUND", 1));
        Assert.Equal(0, Picture("ButtonSound"));

        // Acc and Touch form a pair: each click saves its TILT value and shows the other button at
        // 0.
        Do("click ButtonAcc");
        Assert.True(Main.SETTING_Tilt);
        Assert.Equal(1, PlayerPrefs.GetInt("TILT", 0));
        Assert.Equal(0, Picture("ButtonTouch"));

        Do("click ButtonTouch");
        Assert.False(Main.SETTING_Tilt);
        Assert.Equal(0, PlayerPrefs.GetInt("TILT", 1));
        Assert.Equal(0, Picture("ButtonAcc"));
        Assert.Equal(0.5f, Picture("ButtonTouch"));

        Do("click ButtonNew", "frames 15");
        Assert.Equal(0, Picture("ButtonNew"));
        Do("frames 5");
        Assert.Equal(0.5f, Picture("ButtonNew"));
    }

    [Fact]
    public void J8_OnlyAnUnlockedEpisodeStarts()
    {
        // The score is set to 99 so that the check for 0 below shows that starting an episode
        // resets it.
        PadSkript.score = 99;
        Do("frames 90", "click ButtonNew", "frames 140", "click ButtonEpisode2", "frames 60");
        Assert.Equal("menu1", Application.loadedLevelName);
        Assert.Equal("locked2", Find("ButtonEpisode2").renderer.material.name);

        Do("click ButtonEpisode1", "frames 20");
        Assert.True(Find("ButtonEpisode1").transform.position.x > -5);
        Do("frames 20");
        Assert.Equal("E1_level1", Application.loadedLevelName);
        Assert.Equal(0, PadSkript.score);
        Assert.Equal(1, Main.Episode_played);
    }

    [Fact]
    public void J9_TouchesClickWhatTheyBeginOn()
    {
        // Touch points are in screen pixels: 512, 461 must land on New in the menu, and 973, 730
        // in a level must open the pause menu and stop time.
        Do("frames 90", "touch 512 461", "frames 140");
        Assert.Equal(-5, Find("ButtonEpisode1").transform.position.x);

        Do("click ButtonEpisode1", "frames 45", "touch 973 730", "frames");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shows("PauseMenuWin"));
    }
}

/*
 * Covers the video scenes 3 and 4: which file is chosen from Harf and SesiHis, play, pause and
 * replay, the rewind at the end, muting from Ses, the progress bar and seeking. It also covers how
 * Program.Main's console loop handles unreadable numbers. PlaysPausesReplaysAndRewindsAtTheEnd
 * holds the control checks shared by both scenes.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

public class VideoTests : Game
{
    static VideoPlayer Video => Get<VideoPlayer>("videoPlayer");
    static string PlaySprite => Get<Image>("pausePlayButton").sprite.name;

    /// <summary>
    /// Not a test on its own. The caller must first load a scene that has videoPlayer. The clip
    /// ends within 4 s of a replay, and it then stops at frame 0 with the play sprite.
    /// </summary>
    void PlaysPausesReplaysAndRewindsAtTheEnd()
    {
        Wait(0.1f);
        Assert.True(Video.isPrepared);
        Assert.False(Video.isPlaying);
        Assert.Equal("playSprite", PlaySprite);
        Click("pausePlayButton");
        Wait(1);
        Assert.True(Video.isPlaying);
        Assert.Equal("pauseSprite", PlaySprite);
        Click("pausePlayButton");
        Assert.False(Video.isPlaying);
        Assert.Equal("playSprite", PlaySprite);
        Click("replayButton");
        Assert.InRange(Video.frame, 0, 2);
        Assert.True(Video.isPlaying);
        Wait(4);
        Assert.False(Video.isPlaying);
        Assert.Equal(0, Video.frame);
        Assert.Equal("playSprite", PlaySprite);
        NoErrors();
    }

    [Fact]
    public void SesiHissettirmePlaysTheLettersSongWithItsControls()
    {
        Load(3);
        // With Harf unset the files start with "e_". sarkiButton is disabled because the song is
        // the current choice.
        Assert.Equal("e_sarki.webm", Path.GetFileName(Video.url));
        Assert.False(CanPress("sarkiButton"));
        Assert.True(CanPress("tekerlemeBUtton"));
        PlaysPausesReplaysAndRewindsAtTheEnd();
        Click("stopButton");
        Assert.Equal("00.webm", Path.GetFileName(Video.url));
        Assert.False(Get("rawImage").activeSelf);
        Click("backButton");
        // The scene changes only after a short delay, so right after the click it is still 3.
        Assert.Equal(3, Scene);
        Wait(0.1f);
        Assert.Equal(2, Scene);
        Load(3);
        Click("mainButton");
        Wait(0.1f);
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void ChoosingTheRhymeReloadsWithTheRhymesVideo()
    {
        PlayerPrefs.SetInt("Harf", 1);
        Load(3);
        Click("tekerlemeBUtton");
        Wait(0.2f);
        // tekerlemeBUtton stores 1 under SesiHis and reloads. With Harf 1 the files start with
        // "l_".
        Assert.Equal(1, PlayerPrefs.GetInt("SesiHis"));
        Assert.Equal("l_tekerleme.webm", Path.GetFileName(Video.url));
        Assert.True(CanPress("sarkiButton"));
        Assert.False(CanPress("tekerlemeBUtton"));
        Click("sarkiButton");
        Wait(0.2f);
        Assert.Equal("l_sarki.webm", Path.GetFileName(Video.url));
    }

    [Fact]
    public void SesiTanimaPlaysTheLettersVideoMutedByTheSoundSetting()
    {
        Load(4);
        Assert.Equal("e_sesi_tanima.webm", Path.GetFileName(Video.url));
        Assert.False(Video.GetDirectAudioMute(0));
        PlaysPausesReplaysAndRewindsAtTheEnd();
        Click("pausePlayButton");
        Wait(4);
        // Two completions are logged, one from the shared helper and one from this play.
        Assert.Equal(2, Reported("log").Count(l => l == "Video tamamlandi."));
        Load(0);
        // This sets Ses to 1, so scene 4 reports its player as muted and scene 3 mutes track 0.
        Click("sesButton");
        Load(4);
        Assert.Contains(Program.Show(), s => s.StartsWith("videoPlayer: ") && s.EndsWith(" muted"));
        Load(3);
        Assert.True(Video.GetDirectAudioMute(0));
    }

    [Fact]
    public void TheBarFollowsTheVideoAndSeeksWherePressed()
    {
        Load(4);
        Wait(0.1f);
        Click("pausePlayButton");
        Wait(1);
        // The fill equals frame/frameCount to two decimal places.
        Assert.Equal((float)Video.frame / Video.frameCount, Get<Image>("videoBar").fillAmount, 2);
        Assert.True(Engine.Press("videoBar", 0.75f));
        // Pressing at 0.75 of the bar lands on frames 67 to 69, which means a clip of roughly 90
        // frames.
        Assert.InRange(Video.frame, 67, 69);
    }

    [Fact]
    public void ThePlayerAnswersANumberItCannotReadAndGoesOn()
    {
        // Main reads commands from Console.In and writes to Console.Out, so both are redirected
        // and stdout is restored afterwards.
        var output = new StringWriter();
        var stdout = Console.Out;
        Console.SetOut(output);
        // Each unreadable command gets a message, and the remaining lines still run, so "show"
        // prints the player line.
        Console.SetIn(new StringReader("wait x\npress videoBar x\nwait 0.1\nshow\n"));
        Program.Main(new[] { "4" });
        Console.SetOut(stdout);
        Assert.Contains("not a number of seconds: x", output.ToString());
        Assert.Contains("nothing to press: videoBar x", output.ToString());
        Assert.Contains("videoPlayer: ", output.ToString());
    }
}

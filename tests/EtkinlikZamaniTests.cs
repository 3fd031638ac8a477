/*
 * Plays scenes 5, 6 and 7, where the player marks pictures and presses check. P0 to P2 name the
 * three pictures on the panel. Round clicks the given pictures, presses check and waits out the
 * feedback. Won checks the win screen, the locked and then open replay button, the level text and
 * three correct-round sounds. Wrong rounds cost hearts, and the third ends the game.
 */
using System.Linq;
using Xunit;

public class EtkinlikZamaniTests : Game
{
    static void Round(params string[] pictures)
    {
        foreach (var p in pictures) Click(p);
        Click("checkButton");
        // 2.1 s lets the check's feedback finish before the next round's clicks.
        Wait(2.1f);
    }

    static void Won(string levelText)
    {
        Assert.True(Get("winEffect").activeSelf);
        Assert.Equal("tebriklerSes", Reported("sound").Last());
        // The replay button is locked right after the win and opens once 1.1 s have passed.
        Assert.False(CanPress("replayButtons[0]"));
        Wait(1.1f);
        Assert.True(CanPress("replayButtons[0]"));
        Assert.Equal(levelText, Text("levelCountText"));
        // One dogruCozumSes per correct round, so every winning level needs exactly three correct
        // rounds.
        Assert.Equal(3, Reported("sound").Count(s => s == "dogruCozumSes"));
        NoErrors();
    }

    const string P0 = "imagesOnPanel[0]", P1 = "imagesOnPanel[1]", P2 = "imagesOnPanel[2]";

    [Fact]
    public void LevelOneFindsThePicturesThatHaveTheLetter()
    {
        Load(5);
        Click("baslatButton");
        Assert.True(Get("mask").activeSelf);
        Wait(3.1f);
        // The intro plays three clips in order while the mask covers the panel, and after 3.1 s
        // the mask is gone.
        Assert.Equal(new[] { "clip1", "e_sesi", "clip3" }, Reported("sound"));
        Assert.False(Get("mask").activeSelf);
        Assert.Equal("elma", Get<UnityEngine.UI.Image>(P0).sprite.name);
        Round(P0, P2);
        // After a correct round, the first picture has changed from elma to kuş.
        Assert.Equal("kuş", Get<UnityEngine.UI.Image>(P0).sprite.name);
        Round(P1);
        Round(P1);
        Won("1 / 3");
        Click("replayButtons[0]");
        Assert.True(Get("etkinlikZamaniBaslatPanel").activeSelf);
        Click("nextButton");
        Assert.Equal(6, Scene);
        Load(5);
        Click("menuButton");
        Assert.Equal(2, Scene);
    }

    [Fact]
    public void LevelTwoStartsByItselfAndFindsTheWordsThatStartWithTheLetter()
    {
        Load(6);
        Wait(3.1f);
        Round(P0, P2);
        Round(P1);
        Round(P0, P2);
        Won("2 / 3");
        Click("backButton");
        Assert.Equal(5, Scene);
        Load(6);
        Click("nextButton");
        Assert.Equal(7, Scene);
    }

    [Fact]
    public void LevelThreeMarksWhereTheLetterStandsAndTheMiddleIsNeitherEnd()
    {
        Load(7);
        Wait(3.1f);
        // In level 3, each picture has bas, orta and son markers, named by adding the marker to
        // the picture's name.
        Round(P0 + "bas", P0 + "orta", P1 + "orta", P2 + "orta");
        Round(P0 + "bas", P0 + "orta", P1 + "orta", P1 + "son", P2 + "orta");
        Round(P0 + "orta", P1 + "orta", P1 + "son", P2 + "bas", P2 + "orta");
        // Won needs three correct rounds out of four, so the third round, which differs from the
        // fourth only by also marking P2orta, is the one that costs healths[2].
        Assert.False(Get("healths[2]").activeSelf);
        Round(P0 + "orta", P1 + "orta", P1 + "son", P2 + "bas");
        Won("3 / 3");
        Click("backButton");
        Assert.Equal(6, Scene);
    }

    [Fact]
    public void AWrongCheckCostsAHeartAndTheThirdEndsTheGame()
    {
        Load(5);
        Click("baslatButton");
        Wait(3.1f);
        // P1 alone is wrong: bilemedinSes plays, one heart goes, and checkImage[1] is off.
        Round(P1);
        Assert.Equal("bilemedinSes", Reported("sound").Last());
        Assert.False(Get("healths[2]").activeSelf);
        Assert.True(Get("healths[1]").activeSelf);
        Assert.False(Get("checkImage[1]").activeSelf);
        Round(P0);
        Assert.False(Get("gameOverEffect").activeSelf);
        // A check with nothing marked counts as wrong too, and this third miss ends the game.
        Round();
        Assert.False(Get("healths[0]").activeSelf);
        Assert.True(Get("gameOverEffect").activeSelf);
        Assert.Equal("hakkinBittiSes", Reported("sound").Last());
    }
}

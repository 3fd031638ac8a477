/*
 * Covers word finding (scene 11) and syllable joining (scene 12). The last "sound" report names
 * the spoken word, so AnswerButton finds the active SBButtonController whose TextMeshProUGUI shows
 * that word. Answer then clicks it and waits for the next round. Word reads kelime, whose
 * syllables are separated by '-', from whichever slot manager the slot carries, and Spell presses
 * those syllables in order.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class SozcukTests : Game
{
    /// <summary>
    /// Assumes every object with an SBButtonController also has a TextMeshProUGUI. First throws
    /// when no button shows the word.
    /// </summary>
    static string AnswerButton(string word) => Engine.ActiveObjects
        .First(o => o.GetComponent<SBButtonController>() != null && o.GetComponent<TextMeshProUGUI>().text == word).name;

    static void Answer()
    {
        Click(AnswerButton(Reported("sound").Last()));
        Wait(2.1f);
    }

    /// <summary>
    /// Tries the level 1 manager, then level 2, then level 3. A slot with none of them throws on
    /// the last lookup.
    /// </summary>
    static string Word(string slot) => Get<SlotManager>(slot)?.kelime ?? Get<SlotManagerLevelTwo>(slot)?.kelime ?? Get<SlotManagerLevel3>(slot).kelime;

    static void Spell(string slot, int syllables)
    {
        // For example, "ka-ra-ra" with 3 presses ka, ra, ra, while 2 presses only ka, ra.
        foreach (var hece in Word(slot).Split('-').Take(syllables)) Press(slot, hece);
    }

    [Fact]
    public void WordFindingPlaysNineRoundsToTheWin()
    {
        Load(11);
        Click("baslatButton");
        Wait(2.1f);
        Assert.Equal(new[] { "girisSes", "kalem" }, Reported("sound"));
        Assert.True(Get("treeObject").activeSelf);
        // Replaying the word locks soundButton for about one second.
        Click("soundButton");
        Assert.False(CanPress("soundButton"));
        Assert.Equal("kalem", Reported("sound").Last());
        Wait(1.1f);
        Assert.True(CanPress("soundButton"));
        var first = AnswerButton("kalem");
        Click(first);
        Assert.True(Get("trueAction").activeSelf);
        Assert.False(CanPress(first));
        Wait(2.1f);
        Answer();
        Answer();
        // fourObject appears after the third right word and fiveObject after the sixth. The ninth
        // word brings the win.
        Assert.True(Get("fourObject").activeSelf);
        Answer();
        Answer();
        Answer();
        Assert.True(Get("fiveObject").activeSelf);
        Answer();
        Answer();
        Click(AnswerButton(Reported("sound").Last()));
        Assert.True(Get("winEffect").activeSelf);
        Assert.Equal("tebriklerSes", Reported("sound").Last());
        Assert.False(CanPress("replayButtons[0]"));
        Assert.Equal("1 / 2", Text("levelText"));
        ReplayNextAndMenu(11, 12);
        NoErrors();
    }

    [Fact]
    public void WrongWordsCostHeartsAndCarryIntoSyllableJoining()
    {
        Load(11);
        Click("baslatButton");
        Wait(2.1f);
        // Takes the first answer button that is not the one for "kalem".
        var wrong = Engine.ActiveObjects.First(o => o.GetComponent<SBButtonController>() != null && o.name != AnswerButton("kalem")).name;
        Click(wrong);
        Assert.Equal("falseSound", Reported("sound").Last());
        Assert.False(Get("healths[2]").activeSelf);
        Assert.False(CanPress(wrong));
        Wait(1.6f);
        Click("nextButton");
        Wait(0.1f);
        Assert.Equal(12, Scene);
        // The lost heart carries into scene 12, where healths[2] stays hidden and healths[1] stays
        // shown.
        Assert.False(Get("healths[2]").activeSelf);
        Assert.True(Get("healths[1]").activeSelf);
        Load(11);
        Click("baslatButton");
        Wait(2.1f);
        // Three wrong clicks, 1.6 s apart, end the game.
        for (int i = 0; i < 3; i++)
        {
            Click(wrong);
            Wait(1.6f);
        }
        Assert.True(Get("gameOverEffect").activeSelf);
        Assert.Equal("hakkinBittiSes", Reported("sound").Last());
    }

    [Fact]
    public void SyllableJoiningBuildsThreeLevelsOfWordsToTheWin()
    {
        Load(12);
        Click("baslatButton");
        Wait(1.1f);
        // Level 1 words have two syllables, level 2 words three, and level 3 words two. wordText
        // shows the word joined without dashes.
        for (int i = 0; i < 6; i++) Spell("slot1_" + i, 2);
        Assert.Equal(Word("slot1_0").Replace("-", ""), Text("slot1_0/wordText"));
        Assert.True(Get("slot1_5/trueImage").activeSelf);
        Wait(1.6f);
        Assert.True(Get("level2").activeSelf);
        for (int i = 0; i < 6; i++) Spell("slot2_" + i, 3);
        Wait(2.6f);
        Assert.True(Get("level3").activeSelf);
        // Assert.Single with a value checks that "fazlaHece" was reported exactly once.
        Assert.Single(Reported("sound"), "fazlaHece");
        for (int i = 0; i < 6; i++) Spell("slot3_" + i, 2);
        Wait(1.1f);
        Assert.True(Get("winEffect").activeSelf);
        Assert.Equal("tebriklerSes", Reported("sound").Last());
        Click("backButton");
        Assert.Equal(11, Scene);
        NoErrors();
    }

    [Fact]
    public void AWrongSyllableCostsAHeartAndLikeSyllablesGoInEitherOrder()
    {
        Load(12);
        Click("baslatButton");
        Wait(1.1f);
        var dede = Enumerable.Range(0, 6).Select(i => "slot1_" + i).First(s => Word(s) == "de-de");
        var other = Enumerable.Range(0, 6).Select(i => "slot1_" + i).First(s => s != dede);
        // Pressing the second syllable first is wrong. It shows one of the falseImages and costs
        // healths[2].
        Press(other, Word(other).Split('-')[1]);
        Assert.True(Get(other + "/falseImage[0]").activeSelf || Get(other + "/falseImage[1]").activeSelf);
        Wait(1.1f);
        Assert.False(Get("healths[2]").activeSelf);
        // The syllables of "de-de" are equal, so hece1 before hece0 is accepted and gives "dede".
        Click(dede + "/hece1");
        Click(dede + "/hece0");
        Assert.Equal("dede", Text(dede + "/wordText"));
        Assert.True(Get("healths[1]").activeSelf);
        // Activates level 2 directly and sets kelime on one slot. GetWord rebuilds the slot for
        // the new word.
        Get("level2").SetActive(true);
        var slot = Get<SlotManagerLevelTwo>("slot2_0");
        slot.kelime = "ka-ra-ra";
        slot.GetWord();
        Click("slot2_0/hece" + slot.index);
        // Either "ra" works for both positions, which gives "karara".
        Press("slot2_0", "ra");
        Press("slot2_0", "ra");
        Assert.Equal("karara", Text("slot2_0/wordText"));
        slot.ResetAllObject();
        slot.kelime = "ka-ya-ka";
        slot.GetWord();
        Click("slot2_0/hece" + slot.index);
        // The second "ka" is not accepted before "ya", so the word stays "ka".
        Click("slot2_0/hece" + slot.otherIndex2);
        Assert.Equal("ka", Text("slot2_0/wordText"));
        Press("slot2_0", "ya");
        Press("slot2_0", "ka");
        Assert.Equal("kayaka", Text("slot2_0/wordText"));
        Load(12);
        Click("baslatButton");
        Wait(1.1f);
        // Wrong syllables on three slots other than de-de use up every heart.
        foreach (var s in Enumerable.Range(0, 6).Select(i => "slot1_" + i).Where(s => Word(s) != "de-de").Take(3))
        {
            Press(s, Word(s).Split('-')[1]);
            Wait(1.1f);
        }
        Assert.True(Get("gameOverEffect").activeSelf);
        Assert.Single(Reported("sound"), "hakkinBittiSes");
    }
}

/*
 * Plays scene 13, where a blank in each sentence is filled from a group of words, and scene 14,
 * where whole sentences are built by pressing their words in order. Complete takes the last word
 * of a slot's comma-separated wordGroup as the right answer, while Build presses every word of the
 * slot's sentence. Each level runs three sentences, moving from slot3 to slot4 to slot5 or to the
 * win. The tests also follow the hearts lost to wrong words, the sounds reported for each press,
 * and the replay, next, back and menu buttons.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class CumleTests : Game
{
    static void Complete(string slot)
    {
        // The slot carries one of three component types, and the first non-null wordGroup is used;
        // a group such as "a, b, c" splits into three words, and the test treats the last of them
        // as correct.
        var group = (Get<CumleTamamlamaSlotThree>(slot)?.wordGroup ?? Get<CumleTamamalamaSlotFour>(slot)?.wordGroup ?? Get<CumleTamamlamaSlotFive>(slot).wordGroup).Split(", ");
        // The sound count is taken before the press, so Skip leaves only the sounds this press
        // reports, and exactly one trueSound must appear among them.
        var sounds = Reported("sound").Length;
        Press(slot, group.Last());
        Assert.Equal(new[] { "trueSound" }, Reported("sound").Skip(sounds));
        Assert.DoesNotContain("_ _ _ _", Text(slot + "/cumleText"));
        // The same word is pressed again, then the 2.6 s wait lets the callers find the next blank
        // on the next call.
        Press(slot, group.Last());
        Wait(2.6f);
    }

    static string Sentence(string slot) => Get<COSlot1>(slot)?.cumle ?? Get<COSlot2>(slot).cumle;

    static void Build(string slot)
    {
        // Press picks the first child whose text matches, so a word that appears twice is taken
        // from the first matching button each time.
        foreach (var word in Sentence(slot).Split(' ')) Press(slot, word);
        Assert.Equal(Sentence(slot), Text(slot + "/cumleText"));
        Wait(3.6f);
    }

    [Fact]
    public void SentenceCompletionFillsNineBlanksToTheWin()
    {
        Load(13);
        Click("baslatButton");
        Wait(1.1f);
        Assert.Contains("_ _ _ _", Text("slot3/cumleText"));
        Assert.Equal("1 / 2", Text("levelText"));
        // Three blanks per level: slot3's three sentences open level2, slot4's three open level3,
        // and slot5's three bring the win, nine in all.
        for (int i = 0; i < 3; i++) Complete("slot3");
        Assert.True(Get("level2").activeSelf);
        for (int i = 0; i < 3; i++) Complete("slot4");
        Assert.True(Get("level3").activeSelf);
        for (int i = 0; i < 3; i++) Complete("slot5");
        Assert.True(Get("winEffect").activeSelf);
        Assert.Equal("tebriklerSes", Reported("sound").Last());
        Assert.Contains("Dede_ekmek_aldı.", Reported("sound"));
        // Replay must stay in scene 13 and next must go to scene 14, the sentence building.
        ReplayNextAndMenu(13, 14);
        NoErrors();
    }

    [Fact]
    public void AWrongWordCostsAHeartThatCarriesIntoSentenceBuilding()
    {
        Load(13);
        Click("baslatButton");
        Wait(1.1f);
        // The first word of the group is taken as the wrong one, since Complete treats the last as
        // right.
        var wrong = Get<CumleTamamlamaSlotThree>("slot3").wordGroup.Split(", ")[0];
        for (int i = 0; i < 2; i++)
        {
            Press("slot3", wrong);
            Assert.Equal("falseSound", Reported("sound").Last());
            Wait(0.8f);
        }
        // Two wrong words have turned off healths[1].
        Assert.False(Get("healths[1]").activeSelf);
        Click("nextButton");
        Wait(0.1f);
        // After next, the hearts keep the losses from completion: healths[0] is still on and
        // healths[1] is still off.
        Assert.True(Get("healths[0]").activeSelf);
        Assert.False(Get("healths[1]").activeSelf);
        // Pressing the sentence's third word first is wrong, and this third lost heart ends the
        // game.
        Press("slot3", Sentence("slot3").Split(' ')[2]);
        Wait(0.8f);
        Assert.True(Get("gameOverEffect").activeSelf);
        Assert.Equal("hakkinBittiSes", Reported("sound").Last());
        Wait(1.1f);
        Click("replayButtons[1]");
        Wait(0.1f);
        // Replay from the game over brings back all three hearts.
        Assert.True(Get("healths[2]").activeSelf);
    }

    [Fact]
    public void SentenceBuildingStartsAtOnceAndBuildsSixSentencesToTheWin()
    {
        Load(14);
        // Scene 14 plays girisSes at once, with no start button to press.
        Assert.Equal("girisSes", Reported("sound").Single());
        Assert.Equal("2 / 2", Text("levelText"));
        Wait(1.1f);
        for (int i = 0; i < 3; i++) Build("slot3");
        Assert.True(Get("level2").activeSelf);
        Assert.Equal("Ece eski etek giydi", Sentence("slot4"));
        for (int i = 0; i < 3; i++) Build("slot4");
        Assert.True(Get("winEffect").activeSelf);
        Assert.Equal("tebriklerSes", Reported("sound").Last());
        Click("backButton");
        Assert.Equal(13, Scene);
        NoErrors();
    }

    [Fact]
    public void TheSecondAndThirdWordsWhenAlikeGoInEitherOrder()
    {
        Load(14);
        Wait(1.1f);
        for (int i = 0; i < 3; i++) Build("slot3");
        // Builds up to two slot4 sentences, stopping early at one whose second and third words are
        // the same; after two builds the third sentence is used as it is.
        for (int i = 0; i < 2 && Sentence("slot4").Split(' ')[1] != Sentence("slot4").Split(' ')[2]; i++) Build("slot4");
        var words = Sentence("slot4").Split(' ');
        // Collects the children of slot4 that show the repeated word; pressing the later one first
        // and the earlier one second must still build the sentence, and no heart may be lost.
        var twins = Engine.ActiveObjects.Where(o => o.transform.parent == Get("slot4").transform && o.GetComponent<TextMeshProUGUI>()?.text == words[1])
            .Select(o => o.name).ToList();
        Press("slot4", words[0]);
        Click("slot4/" + twins[1]);
        Click("slot4/" + twins[0]);
        Press("slot4", words[3]);
        Assert.Equal(Sentence("slot4"), Text("slot4/cumleText"));
        Assert.True(Get("healths[2]").activeSelf);
    }
}

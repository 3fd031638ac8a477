/*
 * Plays scene 9, where each word's syllable slots sound one after the other before the whole word,
 * and scene 10, a wheel that spins to a word and removes it. Slot returns the last child placed
 * under targetPos[n], which is the slot object for that position. Progress is read from
 * counterText, which moves as playback runs or as next and back are pressed. Wait drives the
 * timing, so the second counts in these tests set where each word's playback must stand.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HeceTests : Game
{
    /// <summary>
    /// Takes the last child, which holds the slot object added most recently under that position.
    /// </summary>
    static GameObject Slot(int place) => Get("targetPos[" + place + "]").transform.Cast<Transform>().Last().gameObject;

    [Fact]
    public void SyllablesThenTheWordPlayAndTheNextWordComes()
    {
        Load(9);
        Assert.Equal("1 / 8", Text("counterText"));
        // Right after loading, only the first syllable has sounded.
        Assert.Equal(new[] { "el" }, Reported("sound"));
        Wait(1);
        // After a second, the left syllable is enlarged past 1.5 in x while the whole word is
        // still hidden.
        Assert.True(Slot(0).transform.Find("leftObject").localScale.x > 1.5f);
        Assert.False(Slot(0).transform.Find("wordObject").gameObject.activeSelf);
        Wait(8.6f);
        // After 8.6 s more, both syllables and then the word have played, and the next word's
        // first syllable "e" has started with the counter at 2 / 8.
        Assert.Equal(new[] { "el", "ma", "elma", "e" }, Reported("sound"));
        Assert.Equal("elma", Slot(0).GetComponent<HeceveSozcuklerSlot>().wordTextArea.textArea_txt.text);
        Assert.Equal(1f, Slot(0).GetComponent<HeceveSozcuklerSlot>().rightOk.fillAmount);
        Assert.True(Slot(0).GetComponent<HeceveSozcuklerSlot>().resim.gameObject.activeSelf);
        Assert.Equal("2 / 8", Text("counterText"));
        Assert.Equal("IkiHeceliSlot(Clone)", Slot(1).name);
        NoErrors();
    }

    [Fact]
    public void NextFinishesTheWordAtOnceBackStepsBackAndAPageHoldsFour()
    {
        Load(9);
        Wait(0.1f);
        Click("nextButton");
        Assert.True(Slot(0).transform.Find("wordObject").gameObject.activeSelf);
        // Next shows the whole word at once, at full scale.
        Assert.Equal(1f, Slot(0).transform.Find("wordObject").localScale.x);
        Assert.Equal("2 / 8", Text("counterText"));
        Click("backButton");
        Assert.Equal("1 / 8", Text("counterText"));
        Assert.Equal("el", Reported("sound").Last());
        for (int i = 0; i < 4; i++) Click("nextButton");
        Assert.Equal("5 / 8", Text("counterText"));
        // From 1 / 8, four nexts reach 5 / 8 and start a new page: every slot under targetPos[1]
        // is inactive, and targetPos[0] holds the fifth word.
        Assert.DoesNotContain(Get("targetPos[1]").transform.Cast<Transform>(), t => t.gameObject.activeSelf);
        Assert.True(Slot(0).activeSelf);
        Click("backButton");
        for (int i = 0; i < 2; i++)
        {
            // Pressing the left syllable replays "el" each time; the 3 s waits let each replay
            // finish.
            Click("targetPos[0]/IkiHeceliSlot(Clone)/leftObject");
            Assert.Equal("el", Reported("sound").Last());
            Wait(3);
        }
        Load(9);
        Wait(8.2f);
        Click("nextButton");
        Wait(0.5f);
        Assert.Equal("2 / 8", Text("counterText"));
        // Four nexts take the counter from 2 / 8 to 6 / 8, and the 10.7 s wait plus one next leave
        // it at 7 / 8.
        for (int i = 0; i < 4; i++) Click("nextButton");
        Wait(10.7f);
        Click("nextButton");
        Wait(0.5f);
        Assert.Equal("7 / 8", Text("counterText"));
    }

    [Fact]
    public void PauseStopsTimeAndAPressedSyllableReplaysWhileThePlayingSlotGivesWay()
    {
        Load(9);
        Click("playPauseButton");
        // Pause sets timeScale to 0, so 10 s of Wait leave the counter at 1 / 8.
        Assert.Equal(0f, Time.timeScale);
        Wait(10);
        Assert.Equal("1 / 8", Text("counterText"));
        Click("playPauseButton");
        Wait(8.6f);
        Assert.Equal("2 / 8", Text("counterText"));
        // With the left clip cleared, pressing the left syllable must not report an error.
        Slot(0).GetComponent<HeceveSozcuklerSlot>().leftClip = null;
        Click("targetPos[0]/IkiHeceliSlot(Clone)/leftObject");
        Wait(0.1f);
        NoErrors();
        // Pressing a syllable of the first word while the second word plays sounds "ma" and moves
        // the counter back to 1 / 8; after 2.6 s it returns to 2 / 8 and sounds "e".
        Assert.True(Engine.Click("targetPos[0]/IkiHeceliSlot(Clone)/rightObject"));
        Assert.Equal("ma", Reported("sound").Last());
        Assert.Equal("1 / 8", Text("counterText"));
        Wait(2.6f);
        Assert.Equal("2 / 8", Text("counterText"));
        Assert.Equal("e", Reported("sound").Last());
        Click("menuButton");
        Assert.Equal(2, Scene);
    }

    [Fact]
    public void ColoredSyllablesAndProperNames()
    {
        Load(9);
        // The flag is set before the first frame, so the slots are built with colored syllables.
        GameManager.instance.renkliHeceler = true;
        Wait(0.1f);
        // Five nexts reach 6 / 8, so the page shows words five and six: Emre in targetPos[0] and
        // elbise in targetPos[1].
        for (int i = 0; i < 5; i++) Click("nextButton");
        var emre = Slot(0).GetComponent<HeceveSozcuklerSlot>();
        Assert.Equal(Color.red, emre.leftTextArea.textArea_txt.color);
        // The word text alternates red and black per syllable through rich-text tags, and the
        // capital E of the name is kept.
        Assert.Equal("<color=red>Em</color><color=black>re</color>", emre.wordTextArea.textArea_txt.text);
        var elbise = Slot(1).GetComponent<UcHeceliSlot>();
        Assert.Equal(Color.red, elbise.rightTextArea.textArea_txt.color);
        Assert.Equal("<color=red>el</color><color=black>bi</color><color=red>se</color>", elbise.wordTextArea.textArea_txt.text);
        GameManager.instance.renkliHeceler = false;
        Click("backButton");
        // With the flag off, back rebuilds Emre as plain text.
        Assert.Equal("Emre", Slot(0).GetComponent<HeceveSozcuklerSlot>().wordTextArea.textArea_txt.text);
    }

    [Fact]
    public void TheWheelSpinsToAWordAndLosesItWordByWord()
    {
        Load(10);
        Assert.Equal("girisTalimat", Reported("sound").Single());
        // Spinning is locked during the intro sound and opens after 1.1 s.
        Assert.False(CanPress("uiSpinButton"));
        Wait(1.1f);
        var wheel = Get("wheelPiecesParent").transform;
        var words = wheel.Cast<Transform>().Select(t => t.name).ToList();
        Assert.Equal(8, words.Count);
        // The eight pieces sit at eight different positions.
        Assert.Equal(8, wheel.Cast<Transform>().Select(t => t.localPosition).Distinct().Count());
        for (int left = 8; left > 0; left--)
        {
            Click("uiSpinButton");
            Assert.False(CanPress("uiSpinButton"));
            Assert.False(CanPress("deleteButton"));
            Wait(4.1f);
            Assert.True(CanPress("deleteButton"));
            // The three syllable texts joined must form one of the wheel's words, e.g. e, riş and
            // te for erişte.
            var heceler = Enumerable.Range(0, 3).Select(i => Text("wordTexts[" + i + "]")).ToArray();
            var word = string.Concat(heceler);
            if (word == "erişte") Assert.Equal(new[] { "e", "riş", "te" }, heceler);
            Assert.True(words.Remove(word));
            Click("deleteButton");
            // Delete removes the spun word, leaves the other pieces in the same order, drops one
            // line and clears the syllable texts.
            Assert.Equal(words, wheel.Cast<Transform>().Select(t => t.name));
            Assert.Equal(left - 1, Get("linesParent").transform.childCount);
            Assert.Equal("", Text("wordTexts[0]"));
        }
        // With all eight words gone, the spin button stays locked.
        Assert.False(CanPress("uiSpinButton"));
        Click("menuButton");
        Assert.Equal(2, Scene);
        NoErrors();
    }
}

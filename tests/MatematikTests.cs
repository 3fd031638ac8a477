/*
 * Covers the math home (scene 15), the addition quiz (16), the race menu (17), the race (18) and
 * the two small scenes "Test" and "SentenceManager". The helpers parse the question text with
 * regexes and compute the right result. This lets the tests pick answer buttons by value, because
 * the buttons do not hold the answers in a fixed position. Timings in the waits follow the delays
 * the scenes show.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatematikTests : Game
{
    [Fact]
    public void MathHomeOpensTheQuizTheRaceAndTheHub()
    {
        foreach (var (button, scene) in new[] { ("toplamaButton", 16), ("yarisButton", 17), ("anasayfaButton", 0) })
        {
            Load(15);
            Click(button);
            Assert.Equal(scene, Scene);
        }
    }

    /// <summary>
    /// Parses questions shaped like "3 + 4 = ?", which gives "7". Any other shape leaves the groups
    /// empty, and int.Parse then throws.
    /// </summary>
    static string QuizAnswer()
    {
        var m = Regex.Match(Text("questionText"), @"(\d+) \+ (\d+) = \?");
        return (int.Parse(m.Groups[1].Value) + int.Parse(m.Groups[2].Value)).ToString();
    }

    /// <summary>
    /// Returns the first of cevap0 to cevap3 whose text matches. First throws if none of them
    /// matches.
    /// </summary>
    static string Button(string text) => Enumerable.Range(0, 4).Select(i => "cevap" + i).First(b => Text(b) == text);

    [Fact]
    public void TheAdditionQuizJudgesEachAnswerAndAsksAgain()
    {
        Load(16);
        Assert.Equal("baslangicSesi", Reported("sound").Single());
        // The answer buttons stay locked until about one second after the start sound.
        Assert.False(CanPress("cevap0"));
        Wait(1.1f);
        var answer = QuizAnswer();
        // Exactly one of the four buttons shows the right sum.
        Assert.Single(Enumerable.Range(0, 4), i => Text("cevap" + i) == answer);
        Click(Button(answer));
        // A right answer replaces "?" with the sum, shows dogruEffect and locks the buttons. After
        // about 2.8 s a new question appears.
        Assert.EndsWith(" = " + answer, Text("questionText"));
        Assert.True(Get("dogruEffect").activeSelf);
        Assert.Equal("aferinSes", Reported("sound").Last());
        Assert.False(CanPress("cevap0"));
        Wait(2.8f);
        Assert.False(Get("dogruEffect").activeSelf);
        Assert.EndsWith("= ?", Text("questionText"));
        // Any button whose text differs from the current sum counts as a wrong answer.
        Click(Enumerable.Range(0, 4).Select(i => "cevap" + i).First(b => Text(b) != QuizAnswer()));
        Assert.True(Get("yanlisEffect").activeSelf);
        Assert.Equal("tekrarDeneSes", Reported("sound").Last());
        Wait(2.8f);
        Assert.False(Get("yanlisEffect").activeSelf);
        Assert.True(CanPress("cevap0"));
        // Setting Ses to 1 silences the quiz, so reloading it adds no sound reports.
        PlayerPrefs.SetInt("Ses", 1);
        int sounds = Reported("sound").Length;
        Load(16);
        Assert.Equal(sounds, Reported("sound").Length);
        Click("backButton");
        Assert.Equal(15, Scene);
    }

    /// <summary>
    /// Waits 5.2 s for the loading screen, then presses baslaButton and allows 2 s for the panels
    /// to move.
    /// </summary>
    static void OpenRaceMenu()
    {
        Load(17);
        Wait(5.2f);
        Click("baslaButton");
        Wait(2);
    }

    [Fact]
    public void TheRaceMenuLoadsTogglesAndChecksTheChoices()
    {
        // Sets Ses to 1 through the hub. The final Load(0) still shows sesKapali, so two clicks on
        // each toggle in the race menu leave that setting as it was.
        Load(0);
        Click("sesButton");
        Load(17);
        Assert.NotEqual(Color.white, Get<Image>("loading").color);
        Assert.False(Get("menu").activeSelf);
        Assert.Equal(17.78f, Get("arkaplan").transform.localScale.x, 1);
        Wait(5.2f);
        Assert.True(Get("menu").activeSelf);
        Click("muzikButton");
        Assert.Equal("muzik_tiksiz_kutu", Get<Image>("muzikButton").sprite.name);
        Click("muzikButton");
        Assert.Equal("muzik", Reported("sound").Last());
        Click("sesButton");
        Assert.False(Get<AudioSource>("sesKaynagi").enabled);
        Assert.Equal("ses_tiksiz_kutu", Get<Image>("sesButton2").sprite.name);
        Click("sesButton");
        Click("baslaButton");
        Wait(2);
        // baslaButton moves menu_pnl 1920 to the left and brings zorluk_pnl to 0.
        Assert.Equal(-1920, Get<RectTransform>("menu_pnl").anchoredPosition.x);
        Assert.Equal(0, Get<RectTransform>("zorluk_pnl").anchoredPosition.x);
        Click("oynaButton");
        Wait(0.3f);
        Assert.Equal(1, Get("popUpislem").transform.localScale.x);
        // The operations behave as separate toggles. carpma stays ticked after toplama, and bolme
        // unticks on its second click.
        Click("carpma");
        Click("bolme");
        Click("bolme");
        Click("toplama");
        Assert.Equal("tikli_kutu", Get<Image>("carpma").sprite.name);
        Assert.Equal("tiksiz_kutu", Get<Image>("bolme").sprite.name);
        Wait(0.3f);
        Assert.Equal(0, Get("popUpislem").transform.localScale.x);
        Click("oynaButton");
        Wait(0.3f);
        Assert.Equal(1, Get("popUpzorluk").transform.localScale.x);
        // Only one difficulty stays ticked: choosing zor unticks normal. The choice is stored
        // under zorluk.
        Click("normal");
        Click("zor");
        Assert.Equal(new[] { "tiksiz_kutu", "tikli_kutu", "tiksiz_kutu" }, new[] { "normal", "zor", "imkansiz" }.Select(b => Get<Image>(b).sprite.name));
        Click("cikarma");
        Assert.Equal("zor", PlayerPrefs.GetString("zorluk"));
        Click("oynaButton");
        Wait(0.6f);
        Assert.Equal(18, Scene);
        // The GameObject converts to bool, so this checks that muzikKaynagi still exists after the
        // switch to scene 18.
        Assert.True(Get("muzikKaynagi"));
        Load(0);
        Assert.Equal("sesKapali", Get<Image>("sesButton").sprite.name);
    }

    /// <summary>
    /// Race questions have no spaces. For example "12x3=?" gives 36, and "12:4=?" gives 3 by
    /// integer division.
    /// </summary>
    static int Solve(string question)
    {
        var m = Regex.Match(question, @"(\d+)([-+x:])(\d+)=\?");
        int a = int.Parse(m.Groups[1].Value), b = int.Parse(m.Groups[3].Value);
        return m.Groups[2].Value switch { "+" => a + b, "-" => a - b, "x" => a * b, _ => a / b };
    }

    /// <summary>
    /// Applies the choices, starts the race, and waits 0.6 s for the scene switch plus 0.5 s more.
    /// </summary>
    static void StartRace(params string[] choices)
    {
        OpenRaceMenu();
        foreach (var choice in choices) Click(choice);
        Click("oynaButton");
        Wait(0.6f);
        Wait(0.5f);
    }

    /// <summary>
    /// The children of the player object ("erkek" or "kiz") under yonetici are buttons named after
    /// the numbers they show. right=true picks the one named after the solved question; false picks
    /// the first other one.
    /// </summary>
    static Button Answer(string child, bool right)
    {
        var question = Text(child + "Soru_txt");
        return Get<yonetici>("yonetici").transform.Find(child).Cast<Transform>()
            .Select(t => t.GetComponent<Button>()).First(b => (b.name == Solve(question).ToString()) == right);
    }

    [Fact]
    public void TheRaceIsWonAfterNineRightAnswers()
    {
        StartRace("toplama", "kolay");
        var button = Answer("erkek", true);
        // Inserting "erkek/" builds the child path. A right answer turns yellow at once, the other
        // buttons lose the "erkek" tag, and the button turns green after 0.5 s.
        Click(button.name.Insert(0, "erkek/"));
        Assert.Equal(Color.yellow, button.image.color);
        Assert.DoesNotContain(Answer("erkek", false).transform.parent.Cast<Transform>(), t => t.tag == "erkek");
        Wait(0.5f);
        Assert.Equal(Color.green, button.image.color);
        Assert.Contains("animator erkekCocuk zipla", Engine.reports);
        Assert.True(Get<Rigidbody2D>("erkekCocuk").velocity.x > 0);
        // One answer above plus eight here makes nine right answers, 2 s apart, and then
        // erkekBitis_pnl appears.
        for (int i = 1; i < 9; i++)
        {
            Wait(2);
            Click("erkek/" + Answer("erkek", true).name);
        }
        Wait(2);
        Assert.True(Get("erkekBitis_pnl").activeSelf);
        Assert.False(Get("kizBitis_pnl").activeSelf);
        Assert.Equal("kazanmaSesi", Reported("sound").Last());
        Click("tekrarButton");
        Wait(1.1f);
        Assert.Equal(18, Scene);
        Click("menuButton");
        Wait(0.6f);
        Assert.Equal(17, Scene);
        Wait(5.2f);
        // Going back from the race reopens the menu with the difficulty panel already in place.
        Assert.Equal(0, Get<RectTransform>("zorluk_pnl").anchoredPosition.x);
        Click("toplama");
        Click("kolay");
        Click("oynaButton");
        Wait(0.6f);
        Assert.Equal(18, Scene);
        NoErrors();
    }

    [Fact]
    public void AWrongRaceAnswerTurnsRedAndTheHomeButtonEndsTheKeptSources()
    {
        StartRace("cikarma", "kolay");
        var wrong = Answer("kiz", false);
        var question = Text("kizSoru_txt");
        Click("kiz/" + wrong.name);
        Wait(0.5f);
        // A wrong answer turns red, keeps the same question, and turns white again 0.5 s later.
        Assert.Equal(Color.red, wrong.image.color);
        Assert.Equal("yanlisCevap_sesi", Reported("sound").Last());
        Assert.Equal(question, Text("kizSoru_txt"));
        Wait(0.5f);
        Assert.Equal(Color.white, wrong.image.color);
        Click("anasayfaButton");
        Assert.Equal(0, Scene);
        // Both sources are destroyed once the hub loads.
        Assert.False(Get("muzikKaynagi"));
        Assert.False(Get("sesKaynagi"));
    }

    [Theory]
    [InlineData("carpma", "x")]
    [InlineData("bolme", ":")]
    public void MultiplicationAndDivisionGetQuestionsWithinTheRange(string operation, string symbol)
    {
        StartRace(operation, "kolay");
        for (int i = 0; i < 9; i++)
        {
            var question = Text("kizSoru_txt");
            Assert.Contains(symbol, question);
            var m = Regex.Match(question, @"(\d+)[x:](\d+)");
            // Products fall between 1 and 20. For division it is the dividend that falls in that
            // range, and it divides evenly.
            Assert.InRange(symbol == "x" ? Solve(question) : int.Parse(m.Groups[1].Value), 1, 20);
            if (symbol == ":") Assert.Equal(0, int.Parse(m.Groups[1].Value) % int.Parse(m.Groups[2].Value));
            Click("kiz/" + Answer("kiz", true).name);
            Wait(2);
        }
        // Nine right answers plus 1.5 s more bring up kizBitis_pnl.
        Wait(1.5f);
        Assert.True(Get("kizBitis_pnl").activeSelf);
    }

    [Fact]
    public void TheSmallScenesColourALetterEachAndShowASyllableEveryHalfSecond()
    {
        Load("Test");
        // Seven letters, each wrapped in a colour tag with six hex digits.
        Assert.Matches("^(<color=#[0-9A-F]{6}>[merhaba]</color>){7}$", Text("textMeshPro"));
        Load("SentenceManager");
        Assert.Equal("Bu", Text("sentenceText"));
        Wait(1);
        Assert.Equal("Bu bir ör", Text("sentenceText"));
        Wait(3);
        // The sentence grows piece by piece and ends with a trailing space.
        Assert.Equal("Bu bir örnek cümledir ", Text("sentenceText"));
    }
}

/*
 * Covers the hub (scene 0), the letter choice (scene 1) and the letter menu (scene 2). The tests
 * check which buttons lead to which scenes, what gets written to PlayerPrefs, how the flags in
 * letterDataSo lock buttons and change target scenes, and whether the coloured-syllable and sound
 * settings persist. LastScene checks scene requests by reading Engine.reports instead of Scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LetterMenuTests : Game
{
    /// <summary>
    /// Takes the last report that starts with "scene " or "error scene ". The number is word 1 of
    /// "scene 15" or word 2 of "error scene 15", so both give 15. Last throws if no such report
    /// exists yet.
    /// </summary>
    static int LastScene()
    {
        var line = Engine.reports.Last(r => r.StartsWith("scene ") || r.StartsWith("error scene "));
        return int.Parse(line.Split(' ')[line.StartsWith("error") ? 2 : 1]);
    }

    [Fact]
    public void HubShowsItsMenuAndOpensTheLettersTheMathHomeAndTheLinks()
    {
        Load(0);
        Assert.True(Get("mainMenu").activeSelf);
        // The two link buttons report their URLs in click order. The math button is then checked
        // through LastScene, which also accepts an "error scene" report.
        Click("akilliTahtaButton");
        Click("fenneVexButton");
        Assert.Equal(new[] { "https://example.com/akilli-tahta", "https://example.com/fennevex" }, Reported("url"));
        Click("matematikButton");
        Assert.Equal(15, LastScene());
        Load(0);
        Click("harflerButton");
        Assert.Equal(1, Scene);
        NoErrors();
    }

    [Fact]
    public void ChoosingALetterStoresItAndOpensItsMenu()
    {
        Load(1);
        // Choosing "l" stores index 1 under Harf, and the menu then shows "l L".
        Click("l");
        Assert.Equal(1, PlayerPrefs.GetInt("Harf"));
        Assert.Equal(2, Scene);
        Assert.Equal("l L", Text("_harfText"));
        Load(1);
        Click("backButton");
        Assert.Equal(0, Scene);
    }

    [Fact]
    public void MenuButtonsOpenTheirActivities()
    {
        // Each pair maps a menu button to the scene number it requests. The scene is reloaded
        // before every click, so one click cannot affect the next.
        PlayerPrefs.SetInt("Harf", 1);
        var expected = new[] { ("sesiHissettirme", 3), ("sesiTanima", 4), ("etkinlikZamani", 5), ("okumaVeYazma", 8), ("heceVeSozcukler", 9),
            ("heceCarki", 10), ("sozcukBulma", 11), ("cumleler", 13), ("backButton", 1) };
        foreach (var (button, scene) in expected)
        {
            Load(2);
            Click(button);
            Assert.Equal(scene, LastScene());
        }
        // The clicks in the loop leave SesiHis at 0 and create the OkumaYazma key.
        Assert.Equal(0, PlayerPrefs.GetInt("SesiHis"));
        Assert.True(PlayerPrefs.HasKey("OkumaYazma"));
        Load(2);
        int reports = Engine.reports.Count;
        // metinler adds no report at all, so the click opens no scene and logs nothing.
        Click("metinler");
        Assert.Equal(reports, Engine.reports.Count);
    }

    [Fact]
    public void FlagsLockButtonsAndPickTheFirstEnabledLevel()
    {
        Load(2);
        // letterDataSo[0] outlives Load, so the finally block sets the four flags back to true for
        // the tests that run later.
        var data = GameManager.instance.letterDataSo[0];
        try
        {
            data.isHeceCarki = false;
            data.isEtkinlik1 = false;
            data.isSozcukBulmaEt1 = false;
            data.isCumleTamamlama = false;
            Load(2);
            Assert.False(CanPress("heceCarki"));
            Assert.True(CanPress("heceVeSozcukler"));
            // With isEtkinlik1 cleared, etkinlikZamani requests 6 instead of 5. Likewise
            // sozcukBulma requests 12 instead of 11, and cumleler 14 instead of 13.
            Click("etkinlikZamani");
            Assert.Equal(6, LastScene());
            Load(2);
            Click("sozcukBulma");
            Assert.Equal(12, LastScene());
            Load(2);
            Click("cumleler");
            Assert.Equal(14, LastScene());
        }
        finally
        {
            data.isHeceCarki = data.isEtkinlik1 = data.isSozcukBulmaEt1 = data.isCumleTamamlama = true;
        }
    }

    [Fact]
    public void ColoredSyllablesTurnOnAndOffAndSurviveSceneLoads()
    {
        Load(2);
        // The half-second wait lets the toggle finish. Sprite [3] marks "on" and [0] marks "off",
        // and the "on" state survives the trip back to scene 1 and into the menu again.
        Click("renkliHecelerButton");
        Wait(0.5f);
        Assert.True(GameManager.instance.renkliHeceler);
        Assert.Equal("renkliHecelerButtonResimler[3]", Get<Image>("renkliHecelerButton").sprite.name);
        Click("backButton");
        Click("l");
        Assert.True(GameManager.instance.renkliHeceler);
        Assert.Equal("renkliHecelerButtonResimler[3]", Get<Image>("renkliHecelerButton").sprite.name);
        Click("renkliHecelerButton");
        Wait(0.5f);
        Assert.False(GameManager.instance.renkliHeceler);
        Assert.Equal("renkliHecelerButtonResimler[0]", Get<Image>("renkliHecelerButton").sprite.name);
    }

    [Fact]
    public void SoundButtonStoresTheSettingAndShowsItsSprite()
    {
        // Ses is 0 at the start, which shows sesAcik. The value 1 shows sesKapali after any Load.
        Load(0);
        Assert.Equal("sesAcik", Get<Image>("sesButton").sprite.name);
        Click("sesButton");
        Assert.Equal(1, PlayerPrefs.GetInt("Ses"));
        Load(2);
        Assert.Equal("sesKapali", Get<Image>("sesButton").sprite.name);
        Click("sesButton");
        Assert.Equal(0, PlayerPrefs.GetInt("Ses"));
        Assert.Equal("sesAcik", Get<Image>("sesButton").sprite.name);
    }
}

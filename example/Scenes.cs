/*
 * Registers every scene builder with Engine and holds the builders for Anasayfa, Harfler, HarfMenu
 * and MatematikAnasayfa. Each builder is wrapped by Scene, so it starts with an empty scripts
 * list. It then creates scripts, lets Fill generate their referenced objects, and wires buttons to
 * methods by name. The numeric indices registered here are the integers that buttons later pass to
 * GetScene and LoadScene.
 */
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
    public static void Register()
    {
        Engine.streamingAssetsPath = Path.Combine(Root, "src", "Assets", "StreamingAssets");
        // Buttons pass these indices as arguments; for example, backButton in HarfMenu passes 1
        // and reaches Harfler.
        Engine.RegisterScene(0, "Anasayfa", Scene(Anasayfa));
        Engine.RegisterScene(1, "Harfler", Scene(Harfler));
        Engine.RegisterScene(2, "HarfMenu", Scene(HarfMenu));
        Engine.RegisterScene(3, "SesiHissettirme", Scene(SesiHissettirme));
        Engine.RegisterScene(4, "SesiTanima", Scene(SesiTanima));
        Engine.RegisterScene(5, "EtkinlikZamani1", Scene(EtkinlikZamani1));
        Engine.RegisterScene(6, "EtkinlikZamani2", Scene(EtkinlikZamani2));
        Engine.RegisterScene(7, "EtkinlikZamani3", Scene(EtkinlikZamani3));
        Engine.RegisterScene(8, "OkumaVeYazma", Scene(OkumaVeYazma));
        Engine.RegisterScene(9, "HeceVeSozcukler", Scene(HeceVeSozcukler));
        Engine.RegisterScene(10, "HeceCarki", Scene(HeceCarki));
        Engine.RegisterScene(11, "SozcukBulma", Scene(SozcukBulma));
        Engine.RegisterScene(12, "HeceBirlestirme", Scene(HeceBirlestirme));
        Engine.RegisterScene(13, "CumleTamamlama", Scene(CumleTamamlama));
        Engine.RegisterScene(14, "CumleOlusturma", Scene(CumleOlusturma));
        Engine.RegisterScene(15, "MatematikAnasayfa", Scene(MatematikAnasayfa));
        Engine.RegisterScene(16, "ToplamaIslemi", Scene(ToplamaIslemi));
        Engine.RegisterScene(17, "YarisMenu", Scene(YarisMenu));
        Engine.RegisterScene(18, "YarisOyun", Scene(YarisOyun));
        // These scenes are registered by name only; no builder here refers to them by number.
        Engine.RegisterScene("KlavyeYazma", Scene(KlavyeYazma));
        Engine.RegisterScene("AutoTextField", Scene(AutoTextField));
        Engine.RegisterScene("MeasureText", Scene(MeasureText));
        Engine.RegisterScene("Test", Scene(Test));
        Engine.RegisterScene("SentenceManager", Scene(SentenceManager));
    }

    /// <summary>
    /// Fill with no counts runs over every script recorded so far, so this must come after the
    /// scene's own Script calls; collections filled earlier keep their counts. Bind then expects
    /// Fill to have produced an object named sesButton.
    /// </summary>
    static void SoundSetting()
    {
        var sound = Script<SoundController>();
        Fill();
        Bind("sesButton", sound, "SesKontrol");
    }

    static void Anasayfa()
    {
        GameManager();
        var main = Script<MainSceneController>();
        main.akilliTahtaLink = "https://example.com/akilli-tahta";
        main.fenneVexLink = "https://example.com/fennevex";
        // Created inactive, so the menu buttons under it start hidden.
        var menu = Obj("mainMenu", main.transform, false).transform;
        main.mainMenu = (RectTransform)menu;
        // Passes the integer index of Harfler, while the next button passes a scene name to
        // GetGame.
        Button("harflerButton", menu, main, "GetScene", 1);
        Button("matematikButton", menu, main, "GetGame", "MatematikAnasayfa");
        Button("akilliTahtaButton", menu, main, "GotToLink");
        Button("fenneVexButton", menu, main, "GotToPixLink");
        SoundSetting();
    }

    static void Harfler()
    {
        var gm = GameManager();
        var harfler = Script<HarflerSceneManager>();
        // Makes one button per loaded letter, named after its harf_kucuk value and passing its
        // index into letterDataSo.
        for (int i = 0; i < gm.letterDataSo.Length; i++)
            Button(gm.letterDataSo[i].harf_kucuk, harfler.transform, harfler, "ChooseLetter", i);
        Button("backButton", harfler.transform, harfler, "BackButton");
    }

    static void HarfMenu()
    {
        GameManager();
        var menu = Script<MenuSceneGetDatas>();
        var letters = Script<LettersManager>();
        // Fill names the menu buttons menuButtons[0] to menuButtons[8]; the loop renames them so
        // the Bind calls below can find them, with names[i] matching menuButtons[i].
        Fill(("menuButtons", 9), ("menuNormal", 9), ("menuSelected", 9), ("renkliHecelerButtonResimler", 4));
        string[] names = { "sesiHissettirme", "sesiTanima", "etkinlikZamani", "okumaVeYazma", "heceVeSozcukler", "heceCarki", "sozcukBulma", "cumleler", "metinler" };
        for (int i = 0; i < 9; i++) letters.menuButtons[i].name = names[i];
        // sesiHissettirme and okumaVeYazma each get two Bind calls: one to a handler and one to
        // GetScene with the target scene's index.
        Bind("sesiHissettirme", menu, "SesiHissettirme");
        Bind("sesiHissettirme", menu, "GetScene", 3);
        Bind("sesiTanima", menu, "GetScene", 4);
        Bind("etkinlikZamani", menu, "EtkinlikZamaniButton");
        Bind("okumaVeYazma", menu, "OkumaVeYazma");
        Bind("okumaVeYazma", menu, "GetScene", 8);
        Bind("heceVeSozcukler", menu, "GetScene", 9);
        Bind("heceCarki", menu, "GetScene", 10);
        Bind("sozcukBulma", menu, "SozcukBulmaButton");
        Bind("cumleler", menu, "CumlelerButton");
        Bind("renkliHecelerButton", menu, "RenkliHecelerPressed");
        Button("backButton", menu.transform, menu, "GetScene", 1);
        SoundSetting();
    }

    static void MatematikAnasayfa()
    {
        GameManager();
        var math = Script<MatematikAnasayfa>();
        var loader = Script<SceneLoadManager>();
        Button("toplamaButton", math.transform, math, "GetScene", 16);
        Button("yarisButton", math.transform, math, "GetGame", "YarisMenu");
        // LoadScene 0 goes to Anasayfa; the 16 above is ToplamaIslemi.
        Button("anasayfaButton", math.transform, loader, "LoadScene", 0);
    }
}

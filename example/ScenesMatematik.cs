/*
 * Builds the ToplamaIslemi, YarisMenu and YarisOyun scenes, plus the one-line Test and
 * SentenceManager scenes. Fields that need a particular shape are assigned or created by hand
 * before Fill, which keeps them and fills only what is still empty. Calls that hide, scale or
 * reparent Fill's objects come after it.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
    static void ToplamaIslemi()
    {
        GameManager();
        var quiz = Script<ToplamaIslemi>();
        // Assigned before Fill, so Fill treats these arrays as filled and leaves them alone.
        quiz.buttons = new Button[4];
        quiz.answerTexts = new TextMeshProUGUI[4];
        for (int i = 0; i < 4; i++)
        {
            quiz.buttons[i] = Add<Button>("cevap" + i, quiz.transform);
            quiz.answerTexts[i] = quiz.buttons[i].gameObject.AddComponent<TextMeshProUGUI>();
            // Each answer button passes its own text component to CheckAnswer.
            quiz.buttons[i].onClick.AddPersistent(quiz, "CheckAnswer", quiz.answerTexts[i]);
        }
        Fill();
        quiz.dogruEffect.SetActive(false);
        quiz.yanlisEffect.SetActive(false);
        // 15 is MatematikAnasayfa.
        Button("backButton", quiz.transform, quiz, "GetScene", 15);
    }

    /// <summary>
    /// Creates a named, recorded script with an AudioSource whose clip is named by clip; YarisMenu
    /// passes null for sesKaynagi.
    /// </summary>
    static void Kaynak<T>(string name, string clip) where T : MonoBehaviour
    {
        var kaynak = Script<T>(name);
        kaynak.gameObject.AddComponent<AudioSource>().clip = new AudioClip(clip);
    }

    static void YarisMenu()
    {
        GameManager();
        Kaynak<Muzik>("muzikKaynagi", "muzik");
        Kaynak<ses>("sesKaynagi", null);
        Obj("Main Camera").AddComponent<Camera>();
        var arka = Obj("arkaplan");
        arka.AddComponent<SpriteRenderer>();
        // Added to scripts by hand because it was made with Obj and AddComponent rather than
        // Script, so Fill and Make can see it.
        scripts.Add(arka.AddComponent<arkaplan>());
        var menu = Script<menu>("menu");
        var menuPanel = Add<RectTransform>("menu_pnl", menu.transform);
        var zorlukPanel = Add<RectTransform>("zorluk_pnl", menu.transform);
        Set(menu, "menu_pnl", menuPanel);
        Set(menu, "zorluk_pnl", zorlukPanel);
        var kutular = new Image[8];
        string[] secimler = { "carpma", "bolme", "toplama", "cikarma", "kolay", "normal", "zor", "imkansiz" };
        string[] metotlar = { "carpma_btn", "bolme_btn", "topla_btn", "cikar_btn" };
        // The first four entries call their own methods with no argument; the last four share
        // zorluk_butonlari and pass their index, so kolay passes 4 and imkansiz passes 7.
        for (int i = 0; i < 8; i++)
            kutular[i] = Button(secimler[i], zorlukPanel, menu, i < 4 ? metotlar[i] : "zorluk_butonlari", i < 4 ? null : (object)i).image;
        Set(menu, "tik_kutulari", kutular);
        Set(menu, "ses_bton", Button("sesButton", menuPanel, menu, "ses_btn").image);
        Set(menu, "ses_bton2", Button("sesButton2", zorlukPanel, menu, "ses_btn").image);
        menu.muzik_bton = Button("muzikButton", menuPanel, menu, "muzik_btn").image;
        menu.muzik_bton2 = Button("muzikButton2", zorlukPanel, menu, "muzik_btn").image;
        Button("baslaButton", menuPanel, menu, "OyunaBasla_btn");
        Button("oynaButton", zorlukPanel, menu, "Oyna_btn");
        var loading = Script<loading>("loading");
        loading.gameObject.AddComponent<Image>();
        Set(loading, "oyun", menu.gameObject);
        // Runs after every script and panel above exists, so their references resolve and the
        // hand-set fields are kept.
        Fill(("arkaplan_grafikleri", 3));
        Get<Image>("bar").fillAmount = 0;
        zorlukPanel.gameObject.SetActive(false);
        // The pop-ups start scaled to zero, and the menu object starts inactive.
        menu.popUpislem.transform.localScale = Vector3.zero;
        menu.popUpzorluk.transform.localScale = Vector3.zero;
        menu.gameObject.SetActive(false);
    }

    /// <summary>
    /// Adds a Rigidbody2D, an Animator and nine root-level transforms at x = yon*100*(i+1): yon 1
    /// gives 100 to 900, and yon -1 gives -100 to -900.
    /// </summary>
    static void Cocuk(GameObject cocuk, float yon)
    {
        cocuk.AddComponent<Rigidbody2D>();
        cocuk.AddComponent<Animator>();
        var yollar = new Transform[9];
        for (int i = 0; i < 9; i++)
        {
            yollar[i] = Obj(cocuk.name + "Yol" + i).transform;
            yollar[i].position = new Vector3(yon * 100 * (i + 1), 0);
        }
        Set(cocuk.AddComponent<cocuk>(), "yollar", yollar);
    }

    /// <summary>
    /// Makes four buttons tagged with etiket, each with a text child and a secenekbuton component.
    /// </summary>
    static Button[] Secenekler(string etiket, Transform parent)
    {
        var butonlar = new Button[4];
        for (int i = 0; i < 4; i++)
        {
            butonlar[i] = Add<Button>(etiket + "Buton" + i, parent);
            butonlar[i].tag = etiket;
            Add<TextMeshProUGUI>("text", butonlar[i].transform);
            butonlar[i].gameObject.AddComponent<secenekbuton>();
        }
        return butonlar;
    }

    static void YarisOyun()
    {
        GameManager();
        var yonetici = Script<yonetici>();
        var ui = Script<uiKontrol>("uiKontrol");
        var loader = Script<SceneLoadManager>();
        Set(yonetici, "erkekButonlari", Secenekler("erkek", Obj("erkek", yonetici.transform).transform));
        Set(yonetici, "kizButonlari", Secenekler("kiz", Obj("kiz", yonetici.transform).transform));
        ui.muzik_bton = Button("muzikButton", ui.transform, ui, "muzik_btn").image;
        ui.ses_bton = Button("sesButton", ui.transform, ui, "ses_btn").image;
        ui.tekrar_bton = Button("tekrarButton", ui.transform, ui, "tekrarOyna_btn").image;
        Button("menuButton", ui.transform, ui, "menu_btn");
        Button("anasayfaButton", loader.transform, loader, "AnasayfaButtonFromGame");
        // anasayfaButton was just created with AnasayfaButtonFromGame; this also binds LoadScene 0
        // to it.
        Bind("anasayfaButton", loader, "LoadScene", 0);
        Fill();
        // erkekCocuk and kizCocuk are expected from the Fill call above.
        Cocuk(Get("erkekCocuk"), 1);
        Cocuk(Get("kizCocuk"), -1);
        foreach (var panel in new[] { ui.erkekBitis_pnl, ui.kizBitis_pnl })
        {
            panel.transform.localScale = Vector3.zero;
            panel.SetActive(false);
        }
    }

    static void Test() => Script<Test>().textMeshPro = Add<TextMeshProUGUI>("textMeshPro");

    static void SentenceManager() => Script<SentenceManager>().sentenceText = Add<TextMeshProUGUI>("sentenceText");
}

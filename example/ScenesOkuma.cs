/*
 * Builds the video-panel scenes SesiHissettirme and SesiTanima, the OkumaVeYazma scene with one
 * button per alfabe entry, and three scenes that need only a list of text lines from Lines.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using static Build;

public static partial class Scenes
{
    static void VideoPanel<T>(params string[] buttons) where T : MonoBehaviour
    {
        GameManager();
        var panel = Script<T>();
        // Fill runs before the progress bar exists, so it leaves the bar alone and creates the
        // videoPlayer that the bar then receives.
        Fill();
        var bar = Script<VideoProgressBar>("videoBar", panel.transform);
        bar.gameObject.AddComponent<Image>();
        Set(bar, "videoPlayer", Get<VideoPlayer>("videoPlayer"));
        Bind("pausePlayButton", panel, "PlayPauseButton");
        Button("replayButton", panel.transform, panel, "ReplayButton");
        Button("stopButton", panel.transform, panel, "StopVideo");
        // 2 returns to HarfMenu, and 0 returns to Anasayfa.
        Button("backButton", panel.transform, panel, "BackAndMainButton", 2);
        Button("mainButton", panel.transform, panel, "BackAndMainButton", 0);
    }

    static void SesiHissettirme()
    {
        VideoPanel<SesiHissetirmePanelController>();
        var panel = Get<SesiHissetirmePanelController>("SesiHissetirmePanelController");
        Bind("sarkiButton", panel, "SongButton");
        Bind("tekerlemeBUtton", panel, "RhymeButton");
    }

    static void SesiTanima() => VideoPanel<SesiTanimaPanelController>();

    /// <summary>
    /// 29 entries; OkumaVeYazma makes one button per entry, in this order.
    /// </summary>
    static readonly string[] alfabe = { "a", "b", "c", "ç", "d", "e", "f", "g", "ğ", "h", "ı", "i", "j", "k", "l", "m", "n", "o", "ö", "p", "r", "s", "ş", "t", "u", "ü", "v", "y", "z" };

    /// <summary>
    /// Makes three text lines named satir0 to satir2, each 300 wide; with active false, only the
    /// first is shown.
    /// </summary>
    static List<TextMeshProUGUI> Lines(Transform parent, bool active)
    {
        var lines = new List<TextMeshProUGUI>();
        for (int i = 0; i < 3; i++)
        {
            lines.Add(Line("satir" + i, parent, 300));
            lines[i].gameObject.SetActive(active || i == 0);
        }
        return lines;
    }

    static void OkumaVeYazma()
    {
        GameManager();
        var klavye = Script<SanalKlavye>();
        klavye.textMeshPros = Lines(klavye.transform, true);
        var harfler = new TextMeshProUGUI[alfabe.Length];
        for (int i = 0; i < alfabe.Length; i++)
        {
            // Each button passes its own entry to HarfButton and shows that entry as
            // bottom-aligned text.
            harfler[i] = Button(alfabe[i], klavye.transform, klavye, "HarfButton", alfabe[i]).gameObject.AddComponent<TextMeshProUGUI>();
            harfler[i].text = alfabe[i];
            harfler[i].alignment = TextAlignmentOptions.Bottom;
        }
        Set(klavye, "harfTextler", harfler);
        var buyuk = Button("buyukKucukHarfButton", klavye.transform, klavye, "BuyukHarf").gameObject.AddComponent<TextMeshProUGUI>();
        buyuk.text = "Büyük";
        Set(klavye, "buyukKucukHarfText", buyuk);
        Button("enterButton", klavye.transform, klavye, "EnterButton");
        Button("silButton", klavye.transform, klavye, "Delete");
        Button("temizleButton", klavye.transform, klavye, "DeleteAll");
        Button("backButton", klavye.transform, klavye, "GetScene", 2);
        // Unity UI needs an EventSystem to route clicks to the buttons.
        Obj("EventSystem").AddComponent<UnityEngine.EventSystems.EventSystem>();
    }

    /// <summary>
    /// Lines with a null parent are created at the root.
    /// </summary>
    static void KlavyeYazma() => Script<SanalKlavyeController>().textMeshPros = Lines(null, false);

    static void AutoTextField() => Script<AutoTextField>().textFields = Lines(null, true).ToArray();

    static void MeasureText() => Script<MeasureText>().textMeshPros = Lines(null, false);
}

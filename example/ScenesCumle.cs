/*
 * Builds the CumleTamamlama and CumleOlusturma scenes. Fill first creates the panel's levels,
 * healths, replay buttons and audio source. WordSlot then adds slots under those levels, and
 * EndButtons wires the end buttons.
 */
using UnityEngine;
using static Build;

public static partial class Scenes
{
    static void CumleTamamlama()
    {
        GameManager();
        var panel = Script<CumlelerCumleTamamlama>();
        Fill(("healths", 3), ("replayButtons", 2));
        // Runs after Fill, which creates the level objects and the audio source that these calls
        // read.
        panel.cumleTamamlamaSlotThree = WordSlot<CumleTamamlamaSlotThree>("slot3", panel.level1.transform, 3, panel.audioSource, "kelime");
        panel.cumleTamamalamaSlotFour = WordSlot<CumleTamamalamaSlotFour>("slot4", panel.level2.transform, 4, panel.audioSource, "kelime");
        panel.cumleTamamlamaSlotFive = WordSlot<CumleTamamlamaSlotFive>("slot5", panel.level3.transform, 5, panel.audioSource, "kelime");
        // Only level1 stays visible when the scene starts.
        panel.level2.SetActive(false);
        panel.level3.SetActive(false);
        Button("baslatButton", panel.etkinlikBaslat_1.transform, panel, "EtkinlikBaslatButton");
        EndButtons(panel, "replayButtons", "NextLevelButton");
    }

    static void CumleOlusturma()
    {
        GameManager();
        var panel = Script<CumleTamamlamaCumleOlusturma>();
        Fill(("healths", 3), ("replayButtons", 2));
        panel.coSlot1 = WordSlot<COSlot1>("slot3", panel.level1.transform, 3, panel.audioSource, "kelime");
        panel.coSlot2 = WordSlot<COSlot2>("slot4", panel.level2.transform, 4, panel.audioSource, "kelime");
        // Null skips the nextButton binding; this scene binds backButton instead.
        EndButtons(panel, "replayButtons", null);
        Bind("backButton", panel, "BackLevelButton");
    }
}

/*
 * Holds shared helpers and the SozcukBulma and HeceBirlestirme scenes. Answers and WordSlot create
 * rows of buttons that pass their index to a handler and collect each button's text. EndButtons
 * attaches the replay, next and menu buttons that Fill created to the win and game-over effects.
 * CumleTamamlama and CumleOlusturma use the same helpers.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
    /// <summary>
    /// The group object must already exist; each button is named group[i] and passes i to method,
    /// so fourObject[2] passes 2.
    /// </summary>
    static List<TextMeshProUGUI> Answers(string group, int count, MonoBehaviour panel, string method)
    {
        var texts = new List<TextMeshProUGUI>();
        for (int i = 0; i < count; i++)
        {
            var button = Button(group + "[" + i + "]", Get(group).transform, panel, method, i);
            texts.Add(button.gameObject.AddComponent<TextMeshProUGUI>());
            button.gameObject.AddComponent<SBButtonController>();
        }
        return texts;
    }

    /// <summary>
    /// field must have been filled with at least two items: item 0 goes under winEffect and item 1
    /// under gameOverEffect, and both restart the level. A null next skips the nextButton binding.
    /// </summary>
    static void EndButtons(MonoBehaviour panel, string field, string next = "NextButton")
    {
        Get(field + "[0]").transform.SetParent(Get("winEffect").transform);
        Get(field + "[1]").transform.SetParent(Get("gameOverEffect").transform);
        Bind(field + "[0]", panel, "RestartLevel");
        Bind(field + "[1]", panel, "RestartLevel");
        if (next != null) Bind("nextButton", panel, next);
        Button("menuButton", panel.transform, panel, "GetLevel", 2);
    }

    static void SozcukBulma()
    {
        GameManager();
        var panel = Script<SozcukBulmaPanelController>();
        Fill(("healths", 3), ("replayButtons", 2));
        // Three, four and five answer rows; only the three-row group stays visible at first.
        panel.threeTextsList = Answers("treeObject", 3, panel, "ButtonChoose");
        panel.fourTextsList = Answers("fourObject", 4, panel, "ButtonChoose");
        panel.fiveTextsList = Answers("fiveObject", 5, panel, "ButtonChoose");
        Get("fourObject").SetActive(false);
        Get("fiveObject").SetActive(false);
        // Both win buttons sit under winEffect and get Button components added here: one calls
        // NextButton and the other calls GetLevel 2.
        Get("kazanincaIleriButton").transform.SetParent(Get("winEffect").transform);
        Get("kazanincaMenuButton").transform.SetParent(Get("winEffect").transform);
        Get("kazanincaIleriButton").AddComponent<Button>().onClick.AddPersistent(panel, "NextButton");
        Get("kazanincaMenuButton").AddComponent<Button>().onClick.AddPersistent(panel, "GetLevel", 2);
        Button("baslatButton", Get("etkinlikBaslat_1").transform, panel, "EtkinlikBaslatButton");
        Bind("soundButton", panel, "PlaySound");
        EndButtons(panel, "replayButtons");
    }

    /// <summary>
    /// Builds a slot under parent with count buttons named part0, part1 and so on, each passing its
    /// index to LetterButton. Fill then adds count falseImage items, and the slot's trueImage and
    /// falseImage objects start hidden.
    /// </summary>
    static T WordSlot<T>(string name, Transform parent, int count, AudioSource audio, string part = "hece") where T : MonoBehaviour
    {
        var slot = Add<T>(name, parent);
        Set(slot, "audioSource", audio);
        var buttons = new GameObject[count];
        var texts = new List<TextMeshProUGUI>();
        for (int i = 0; i < count; i++)
        {
            buttons[i] = Button(part + i, slot.transform, slot, "LetterButton", i).gameObject;
            texts.Add(buttons[i].AddComponent<TextMeshProUGUI>());
        }
        Set(slot, "buttons", buttons);
        Set(slot, "buttonText", texts);
        Fill(slot, new Dictionary<string, int> { { "falseImage", count } });
        Get(name + "/trueImage").SetActive(false);
        for (int i = 0; i < count; i++) Get(name + "/falseImage[" + i + "]").SetActive(false);
        return slot;
    }

    static void HeceBirlestirme()
    {
        GameManager();
        var panel = Script<SozcukBulmaHeceBirlestirme>();
        Fill(("healths", 3), ("tekrarDeneButtons", 2));
        var slots1 = new SlotManager[6];
        var slots2 = new SlotManagerLevelTwo[6];
        var slots3 = new SlotManagerLevel3[6];
        for (int i = 0; i < 6; i++)
        {
            // Six slots per level: two buttons each in level 1 and three in levels 2 and 3, named
            // slot<level>_<i>.
            slots1[i] = WordSlot<SlotManager>("slot1_" + i, panel.level1.transform, 2, panel.audioSource);
            slots2[i] = WordSlot<SlotManagerLevelTwo>("slot2_" + i, panel.level2.transform, 3, panel.audioSource);
            slots3[i] = WordSlot<SlotManagerLevel3>("slot3_" + i, panel.level3.transform, 3, panel.audioSource);
        }
        panel.slotManagers = slots1;
        panel.slotManagerLevelTwos = slots2;
        panel.slotManagerLevel3s = slots3;
        Button("baslatButton", Get("etkinlikBaslatPanel").transform, panel, "EtkinlikBaslatButton");
        Bind("backButton", panel, "BackButton");
        EndButtons(panel, "tekrarDeneButtons", null);
    }
}

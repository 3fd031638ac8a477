/*
 * Builds the three EtkinlikZamani scenes through one generic helper. The helper creates a panel
 * script and a level script and fills them with three healths, three pictures, one check image per
 * mark and two replay buttons. It then binds one button per mark to the level method at the same
 * index, so markMethods needs at least marks entries.
 */
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
    static void EtkinlikZamani<TPanel, TLevel>(int marks, params string[] markMethods) where TPanel : MonoBehaviour where TLevel : MonoBehaviour
    {
        GameManager();
        var panel = Script<TPanel>();
        var level = Script<TLevel>();
        Fill(("healths", 3), ("imagesOnPanel", 3), ("checkImage", marks), ("replayButtons", 2));
        foreach (var effect in new[] { "trueAction", "falseAction", "winEffect", "gameOverEffect" }) Get(effect).SetActive(false);
        for (int i = 0; i < marks; i++)
        {
            Get("checkImage[" + i + "]").SetActive(false);
            // Marks are spread evenly over the three pictures: with 3 marks, i/1 gives each mark
            // its own picture; with 9 marks, i/3 gives pictures 0,0,0,1,1,1,2,2,2.
            var picture = Get("imagesOnPanel[" + i / (marks / 3) + "]");
            // With three marks the picture itself becomes clickable; with nine, child buttons get
            // the suffix bas, orta or son by i % 3, so i = 4 gives imagesOnPanel[1]orta.
            var button = marks == 3 ? picture.AddComponent<Button>() : Button(picture.name + new[] { "bas", "orta", "son" }[i % 3], picture.transform, null, null);
            button.onClick.AddPersistent(level, markMethods[i]);
        }
        // The replay buttons move under the effects hidden above, so each one shows only together
        // with its effect.
        Get("replayButtons[0]").transform.SetParent(Get("winEffect").transform);
        Get("replayButtons[1]").transform.SetParent(Get("gameOverEffect").transform);
        Bind("replayButtons[0]", panel, "RestartLevel");
        Bind("replayButtons[1]", panel, "RestartLevel");
        Button("checkButton", panel.transform, panel, "CheckButton");
        Button("menuButton", panel.transform, panel, "GetLevel", 2);
    }

    static void EtkinlikZamani1()
    {
        EtkinlikZamani<EtkinlikZamaniPanel, EtkinlikZamaniLevelOne>(3, "ButtonOne", "ButtonTwo", "ButtonThird");
        Button("baslatButton", Get("etkinlikZamaniBaslatPanel").transform, Get<EtkinlikZamaniLevelOne>("EtkinlikZamaniLevelOne"), "EZHarfIcindeMi");
        Bind("nextButton", Get<EtkinlikZamaniPanel>("EtkinlikZamaniPanel"), "NextLevelButton");
    }

    static void EtkinlikZamani2()
    {
        EtkinlikZamani<EtkinlikZamaniIki, EtkinlikZamaniLevelTwo>(3, "ButtonOne", "ButtonTwo", "ButtonThird");
        Bind("backButton", Get<EtkinlikZamaniIki>("EtkinlikZamaniIki"), "BackLevelButton");
        Bind("nextButton", Get<EtkinlikZamaniIki>("EtkinlikZamaniIki"), "NextLevelButton");
    }

    static void EtkinlikZamani3()
    {
        EtkinlikZamani<EtkinlikZamaniUc, EtkinlikZamaniLevelThree>(9, "ButtonLeftOne", "ButtonLeftTwo", "ButtonLeftThree",
            "ButtonCenterOne", "ButtonCenterTwo", "ButtonCenterThree", "ButtonRightOne", "ButtonRightTwo", "ButtonRightThree");
        Bind("backButton", Get<EtkinlikZamaniUc>("EtkinlikZamaniUc"), "BackLevelButton");
    }
}

/*
 * Builds the HeceVeSozcukler and HeceCarki scenes. SlotPrefab assembles a slot with one clickable
 * text area per heceler entry plus a final word area. It links their fields by reflection and
 * turns the result into a prefab that the play script receives.
 */
using EasyUI.PickerWheelUI;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
    static GameObject SlotPrefab<T>(string name, params string[] heceler) where T : MonoBehaviour
    {
        var slot = Add<T>(name);
        var areas = new TextArea[heceler.Length + 1];
        for (int i = 0; i <= heceler.Length; i++)
        {
            string part = i < heceler.Length ? heceler[i] : "word";
            // For part "left" this makes leftObject, bound to LeftTextButton; the last pass uses
            // "word", which gives wordObject and WordTextButton.
            var obj = Button(part + "Object", slot.transform, slot, char.ToUpper(part[0]) + part.Substring(1) + "TextButton").gameObject;
            areas[i] = obj.AddComponent<TextArea>();
            areas[i].textArea_txt = Add<TextMeshProUGUI>(i < heceler.Length ? part + "Hece" : "kelime", obj.transform);
            // The slot type must declare <part>TextArea and <part>Object fields, or Set throws.
            Set(slot, part + "TextArea", areas[i]);
            Set(slot, part + "Object", obj);
            // Every area, the first one included, points its otherObject at the first area.
            Set(areas[i], "otherObject", areas[0].transform);
        }
        var word = areas[heceler.Length];
        word.isWord = true;
        // The word area spans from the first entry to the last, so heceler must not be empty.
        Set(word, "leftObj", areas[0].transform);
        Set(word, "rightObj", areas[heceler.Length - 1].transform);
        foreach (var area in areas) Fill(area, new System.Collections.Generic.Dictionary<string, int>());
        Fill(slot, new System.Collections.Generic.Dictionary<string, int>());
        // Moves each <part>Ok image, expected from the Fill calls above, under okparent.
        foreach (var part in heceler) Get<Image>(part + "Ok").transform.SetParent(Get("okparent").transform);
        return Engine.MakePrefab(slot.gameObject);
    }

    static void HeceVeSozcukler()
    {
        GameManager();
        var ikiHeceli = SlotPrefab<HeceveSozcuklerSlot>("IkiHeceliSlot", "left", "right");
        var ucHeceli = SlotPrefab<UcHeceliSlot>("UcHeceliSlot", "left", "center", "right");
        var play = Script<HeceveSozcuklerVideoPlay>();
        play.ikiHeceliSlotPrefab = ikiHeceli;
        play.ucHeceliSlotPrefab = ucHeceli;
        Fill(("targetPos", 4));
        Bind("nextButton", play, "NextButtonPressed");
        Bind("backButton", play, "BackButtonPressed");
        Bind("playPauseButton", play, "PlayPauseButton");
        Button("menuButton", play.transform, play, "GetScene", 2);
    }

    static void HeceCarki()
    {
        GameManager();
        Script<PickerWheel>();
        Script<HeceCarkiPanelController>();
        Script<HeceCarkiLetter>();
        var loader = Script<SceneLoadManager>();
        // Three word texts, which the wheel's WriteWord fills with the parts of the landed word.
        Fill(("wordTexts", 3));
        Bind("deleteButton", Get<HeceCarkiPanelController>("HeceCarkiPanelController"), "DeleteWord");
        Button("menuButton", loader.transform, loader, "LoadScene", 2);
    }
}

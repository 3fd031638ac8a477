/*
 * Runs the game from a console: it loads the scene named by the first argument, or "0" when there
 * is none, then reads one command per line from standard input until input ends. Each command is
 * handed to Engine: click, press, key, wait, load, or show, which prints the visible objects.
 * Anything Engine reports is printed to the console through the reported event. Only click, press
 * and key advance the game by one frame afterwards, so their input takes effect; wait advances by
 * the given number of seconds instead.
 */
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // Runs before the first Load, as the test base class also does in its static constructor.
        Scenes.Register();
        Engine.reported += Console.WriteLine;
        Load(args.Length > 0 ? args[0] : "0");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Splits off only the command word, so "press slot3 elma" gives ["press", "slot3
            // elma"], and a blank line gives [""], which reaches case "".
            var parts = line.Trim().Split(' ', 2);
            var arg = parts.Length > 1 ? parts[1] : "";
            switch (parts[0])
            {
                case "click":
                    if (!Engine.Click(arg)) Console.WriteLine("no button to press: " + arg);
                    break;
                case "press":
                    var p = arg.Split(' ');
                    // Expects a name and then a number, e.g. "press slot 1.5" gives p = ["slot",
                    // "1.5"] and x = 1.5; the invariant culture accepts "1.5" in any locale, and
                    // Engine.Press runs only when both checks before it pass.
                    if (p.Length < 2 || !float.TryParse(p[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var x) || !Engine.Press(p[0], x)) Console.WriteLine("nothing to press: " + arg);
                    break;
                case "key":
                    // The two-character sequences \n and \b typed at the console become newline
                    // and backspace, which the stub Input maps to KeyCode.Return and
                    // KeyCode.Backspace.
                    Engine.Key(arg.Replace("\\n", "\n").Replace("\\b", "\b"));
                    break;
                case "wait":
                    if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) Engine.Run(seconds);
                    else Console.WriteLine("not a number of seconds: " + arg);
                    break;
                case "show":
                    foreach (var shown in Show()) Console.WriteLine(shown);
                    break;
                case "load":
                    Load(arg);
                    break;
                case "":
                    continue;
                default:
                    Console.WriteLine("commands: click NAME, press NAME X, key TEXT, wait SECONDS, show, load SCENE");
                    // continue skips the frame step below, so an unknown command leaves the game
                    // untouched.
                    continue;
            }
            // A frame is needed here so scripts see the click or key input; wait runs its own
            // time, and show and load advance nothing.
            if (parts[0] == "click" || parts[0] == "press" || parts[0] == "key") Engine.Frame();
        }
    }

    static void Load(string scene)
    {
        if (Engine.HasScene(scene)) Engine.Load(scene);
        else Console.WriteLine("scene " + scene + " is not built yet");
    }

    public static string[] Show()
    {
        // Objects scaled to zero anywhere up their parent chain count as hidden and are left out.
        var objects = Engine.ActiveObjects.Where(Visible).ToList();
        // A name used by more than one visible object gets its parent's name in front, e.g. two
        // cumleText objects under slot3 and slot4 print as slot3/cumleText and slot4/cumleText,
        // while an object at the root keeps its plain name.
        var shared = objects.GroupBy(o => o.name).Where(g => g.Count() > 1).Select(g => g.Key).ToHashSet();
        return objects.Select(o => Describe(o, shared.Contains(o.name) && o.transform.parent != null ? o.transform.parent.name + "/" + o.name : o.name))
            .Where(d => d != null).ToArray();
    }

    static bool Visible(GameObject go)
    {
        // Only the x scale is checked, on the object and on each ancestor up to the root.
        for (var t = go.transform; t != null; t = t.parent)
            if (t.localScale.x == 0) return false;
        return true;
    }

    static string Describe(GameObject go, string name)
    {
        var parts = new System.Collections.Generic.List<string>();
        var text = go.GetComponent<TextMeshProUGUI>();
        if (text != null && !string.IsNullOrEmpty(text.text)) parts.Add("\"" + text.text + "\"");
        // An Image's sprite comes first; the SpriteRenderer's sprite is used when there is no
        // Image or its sprite is null.
        var sprite = go.GetComponent<Image>()?.sprite ?? go.GetComponent<SpriteRenderer>()?.sprite;
        if (sprite != null) parts.Add("sprite " + sprite.name);
        var image = go.GetComponent<Image>();
        // A fill is shown only below 1, with two decimals, so 0.5 prints as "fill 0.50".
        if (image != null && image.fillAmount < 1) parts.Add("fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
        if (go.GetComponent<RawImage>() != null) parts.Add("picture");
        var video = go.GetComponent<UnityEngine.Video.VideoPlayer>();
        // Prints the file name of the url, the current frame out of the frame count, and whether
        // the clip is playing and whether audio track 0 is muted.
        if (video != null) parts.Add("video " + System.IO.Path.GetFileName(video.url) + " frame " + video.frame + "/" + video.frameCount + (video.isPlaying ? " playing" : "") + (video.GetDirectAudioMute(0) ? " muted" : ""));
        var graphic = go.GetComponent<Graphic>();
        // A non-white color is printed only when something else is already listed or the object is
        // a button, so a bare tinted graphic stays out of the list.
        if (graphic != null && graphic.color != Color.white && (parts.Count > 0 || go.GetComponent<Button>() != null)) parts.Add("color " + graphic.color);
        var button = go.GetComponent<Button>();
        // A button that is disabled or not interactable prints as [locked].
        if (button != null) parts.Add(button.enabled && button.interactable ? "[button]" : "[locked]");
        // An object with nothing to describe is still listed by name alone when its name is in
        // Build.Markers and it has no children.
        if (parts.Count == 0 && Build.Markers.Contains(go.name) && go.transform.childCount == 0) return name;
        // A null result is dropped by Show.
        return parts.Count == 0 ? null : name + ": " + string.Join(" ", parts);
    }
}

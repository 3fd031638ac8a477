/*
 * Builds Unity scenes from code. Scene wraps a builder so the shared scripts list starts empty,
 * and Script creates each component on its own GameObject and records it. Fill then walks every
 * recorded component's serialized fields and fills empty references and collections with new child
 * objects, clips, sprites or already recorded scripts. Get, Bind and Set reach those objects and
 * fields by name, so Script and Fill must run before the lookups that depend on them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Build
{
    /// <summary>
    /// Components that Script recorded for the scene being built; Fill walks them, and Make
    /// resolves project-type references to the first match here.
    /// </summary>
    public static readonly List<Component> scripts = new List<Component>();
    /// <summary>
    /// Holds the name of each GameObject that Make creates; Scene does not clear it, so names
    /// gather across scene builds.
    /// </summary>
    public static readonly HashSet<string> Markers = new HashSet<string>();
    /// <summary>
    /// Loaded on the first GameManager call and reused by later calls.
    /// </summary>
    static LetterDataSO[] letters;

    /// <summary>
    /// Null when no ancestor of the base directory holds src/Assets/Data; Path.Combine on it then
    /// throws ArgumentNullException.
    /// </summary>
    public static readonly string Root = FindRoot();

    static string FindRoot()
    {
        var dir = AppContext.BaseDirectory;
        while (dir != null && !Directory.Exists(Path.Combine(dir, "src", "Assets", "Data"))) dir = Path.GetDirectoryName(dir);
        return dir;
    }

    /// <summary>
    /// Clearing first keeps Fill and Make from reaching scripts left over from the previous scene.
    /// </summary>
    public static Action Scene(Action build) => () =>
    {
        scripts.Clear();
        build();
    };

    public static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent) go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(string name, Transform parent = null) where T : Component => (T)Add(typeof(T), name, parent);

    /// <summary>
    /// Every GameObject already has a Transform, so those types return it instead of adding one; a
    /// Button gets an Image added beside it first.
    /// </summary>
    static Component Add(Type type, string name, Transform parent)
    {
        var go = Obj(name, parent);
        if (type == typeof(Button)) go.AddComponent<Image>();
        return type == typeof(Transform) || type == typeof(RectTransform) ? go.transform : go.AddComponent(type);
    }

    /// <summary>
    /// The default name is the type name, which lookups such as
    /// Get&lt;HeceCarkiPanelController&gt;("HeceCarkiPanelController") rely on.
    /// </summary>
    public static T Script<T>(string name = null, Transform parent = null) where T : Component
    {
        var c = Add<T>(name ?? typeof(T).Name, parent);
        scripts.Add(c);
        return c;
    }

    public static GameManager GameManager()
    {
        var gm = Script<GameManager>();
        gm.letterDataSo = letters ??= new[] { "e", "l" }.Select(Letter).ToArray();
        return gm;
    }

    /// <summary>
    /// FromJsonOverwrite copies the fields of &lt;harf&gt;.json into the new instance;
    /// File.ReadAllText throws if the file is missing.
    /// </summary>
    static LetterDataSO Letter(string harf)
    {
        var data = ScriptableObject.CreateInstance<LetterDataSO>();
        data.name = harf;
        JsonUtility.FromJsonOverwrite(File.ReadAllText(Path.Combine(Root, "src", "Assets", "Data", harf + ".json")), data);
        return data;
    }

    /// <summary>
    /// Fields without an entry get a count of zero, so their collections come out empty;
    /// ToDictionary throws on a repeated field name.
    /// </summary>
    public static void Fill(params (string field, int count)[] counts)
    {
        var sizes = counts.ToDictionary(c => c.field, c => c.count);
        foreach (var c in scripts.ToList()) Fill(c, sizes);
    }

    public static void Fill(Component c, Dictionary<string, int> sizes)
    {
        // Stops at the first base type outside the project assembly, so fields of MonoBehaviour
        // and other engine classes are never touched.
        for (var type = c.GetType(); type != null && type.Assembly == typeof(GameManager).Assembly; type = type.BaseType)
        {
            foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if ((!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) || f.GetCustomAttribute<HideInInspector>() != null) continue;
                var value = f.GetValue(c);
                var element = f.FieldType.IsArray ? f.FieldType.GetElementType()
                    : f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>) ? f.FieldType.GetGenericArguments()[0] : null;
                if (element != null)
                {
                    // A collection that already has items is kept, so arrays assigned before Fill,
                    // and counts from an earlier Fill, survive later calls.
                    if (value is ICollection existing && existing.Count > 0) continue;
                    sizes.TryGetValue(f.Name, out var count);
                    // Items are named field[i] under the component; for example, ("healths", 3)
                    // gives healths[0], healths[1] and healths[2].
                    var items = Enumerable.Range(0, count).Select(i => Make(element, f.Name + "[" + i + "]", c.transform)).ToArray();
                    if (f.FieldType.IsArray)
                    {
                        var array = Array.CreateInstance(element, count);
                        Array.Copy(items, array, count);
                        f.SetValue(c, array);
                    }
                    else
                    {
                        var list = (IList)Activator.CreateInstance(f.FieldType);
                        foreach (var item in items) list.Add(item);
                        f.SetValue(c, list);
                    }
                }
                else if (value == null || (value is UnityEngine.Object o && !o))
                {
                    // Only null or destroyed references are replaced; value-type fields are never
                    // null and stay as they are.
                    f.SetValue(c, Make(f.FieldType, f.Name, c.transform));
                }
            }
        }
    }

    /// <summary>
    /// Project types are not created: they resolve to the first recorded script of that type, or to
    /// null, so those scripts must exist before Fill.
    /// </summary>
    static object Make(Type type, string name, Transform parent)
    {
        if (type == typeof(AudioClip)) return new AudioClip(name);
        if (type == typeof(Sprite)) return new Sprite(name);
        if (type == typeof(GameObject)) Markers.Add(name);
        if (type == typeof(GameObject)) return Obj(name, parent);
        if (!typeof(Component).IsAssignableFrom(type)) return null;
        if (type.Assembly == typeof(GameManager).Assembly) return scripts.FirstOrDefault(type.IsInstanceOfType);
        return Add(type, name, parent);
    }

    /// <summary>
    /// Throws NullReferenceException when the type declares no such field; private fields of base
    /// classes are not found.
    /// </summary>
    public static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    public static GameObject Get(string name) => Engine.FindAny(name);

    public static T Get<T>(string name) => Get(name).GetComponent<T>();

    public static Button Bind(string button, UnityEngine.Object target, string method, object argument = null)
    {
        var b = Get<Button>(button);
        b.onClick.AddPersistent(target, method, argument);
        return b;
    }

    /// <summary>
    /// A null target creates the button without a listener.
    /// </summary>
    public static Button Button(string name, Transform parent, UnityEngine.Object target, string method, object argument = null)
    {
        var b = Add<Button>(name, parent);
        if (target != null) b.onClick.AddPersistent(target, method, argument);
        return b;
    }

    public static TextMeshProUGUI Line(string name, Transform parent, float width)
    {
        var text = Add<TextMeshProUGUI>(name, parent);
        text.rectTransform.sizeDelta = new Vector2(width, 50);
        return text;
    }
}

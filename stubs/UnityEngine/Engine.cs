// Stand-in for Unity's player loop, scene loading and the host side that the player and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    internal interface ITick
    {
        void Tick();
    }

    public static class Engine
    {
        public const float FrameTime = 0.05f;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool building;
        static object pendingScene;

        internal static double time;
        internal static int frameCount;
        internal static Scene activeScene;

        public static readonly List<string> reports = new List<string>();
        public static event Action<string> reported;
        public static event Action frameUpdate;
        public static event Action resetting;
        public static string streamingAssetsPath = "StreamingAssets";

        internal static int sceneCount => scenes.Keys.Count(k => k >= 0);

        public static void RegisterScene(int buildIndex, string name, Action build) => scenes[buildIndex] = (name, build);

        public static void RegisterScene(string name, Action build) => scenes[-1 - scenes.Keys.Count(k => k < 0)] = (name, build);

        public static void Report(string line)
        {
            reports.Add(line);
            reported?.Invoke(line);
        }

        internal static void Register(GameObject go) => objects.Add(go);

        public static T MakePrefab<T>(T root) where T : Object
        {
            var go = root as GameObject ?? (root as Component).gameObject;
            foreach (var t in Tree(go.transform))
            {
                t.gameObject.prefab = true;
                objects.Remove(t.gameObject);
            }
            return root;
        }

        static IEnumerable<Transform> Tree(Transform t)
        {
            yield return t;
            foreach (var c in t.children.ToList())
            foreach (var d in Tree(c))
                yield return d;
        }

        static IEnumerable<GameObject> Live => objects.Where(o => !o.destroyed);

        internal static GameObject Find(string name) => Live.FirstOrDefault(o => IsAt(o, name) && o.activeInHierarchy);

        public static GameObject FindAny(string name) => Find(name) ?? Live.FirstOrDefault(o => IsAt(o, name));

        static bool IsAt(GameObject go, string path)
        {
            var t = go.transform;
            foreach (var part in path.Split('/').Reverse())
            {
                if (t == null || t.gameObject.name != part) return false;
                t = t.parentTransform;
            }
            return true;
        }

        internal static T FindObjectOfType<T>() where T : Object
        {
            foreach (var o in Live.Where(o => o.activeInHierarchy))
                if (o.GetComponent(typeof(T)) is T c) return c;
            return null;
        }

        public static IEnumerable<GameObject> ActiveObjects => Live.Where(o => o.activeInHierarchy).ToList();

        internal static void Call(Behaviour b, string name)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = b.GetType(); t != null && m == null; t = t.BaseType)
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[key] = m;
            }
            if (m == null) return;
            try
            {
                var result = m.Invoke(b, null);
                if (result is IEnumerator routine && b is MonoBehaviour mb) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Fail(e.InnerException);
            }
        }

        internal static void Fail(Exception e) => Report("error " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());

        static void Wake(GameObject go)
        {
            if (go.destroyed || !go.activeInHierarchy) return;
            go.awoken = true;
            foreach (var b in go.components.OfType<Behaviour>().ToList())
            {
                if (b.destroyed) continue;
                if (!b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                if (b.enabled && go.activeInHierarchy) Call(b, "OnEnable");
            }
            foreach (var c in go.transform.children.ToList()) Wake(c.gameObject);
        }

        static void Sleep(GameObject go)
        {
            if (!go.active) return;
            foreach (var b in go.components.OfType<Behaviour>().ToList())
                if (b.awoken && b.enabled) Call(b, "OnDisable");
            foreach (var c in go.transform.children.ToList()) Sleep(c.gameObject);
        }

        internal static void ActivationChanged(GameObject go, bool was)
        {
            if (building || go.prefab) return;
            bool now = go.activeInHierarchy;
            if (!was && now) Wake(go);
            else if (was && !now)
            {
                go.active = true;
                Sleep(go);
                go.active = false;
            }
        }

        internal static void ComponentAdded(Component c)
        {
            if (building || c.gameObject.prefab || !(c is Behaviour b) || !c.gameObject.activeInHierarchy) return;
            b.awoken = true;
            Call(b, "Awake");
            if (b.enabled) Call(b, "OnEnable");
        }

        internal static Object Instantiate(Object original)
        {
            var sourceGo = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            var clone = CloneTree(sourceGo, map);
            clone.name += "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component) Remap(pair.Value, map);
            if (!building) Wake(clone);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, active = src.active };
            go.components.Clear();
            map[src] = go;
            foreach (var c in src.components)
            {
                // The clone is a memberwise copy, so private fields without SerializeField keep
                // the original's values. Plain nested objects that are neither Unity objects,
                // arrays nor lists stay shared with the original. Unity's Instantiate copies
                // through serialization, so unserialized fields start from their initial values
                // and serializable plain classes are deep-copied.
                var copy = (Component)c.CloneRaw();
                copy.gameObject = go;
                if (copy is Transform t)
                {
                    typeof(Transform).GetField("children", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(t, new List<Transform>());
                    t.parentTransform = null;
                }
                if (copy is Behaviour b) b.awoken = b.started = false;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in src.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }

        static void Remap(Object target, Dictionary<Object, Object> map)
        {
            for (var type = target.GetType(); type != typeof(Component) && type != null; type = type.BaseType)
            {
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly && f.DeclaringType.Assembly == typeof(Engine).Assembly) continue;
                    var value = f.GetValue(target);
                    if (value == null) continue;
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType)) f.SetValue(target, null);
                    else if (value is Object o) f.SetValue(target, map.TryGetValue(o, out var m) ? m : o);
                    else if (value is Array array)
                    {
                        var copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out var me)) copy.SetValue(me, i);
                        f.SetValue(target, copy);
                    }
                    else if (value is IList list && f.FieldType.IsGenericType)
                    {
                        var copy = (IList)Activator.CreateInstance(f.FieldType);
                        foreach (var e in list) copy.Add(e is Object eo && map.TryGetValue(eo, out var me) ? me : e);
                        f.SetValue(target, copy);
                    }
                    else if (value is Events.UnityEventBase ev) f.SetValue(target, ev.Copy(map));
                }
            }
        }

        internal static void QueueDestroy(Object obj)
        {
            if (!destroyQueue.Contains(obj)) destroyQueue.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                var tree = Tree(go.transform).Select(t => t.gameObject).ToList();
                foreach (var g in tree)
                foreach (var b in g.components.OfType<Behaviour>().ToList())
                    if (b.awoken && b.enabled && g.activeInHierarchy) Call(b, "OnDisable");
                foreach (var g in tree)
                foreach (var b in g.components.OfType<Behaviour>().ToList())
                    if (b.awoken) Call(b, "OnDestroy");
                foreach (var g in tree)
                {
                    foreach (var c in g.components) c.destroyed = true;
                    g.destroyed = true;
                    objects.Remove(g);
                }
                go.transform.parentTransform?.children.Remove(go.transform);
            }
            else if (obj is Component c)
            {
                if (c is Behaviour b && b.awoken)
                {
                    if (b.isActiveAndEnabled) Call(b, "OnDisable");
                    Call(b, "OnDestroy");
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutine(Coroutine co)
        {
            if (co == null) return;
            co.done = true;
            coroutines.Remove(co);
        }

        internal static void StopAllCoroutines(MonoBehaviour owner)
        {
            foreach (var co in coroutines.Where(c => c.owner == (object)owner).ToList()) StopCoroutine(co);
        }

        static void Advance(Coroutine co)
        {
            while (true)
            {
                var top = co.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Fail(e);
                    StopCoroutine(co);
                    return;
                }
                if (co.done) return;
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0)
                    {
                        StopCoroutine(co);
                        return;
                    }
                    continue;
                }
                co.resumeFrame = frameCount + 1;
                switch (top.Current)
                {
                    case WaitForSeconds w:
                        co.resumeAt = time + w.seconds;
                        return;
                    case IEnumerator nested:
                        co.stack.Push(nested);
                        continue;
                    case Coroutine other:
                        co.waitFor = other;
                        return;
                    default:
                        return;
                }
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay) => invokes.Add((owner, method, time + delay));

        public static void Frame()
        {
            frameCount++;
            // Every frame advances a fixed 0.05 seconds times the time scale. In Unity, deltaTime
            // follows the real duration of each frame.
            Time.deltaTime = FrameTime * Time.timeScale;
            time += Time.deltaTime;
            var behaviours = Live.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Behaviour>()).ToList();
            foreach (var b in behaviours)
                if (!b.destroyed && b.awoken && !b.started && b.isActiveAndEnabled)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (var b in behaviours)
            {
                if (b.destroyed || !b.started || !b.isActiveAndEnabled) continue;
                if (b is ITick tick) tick.Tick();
                else Call(b, "Update");
            }
            foreach (var co in coroutines.ToList())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
                {
                    StopCoroutine(co);
                    continue;
                }
                if (frameCount < co.resumeFrame || time + 1e-6 < co.resumeAt) continue;
                if (co.waitFor != null && !co.waitFor.done) continue;
                co.waitFor = null;
                co.resumeAt = 0;
                Advance(co);
            }
            foreach (var inv in invokes.ToList())
            {
                if (inv.owner.destroyed) invokes.Remove(inv);
                else if (time + 1e-6 >= inv.at)
                {
                    invokes.Remove(inv);
                    Call(inv.owner, inv.method);
                }
            }
            frameUpdate?.Invoke();
            Input.Clear();
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            while (destroyQueue.Count > 0)
            {
                var obj = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                DestroyNow(obj);
            }
            if (pendingScene == null) return;
            var scene = pendingScene;
            pendingScene = null;
            int index = scene is int i ? i : scenes.FirstOrDefault(s => s.Value.name == (string)scene).Key;
            if (!scenes.ContainsKey(index) || (scene is string name && scenes[index].name != name))
            {
                Report("error scene " + scene + " is not built yet");
                return;
            }
            foreach (var go in Live.Where(o => o.transform.parentTransform == null && !o.keep).ToList()) DestroyNow(go);
            activeScene = new Scene(Math.Max(index, -1), scenes[index].name);
            Report("scene " + activeScene.buildIndex + " " + scenes[index].name);
            building = true;
            try
            {
                scenes[index].build();
            }
            finally
            {
                building = false;
            }
            foreach (var go in Live.ToList())
                if (!go.awoken) Wake(go);
        }

        internal static void RequestScene(object scene) => pendingScene = scene;

        public static bool HasScene(string scene) => int.TryParse(scene, out var i) ? scenes.ContainsKey(i) : scenes.Values.Any(s => s.name == scene);

        public static void Load(string scene)
        {
            RequestScene(int.TryParse(scene, out var i) ? i : scene);
            EndOfFrame();
            Frame();
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
        }

        public static bool Click(string name)
        {
            var button = Find(name)?.GetComponent<Button>();
            if (button == null || !button.isActiveAndEnabled || !button.interactable) return false;
            button.onClick.Invoke();
            Frame();
            return true;
        }

        public static bool Press(string name, float x)
        {
            var go = Find(name);
            var handlers = go?.components.OfType<IPointerDownHandler>().ToList();
            if (handlers == null || handlers.Count == 0) return false;
            var rt = (RectTransform)go.transform;
            var point = new Vector2(rt.position.x + rt.rect.xMin + x * rt.rect.width, rt.position.y);
            foreach (var h in handlers) h.OnPointerDown(new PointerEventData(EventSystem.current) { position = point });
            Frame();
            return true;
        }

        public static void Key(string text)
        {
            Input.Set(text);
            Frame();
        }

        public static void Reset()
        {
            foreach (var go in Live.Where(o => o.transform.parentTransform == null).ToList()) DestroyNow(go);
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            pendingScene = null;
            resetting?.Invoke();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            time = 0;
            reports.Clear();
            Random.InitState(0);
        }
    }
}

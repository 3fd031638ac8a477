// Stand-in for Unity's UI, events, event system, video player and TextMeshPro: state only, nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public abstract class UnityEventBase
    {
        internal readonly List<(Object target, string method, object argument)> persistent = new List<(Object, string, object)>();

        public void AddPersistent(Object target, string method, object argument = null) => persistent.Add((target, method, argument));

        internal UnityEventBase Copy(Dictionary<Object, Object> map)
        {
            var copy = (UnityEventBase)Activator.CreateInstance(GetType());
            foreach (var (target, method, argument) in persistent)
                copy.persistent.Add((map.TryGetValue(target, out var t) ? t : target, method, argument));
            return copy;
        }

        protected void InvokePersistent()
        {
            foreach (var (target, method, argument) in persistent.ToList())
            {
                if (!target) continue;
                var args = argument == null ? new object[0] : new[] { argument };
                var m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                    .First(x => x.Name == method && x.GetParameters().Length == args.Length);
                try
                {
                    m.Invoke(target, args);
                }
                catch (TargetInvocationException e)
                {
                    Engine.Fail(e.InnerException);
                }
            }
        }
    }

    public class UnityEvent : UnityEventBase
    {
        UnityAction listeners;
        public void AddListener(UnityAction call) => listeners += call;
        public void RemoveListener(UnityAction call) => listeners -= call;
        public void RemoveAllListeners() => listeners = null;

        public void Invoke()
        {
            InvokePersistent();
            try
            {
                listeners?.Invoke();
            }
            catch (Exception e)
            {
                Engine.Fail(e);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class RawImage : Graphic { }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public Image image => GetComponent<Image>();

        public class ButtonClickedEvent : UnityEvent { }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current => FindObjectOfType<EventSystem>();
        /// <summary>
        /// Empty body, so the selection never changes, unlike Unity, where this sets the selected
        /// object.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected) { }
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
        public Vector2 position;
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }
}

namespace UnityEngine
{
    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            // Only subtracts the rect's position and always returns true, ignoring the camera,
            // pivot, rotation and scale that Unity uses; Unity returns false when the point cannot
            // reach the rect's plane.
            localPoint = screenPoint - (Vector2)rect.position;
            return true;
        }
    }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour, ITick
    {
        public const int FrameRate = 30;
        /// <summary>
        /// Every clip counts as 90 frames at 30 frames per second, whatever the file holds, unlike
        /// Unity, which reads both from the video.
        /// </summary>
        public const int Frames = 90;

        public delegate void EventHandler(VideoPlayer source);

        string _url;
        bool preparing;
        float position;
        readonly Dictionary<ushort, bool> muted = new Dictionary<ushort, bool>();

        public event EventHandler prepareCompleted;
        public event EventHandler loopPointReached;

        public bool isPrepared { get; private set; }
        public bool isPlaying { get; private set; }
        public ulong frameCount => isPrepared ? (ulong)Frames : 0;

        public string url
        {
            get => _url;
            set
            {
                _url = value;
                isPrepared = isPlaying = preparing = false;
                position = 0;
            }
        }

        public long frame
        {
            get => (long)position;
            set => position = isPrepared ? Math.Clamp(value, 0, Frames - 1) : 0;
        }

        public void Prepare()
        {
            if (File.Exists(_url)) preparing = true;
            else Debug.LogError("VideoPlayer cannot play url: " + _url);
        }

        public void Play()
        {
            if (!isPrepared) Prepare();
            isPlaying = isPrepared || preparing;
        }

        public void Pause() => isPlaying = false;
        public void SetDirectAudioMute(ushort trackIndex, bool mute) => muted[trackIndex] = mute;
        public bool GetDirectAudioMute(ushort trackIndex) => muted.TryGetValue(trackIndex, out var m) && m;

        void ITick.Tick()
        {
            if (preparing)
            {
                preparing = false;
                isPrepared = true;
                prepareCompleted?.Invoke(this);
                return;
            }
            if (!isPlaying || !isPrepared) return;
            position += FrameRate * Time.deltaTime;
            if (position >= Frames - 1)
            {
                position = Frames - 1;
                isPlaying = false;
                loopPointReached?.Invoke(this);
            }
        }
    }
}

namespace TMPro
{
    public enum TextAlignmentOptions
    {
        Center,
        Bottom,
        Midline
    }

    public class TextMeshProUGUI : UnityEngine.UI.Graphic
    {
        public const float CharacterWidth = 0.5f;

        public string text = "";
        public float fontSize = 36;
        public TextAlignmentOptions alignment = TextAlignmentOptions.Center;

        public void SetText(string value) => text = value;
        /// <summary>
        /// Empty body, unlike TextMeshPro, which rebuilds the text mesh.
        /// </summary>
        public void ForceMeshUpdate() { }

        public string visibleText => Regex.Replace(text ?? "", "<[^>]*>", "");
        /// <summary>
        /// Width is estimated as visible characters times font size times 0.5, so 10 characters at
        /// size 36 give 180, unlike TextMeshPro, which measures the font's glyphs.
        /// </summary>
        public float preferredWidth => visibleText.Length * fontSize * CharacterWidth;
        public UnityEngine.Bounds textBounds => new UnityEngine.Bounds(UnityEngine.Vector3.zero, new UnityEngine.Vector3(preferredWidth, fontSize, 0));
    }
}

// The plain stand-in of the engine's API (there is no real engine here): the UI system
// (UnityEngine.UI: Graphic, Text, Image, Button, ...; CanvasRenderer, Canvas, CanvasGroup),
// UnityEngine.Events (UnityAction, UnityEvent), UnityEngine.EventSystems (UIBehaviour and the
// pointer interfaces) and UnityEngine.SceneManagement (one scene; LoadScene reloads nothing).
// Nothing is drawn: colours, alphas, texts and sprites are kept for the player and the tests.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }
    public enum HorizontalWrapMode { Wrap = 0, Overflow = 1 }
    public enum VerticalWrapMode { Truncate = 0, Overflow = 1 }
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    /// <summary>What a UI element is drawn with: its colour and alpha (CrossFadeAlpha animates them).</summary>
    public sealed class CanvasRenderer : Component
    {
        Color m_Color = Color.white;

        public bool cull { get; set; }

        public void SetAlpha(float alpha) => m_Color.a = alpha;
        public float GetAlpha() => m_Color.a;
        public void SetColor(Color color) => m_Color = color;
        public Color GetColor() => m_Color;
    }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; } = RenderMode.ScreenSpaceOverlay;
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public float scaleFactor { get; set; } = 1f;
        public float referencePixelsPerUnit { get; set; } = 100f;
        public bool pixelPerfect { get; set; }
        public Camera worldCamera { get; set; }
        public bool isRootCanvas
        {
            get
            {
                for (Transform t = transform.parent; !(t is null); t = t.parent)
                    if (t.GetComponent<Canvas>() != null) return false;
                return true;
            }
        }
        public Canvas rootCanvas
        {
            get
            {
                Canvas root = this;
                for (Transform t = transform.parent; !(t is null); t = t.parent)
                {
                    Canvas c = t.GetComponent<Canvas>();
                    if (c != null) root = c;
                }
                return root;
            }
        }
    }

    /// <summary>Alpha and interactivity for a whole UI subtree.</summary>
    public sealed class CanvasGroup : Behaviour
    {
        float m_Alpha = 1f;
        public float alpha
        {
            get => m_Alpha;
            set => m_Alpha = Mathf.Clamp01(value);
        }
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    [Serializable]
    public class RectOffset
    {
        public int left;
        public int right;
        public int top;
        public int bottom;
        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
        public int horizontal => left + right;
        public int vertical => top + bottom;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    /// <summary>The listeners of an event, called in the order they were added.</summary>
    public abstract class UnityEventBase
    {
        internal List<Delegate> m_calls = new List<Delegate>();

        public void RemoveAllListeners() => m_calls.Clear();

        /// <summary>The number of listeners added (the stand-in's scene sets them with AddListener).</summary>
        public int listenerCount => m_calls.Count;

        /// <summary>For Instantiate: a copy whose listeners on objects of the original hierarchy point at the clone's.</summary>
        internal UnityEventBase CloneRemapped(Dictionary<Object, Object> map)
        {
            UnityEventBase clone = (UnityEventBase)MemberwiseClone();
            clone.m_calls = new List<Delegate>(m_calls.Count);
            foreach (Delegate d in m_calls)
            {
                Delegate rebound = null;
                foreach (Delegate single in d.GetInvocationList())
                {
                    Delegate one = single.Target is Object o && map.TryGetValue(o, out Object counterpart)
                        ? Delegate.CreateDelegate(single.GetType(), counterpart, single.Method)
                        : single;
                    rebound = Delegate.Combine(rebound, one);
                }
                clone.m_calls.Add(rebound);
            }
            return clone;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            if (call != null) m_calls.Add(call);
        }
        public void RemoveListener(UnityAction call) => m_calls.Remove(call);
        public void Invoke()
        {
            foreach (Delegate d in m_calls.ToArray()) ((UnityAction)d)();
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            if (call != null) m_calls.Add(call);
        }
        public void RemoveListener(UnityAction<T0> call) => m_calls.Remove(call);
        public void Invoke(T0 arg0)
        {
            foreach (Delegate d in m_calls.ToArray()) ((UnityAction<T0>)d)(arg0);
        }
    }

    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call)
        {
            if (call != null) m_calls.Add(call);
        }
        public void RemoveListener(UnityAction<T0, T1> call) => m_calls.Remove(call);
        public void Invoke(T0 arg0, T1 arg1)
        {
            foreach (Delegate d in m_calls.ToArray()) ((UnityAction<T0, T1>)d)(arg0, arg1);
        }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Base of the UI components.</summary>
    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => isActiveAndEnabled;
        public bool IsDestroyed() => m_destroyed;
    }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { currentInputModule = eventSystem; }
        public EventSystem currentInputModule { get; }
        public bool used { get; private set; }
        public void Use() => used = true;
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left = 0, Right = 1, Middle = 2 }
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }
        public InputButton button { get; set; }
        public int clickCount { get; set; }
        public int pointerId { get; set; }
        public GameObject pointerPress { get; set; }
        public bool dragging { get; set; }
    }

    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
    /// <summary>Something drawn: a colour, and a CanvasRenderer whose alpha CrossFadeAlpha animates frame by frame.</summary>
    [RequireComponent(typeof(RectTransform))]
    [RequireComponent(typeof(CanvasRenderer))]
    public abstract class Graphic : UIBehaviour
    {
        Color m_Color = Color.white;
        CanvasRenderer m_CanvasRenderer;
        bool m_RaycastTarget = true;

        public virtual Color color
        {
            get => m_Color;
            set => m_Color = value;
        }

        public virtual bool raycastTarget
        {
            get => m_RaycastTarget;
            set => m_RaycastTarget = value;
        }

        public RectTransform rectTransform => transform as RectTransform ?? (RectTransform)gameObject.AddComponent(typeof(RectTransform));

        /// <summary>The object's CanvasRenderer (added when absent).</summary>
        public CanvasRenderer canvasRenderer
        {
            get
            {
                if (Object.IsNull(m_CanvasRenderer))
                {
                    m_CanvasRenderer = GetComponent<CanvasRenderer>();
                    if (Object.IsNull(m_CanvasRenderer)) m_CanvasRenderer = gameObject.AddComponent<CanvasRenderer>();
                }
                return m_CanvasRenderer;
            }
        }

        public Canvas canvas => GetComponentInParent<Canvas>();

        /// <summary>Fades the CanvasRenderer's alpha to alpha over duration seconds (unscaled when ignoreTimeScale).</summary>
        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            Color target = Color.black;
            target.a = alpha;
            Engine.StartFade(this, target, duration, ignoreTimeScale, true, false);
        }

        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
            => CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha, true);

        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
            => Engine.StartFade(this, targetColor, duration, ignoreTimeScale, useAlpha, useRGB);
    }

    public abstract class MaskableGraphic : Graphic
    {
        public bool maskable { get; set; } = true;
    }

    public class Text : MaskableGraphic
    {
        string m_Text = "";

        public virtual string text
        {
            get => m_Text;
            set => m_Text = value ?? "";
        }
        public int fontSize { get; set; } = 14;
        public Font font { get; set; }
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; } = TextAnchor.UpperLeft;
        public bool supportRichText { get; set; } = true;
        public bool resizeTextForBestFit { get; set; }
        public int resizeTextMinSize { get; set; } = 10;
        public int resizeTextMaxSize { get; set; } = 40;
        public float lineSpacing { get; set; } = 1f;
        public bool alignByGeometry { get; set; }
        public HorizontalWrapMode horizontalOverflow { get; set; }
        public VerticalWrapMode verticalOverflow { get; set; }
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3 }
        public enum FillMethod { Horizontal = 0, Vertical = 1, Radial90 = 2, Radial180 = 3, Radial360 = 4 }

        Sprite m_Sprite;
        Sprite m_OverrideSprite;
        float m_FillAmount = 1f;

        public Sprite sprite
        {
            get => m_Sprite;
            set => m_Sprite = value;
        }
        public Sprite overrideSprite
        {
            get => Object.IsNull(m_OverrideSprite) ? m_Sprite : m_OverrideSprite;
            set => m_OverrideSprite = value;
        }
        public Type type { get; set; } = Type.Simple;
        public float fillAmount
        {
            get => m_FillAmount;
            set => m_FillAmount = Mathf.Clamp01(value);
        }
        public FillMethod fillMethod { get; set; } = FillMethod.Radial360;
        public int fillOrigin { get; set; }
        public bool fillClockwise { get; set; } = true;
        public bool fillCenter { get; set; } = true;
        public bool preserveAspect { get; set; }

        /// <summary>Sizes the element to its sprite's pixel size.</summary>
        public void SetNativeSize()
        {
            Sprite s = overrideSprite;
            if (Object.IsNull(s)) return;
            rectTransform.sizeDelta = new Vector2(s.rect.width, s.rect.height);
        }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
        public Rect uvRect { get; set; } = new Rect(0f, 0f, 1f, 1f);
    }

    /// <summary>A control: interactable, and the Graphic it shows (image).</summary>
    public class Selectable : UIBehaviour
    {
        bool m_Interactable = true;
        Graphic m_TargetGraphic;

        public bool interactable
        {
            get => m_Interactable;
            set => m_Interactable = value;
        }

        /// <summary>The graphic set for it, else the object's own Graphic (as the editor assigns when the control is added).</summary>
        public Graphic targetGraphic
        {
            get
            {
                if (Object.IsNull(m_TargetGraphic)) m_TargetGraphic = GetComponent<Graphic>();
                return m_TargetGraphic;
            }
            set => m_TargetGraphic = value;
        }

        public Image image
        {
            get => targetGraphic as Image;
            set => m_TargetGraphic = value;
        }

        /// <summary>Interactable itself, and no CanvasGroup above it switches interaction off.</summary>
        public virtual bool IsInteractable()
        {
            if (!m_Interactable) return false;
            for (Transform t = transform; !(t is null); t = t.parent)
            {
                foreach (CanvasGroup g in t.GetComponents<CanvasGroup>())
                {
                    if (!g.enabled) continue;
                    if (!g.interactable) return false;
                    if (g.ignoreParentGroups) return true;
                }
            }
            return true;
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get => m_OnClick;
            set => m_OnClick = value;
        }

        /// <summary>A click: the listeners run when the button is active and interactable.</summary>
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (!IsActive() || !IsInteractable()) return;
            m_OnClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        bool m_IsOn;
        ToggleEvent m_OnValueChanged = new ToggleEvent();

        public ToggleEvent onValueChanged
        {
            get => m_OnValueChanged;
            set => m_OnValueChanged = value;
        }

        /// <summary>The check mark: shown (alpha 1) when on, hidden when off.</summary>
        public Graphic graphic { get; set; }

        public bool isOn
        {
            get => m_IsOn;
            set => Set(value, true);
        }

        public void SetIsOnWithoutNotify(bool value) => Set(value, false);

        void Set(bool value, bool notify)
        {
            if (m_IsOn == value) return;
            m_IsOn = value;
            if (!Object.IsNull(graphic)) graphic.canvasRenderer.SetAlpha(value ? 1f : 0f);
            if (notify) m_OnValueChanged.Invoke(value);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (!IsActive() || !IsInteractable()) return;
            isOn = !isOn;
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        float m_MinValue;
        float m_MaxValue = 1f;
        float m_Value;
        bool m_WholeNumbers;
        SliderEvent m_OnValueChanged = new SliderEvent();

        public SliderEvent onValueChanged
        {
            get => m_OnValueChanged;
            set => m_OnValueChanged = value;
        }

        public float minValue
        {
            get => m_MinValue;
            set { m_MinValue = value; Set(m_Value, true); }
        }
        public float maxValue
        {
            get => m_MaxValue;
            set { m_MaxValue = value; Set(m_Value, true); }
        }
        public bool wholeNumbers
        {
            get => m_WholeNumbers;
            set { m_WholeNumbers = value; Set(m_Value, true); }
        }
        public virtual float value
        {
            get => m_WholeNumbers ? Mathf.Round(m_Value) : m_Value;
            set => Set(value, true);
        }
        public float normalizedValue
        {
            get => Mathf.Approximately(m_MinValue, m_MaxValue) ? 0f : Mathf.InverseLerp(m_MinValue, m_MaxValue, value);
            set => this.value = Mathf.Lerp(m_MinValue, m_MaxValue, value);
        }

        public void SetValueWithoutNotify(float input) => Set(input, false);

        void Set(float input, bool notify)
        {
            float v = Mathf.Clamp(input, Math.Min(m_MinValue, m_MaxValue), Math.Max(m_MinValue, m_MaxValue));
            if (m_WholeNumbers) v = Mathf.Round(v);
            if (m_Value == v) return;
            m_Value = v;
            if (notify) m_OnValueChanged.Invoke(v);
        }
    }

    public class ScrollRect : UIBehaviour
    {
        public enum MovementType { Unrestricted = 0, Elastic = 1, Clamped = 2 }

        public class ScrollRectEvent : UnityEvent<Vector2>
        {
        }

        float m_Horizontal;
        float m_Vertical = 1f;
        ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        public RectTransform content { get; set; }
        public RectTransform viewport { get; set; }
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
        public MovementType movementType { get; set; } = MovementType.Elastic;
        public bool inertia { get; set; } = true;
        public float decelerationRate { get; set; } = 0.135f;
        public float scrollSensitivity { get; set; } = 1f;
        public Vector2 velocity { get; set; }

        public ScrollRectEvent onValueChanged
        {
            get => m_OnValueChanged;
            set => m_OnValueChanged = value;
        }

        public float horizontalNormalizedPosition
        {
            get => m_Horizontal;
            set
            {
                if (m_Horizontal == value) return;
                m_Horizontal = value;
                m_OnValueChanged.Invoke(normalizedPosition);
            }
        }
        public float verticalNormalizedPosition
        {
            get => m_Vertical;
            set
            {
                if (m_Vertical == value) return;
                m_Vertical = value;
                m_OnValueChanged.Invoke(normalizedPosition);
            }
        }
        public Vector2 normalizedPosition
        {
            get => new Vector2(m_Horizontal, m_Vertical);
            set
            {
                if (m_Horizontal == value.x && m_Vertical == value.y) return;
                m_Horizontal = value.x;
                m_Vertical = value.y;
                m_OnValueChanged.Invoke(normalizedPosition);
            }
        }

        public void StopMovement() => velocity = Vector2.zero;
    }

    public abstract class LayoutGroup : UIBehaviour
    {
        public RectOffset padding { get; set; } = new RectOffset();
        public TextAnchor childAlignment { get; set; } = TextAnchor.UpperLeft;
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Corner { UpperLeft = 0, UpperRight = 1, LowerLeft = 2, LowerRight = 3 }
        public enum Axis { Horizontal = 0, Vertical = 1 }
        public enum Constraint { Flexible = 0, FixedColumnCount = 1, FixedRowCount = 2 }

        public Vector2 cellSize { get; set; } = new Vector2(100f, 100f);
        public Vector2 spacing { get; set; } = Vector2.zero;
        public Corner startCorner { get; set; } = Corner.UpperLeft;
        public Axis startAxis { get; set; } = Axis.Horizontal;
        public Constraint constraint { get; set; } = Constraint.Flexible;
        public int constraintCount { get; set; } = 2;
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing { get; set; }
        public bool childForceExpandWidth { get; set; } = true;
        public bool childForceExpandHeight { get; set; } = true;
        public bool childControlWidth { get; set; } = true;
        public bool childControlHeight { get; set; } = true;
        public bool childScaleWidth { get; set; }
        public bool childScaleHeight { get; set; }
        public bool reverseArrangement { get; set; }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }

    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }

    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode { Unconstrained = 0, MinSize = 1, PreferredSize = 2 }
        public FitMode horizontalFit { get; set; }
        public FitMode verticalFit { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene : IEquatable<Scene>
    {
        readonly string m_Name;
        readonly int m_BuildIndex;

        internal Scene(string name, int buildIndex) { m_Name = name; m_BuildIndex = buildIndex; }

        public string name => m_Name;
        public int buildIndex => m_BuildIndex;
        public bool isLoaded => m_Name != null;
        public string path => m_Name == null ? "" : "Assets/Scenes/" + m_Name + ".unity";
        public bool IsValid() => m_Name != null;

        public GameObject[] GetRootGameObjects()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject g in Engine.AllObjects)
                if (g.transform.parent is null) roots.Add(g);
            return roots.ToArray();
        }
        public int rootCount => GetRootGameObjects().Length;

        public static bool operator ==(Scene a, Scene b) => a.m_Name == b.m_Name && a.m_BuildIndex == b.m_BuildIndex;
        public static bool operator !=(Scene a, Scene b) => !(a == b);
        public bool Equals(Scene other) => this == other;
        public override bool Equals(object other) => other is Scene s && this == s;
        public override int GetHashCode() => (m_Name ?? "").GetHashCode() ^ m_BuildIndex;
    }

    /// <summary>The stand-in has one scene, MainScene (built by code); loading a scene reloads nothing and logs.</summary>
    public static class SceneManager
    {
        static readonly Scene s_main = new Scene("MainScene", 0);

        public static int sceneCount => 1;
        public static int sceneCountInBuildSettings => 1;
        public static Scene GetActiveScene() => s_main;
        public static Scene GetSceneAt(int index) => index == 0 ? s_main : default;
        public static Scene GetSceneByName(string name) => name == s_main.name ? s_main : default;
        public static Scene GetSceneByBuildIndex(int buildIndex) => buildIndex == 0 ? s_main : default;

        public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex, LoadSceneMode.Single);
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) => Debug.Log("LoadScene " + sceneBuildIndex + " (" + mode + "): the stand-in has one scene; nothing is reloaded");
        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => Debug.Log("LoadScene " + sceneName + " (" + mode + "): the stand-in has one scene; nothing is reloaded");
    }
}

// The plain stand-in of the engine's API (there is no real engine here): the UI system
// (UnityEngine.UI: Graphic, Text, Image, Button, ...; CanvasRenderer, Canvas),
// and the namespaces UnityEngine.Events and UnityEngine.SceneManagement.
// Nothing is drawn: colours, alphas, texts and sprites are kept for the player and the tests.
namespace UnityEngine
{
    /// <summary>What a UI element is drawn with: its colour and alpha (CrossFadeAlpha animates them).</summary>
    public sealed class CanvasRenderer : Component
    {
        Color m_Color = Color.white;

        public void SetAlpha(float alpha) => m_Color.a = alpha;
        public float GetAlpha() => m_Color.a;
        public void SetColor(Color color) => m_Color = color;
        public Color GetColor() => m_Color;
    }

    public sealed class Canvas : Behaviour
    {
    }
}

namespace UnityEngine.Events
{
    /// <summary>The scripts only name this namespace.</summary>
    public delegate void UnityAction();
}

namespace UnityEngine.UI
{
    /// <summary>Something drawn: a colour, and a CanvasRenderer whose alpha CrossFadeAlpha animates frame by frame.</summary>
    [RequireComponent(typeof(RectTransform))]
    [RequireComponent(typeof(CanvasRenderer))]
    public abstract class Graphic : MonoBehaviour
    {
        Color m_Color = Color.white;
        CanvasRenderer m_CanvasRenderer;

        public virtual Color color
        {
            get => m_Color;
            set => m_Color = value;
        }

        public RectTransform rectTransform => (RectTransform)transform;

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

        /// <summary>Fades the CanvasRenderer's alpha to alpha over duration seconds (unscaled when ignoreTimeScale).</summary>
        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            Color target = Color.black;
            target.a = alpha;
            Engine.StartFade(this, target, duration, ignoreTimeScale);
        }
    }

    public class Text : Graphic
    {
        string m_Text = "";

        public virtual string text
        {
            get => m_Text;
            set => m_Text = value ?? "";
        }
    }

    public class Image : Graphic
    {
        Sprite m_Sprite;

        public Sprite sprite
        {
            get => m_Sprite;
            set => m_Sprite = value;
        }
    }

    /// <summary>A control: interactable, and the Graphic it shows (image).</summary>
    public class Selectable : MonoBehaviour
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

        public Image image => targetGraphic as Image;
    }

    public class Button : Selectable
    {
    }

    public class GridLayoutGroup : MonoBehaviour
    {
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The stand-in has one scene, MainScene (built by code); the scripts only name this namespace.</summary>
    public static class SceneManager
    {
    }
}

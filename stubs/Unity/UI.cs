// Stand-in for Unity's UI package (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems) and TextMeshPro.
// Nothing is drawn: the host reads back what the screen would show, and its clicks go through the EventSystem.
namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 theArg0);

    public class UnityEvent
    {
        private UnityAction itsCalls;

        public void AddListener(UnityAction theCall) => itsCalls += theCall;
        public void Invoke() => itsCalls?.Invoke();
    }

    public class UnityEvent<T0>
    {
        private UnityAction<T0> itsCalls;

        public void AddListener(UnityAction<T0> theCall) => itsCalls += theCall;
        public void Invoke(T0 theArg0) => itsCalls?.Invoke(theArg0);
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
    {
        public Color color { get; set; } = new Color(1f, 1f, 1f);
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public struct SpriteState
    {
        public Sprite highlightedSprite;
        public Sprite pressedSprite;
        public Sprite disabledSprite;
    }

    public class Selectable : Behaviour
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }

        public bool interactable { get; set; } = true;
        public Graphic targetGraphic { get; set; }
        public Transition transition { get; set; } = Transition.ColorTint;
        public SpriteState spriteState { get; set; }

        internal virtual void Click() { }
    }

    public class Button : Selectable
    {
        public UnityEvent onClick { get; } = new UnityEvent();

        internal override void Click() => onClick.Invoke();
    }

    public class Toggle : Selectable
    {
        private bool itsIsOn;

        public Graphic graphic { get; set; }
        public UnityEvent<bool> onValueChanged { get; } = new UnityEvent<bool>();

        public bool isOn
        {
            get { return itsIsOn; }
            set {
                if (itsIsOn != value) {
                    itsIsOn = value;
                    onValueChanged.Invoke(value);
                }
            }
        }

        public void SetIsOnWithoutNotify(bool theValue) => itsIsOn = theValue;
        internal override void Click() => isOn = !isOn;
    }

    public class Slider : Selectable
    {
        private float itsValue;

        public float minValue { get; set; }
        public float maxValue { get; set; } = 1f;
        public bool wholeNumbers { get; set; }
        public UnityEvent<float> onValueChanged { get; } = new UnityEvent<float>();

        public float value
        {
            get { return itsValue; }
            set {
                var clamped = System.Math.Clamp(wholeNumbers ? Mathf.RoundToInt(value) : value, minValue, maxValue);
                if (itsValue != clamped) {
                    itsValue = clamped;
                    onValueChanged.Invoke(clamped);
                }
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    using UnityEngine.UI;

    // The player's pointer: a click or a drag reaches its target only while this is enabled
    // and the target is active and interactable.
    public class EventSystem : Behaviour
    {
        public void Click(Selectable theTarget)
        {
            if (Reaches(theTarget)) {
                theTarget.Click();
            }
        }

        public void Drag(Slider theSlider, float theValue)
        {
            if (Reaches(theSlider)) {
                theSlider.value = theValue;
            }
        }

        /// <summary>
        /// The target is given directly, while Unity's EventSystem delivers a pointer event only to
        /// what a raycast hits under the pointer, so overlapping UI that would block a click there
        /// does not block it here.
        /// </summary>
        private bool Reaches(Selectable theTarget) => isActiveAndEnabled && theTarget.isActiveAndEnabled && theTarget.interactable;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Graphic
    {
        public string text { get; set; }
    }
}

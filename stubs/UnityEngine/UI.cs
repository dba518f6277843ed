// Stand-in for Unity's UI: Text, Image, Button with onClick, Toggle, and the events they raise.
// Nothing is drawn; each keeps its values, and the host's `screen` prints the texts.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal abstract UnityEventBase Copy();
    }

    public class UnityEvent : UnityEventBase
    {
        List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void RemoveListener(UnityAction call) { calls.Remove(call); }
        public void RemoveAllListeners() { calls.Clear(); }
        public void Invoke() { foreach (UnityAction call in calls.ToArray()) call(); }
        internal override UnityEventBase Copy()
        {
            var copy = (UnityEvent)MemberwiseClone();
            copy.calls = new List<UnityAction>(calls);
            return copy;
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { calls.Remove(call); }
        public void RemoveAllListeners() { calls.Clear(); }
        public void Invoke(T0 arg) { foreach (UnityAction<T0> call in calls.ToArray()) call(arg); }
        internal override UnityEventBase Copy()
        {
            var copy = (UnityEvent<T0>)MemberwiseClone();
            copy.calls = new List<UnityAction<T0>>(calls);
            return copy;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public bool raycastTarget { get; set; } = true;
        public Material material { get; set; }
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text { get; set; } = "";
        public int fontSize { get; set; } = 14;
        public TextAnchor alignment { get; set; }
        public Font font { get; set; }
        public FontStyle fontStyle { get; set; }
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite { get; set; }
        public Sprite overrideSprite { get; set; }
        public float fillAmount { get; set; } = 1f;
        public Type type { get; set; }
        public bool preserveAspect { get; set; }
        public void SetNativeSize() { }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
        public Graphic targetGraphic { get; set; }
        public Image image { get { return GetComponent<Image>(); } }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        bool on = true;
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        public bool isOn
        {
            get { return on; }
            set { if (on != value) { on = value; onValueChanged.Invoke(value); } }
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public float value { get; set; }
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1f;
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
    }

    public class ScrollRect : Behaviour
    {
        public RectTransform content { get; set; }
        public Vector2 normalizedPosition { get; set; }
        public float verticalNormalizedPosition { get; set; }
        public float horizontalNormalizedPosition { get; set; }
    }

    public class Scrollbar : Selectable
    {
        public float value { get; set; }
    }

    public class Mask : Behaviour { }
    public class GraphicRaycaster : Behaviour { }
    public class LayoutGroup : Behaviour { }
    public class GridLayoutGroup : LayoutGroup { }
    public class ContentSizeFitter : Behaviour { }
}

namespace UnityEngine
{
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}

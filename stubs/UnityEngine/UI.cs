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
        public void RemoveAllListeners() { calls.Clear(); }
        public void Invoke() { foreach (UnityAction call in calls.ToArray()) call(); }
        internal override UnityEventBase Copy()
        {
            var copy = (UnityEvent)MemberwiseClone();
            // Listeners added with AddListener are carried into the copy, so a cloned button keeps
            // them, whereas Unity's Instantiate copies only persistent calls and leaves runtime
            // listeners behind.
            copy.calls = new List<UnityAction>(calls);
            return copy;
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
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
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
        public TextAnchor alignment { get; set; }
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
    }

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
        /// <summary>The image the button draws with: the Image on its object.</summary>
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
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
    }

    public class GraphicRaycaster : Behaviour { }
}

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}

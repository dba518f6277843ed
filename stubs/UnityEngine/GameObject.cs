// Stand-in for the Unity engine: GameObject, Component, Behaviour and Transform with parent and
// children, names, tags, GetComponent(s), Find and SetActive. Not a rebuild of the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool kept;
        internal bool asset;

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            this.asset = asset;
            Attach(new RectTransform());
            transform = (Transform)components[0];
            if (!asset) Engine.objects.Add(this);
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && !asset && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == active) return;
            bool was = activeInHierarchy;
            active = value;
            if (activeInHierarchy != was)
            {
                if (was) Engine.Deactivated(this); else Engine.Activated(this);
            }
        }

        public bool CompareTag(string t) { return tag == t; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (activeInHierarchy && c is MonoBehaviour m) Engine.Wake(m);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList()) Engine.Send(m, methodName, value);
        }

        public static GameObject Find(string name)
        {
            return Engine.Objects(true).FirstOrDefault(g => g.name == name);
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go?.transform; } }
        public override string name { get { return go != null ? go.name : base.name; } set { if (go != null) go.name = value; else base.name = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return go.GetComponent(type); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (value == isEnabled) return;
                isEnabled = value;
                if (this is MonoBehaviour m && go != null && go.activeInHierarchy)
                {
                    if (value) Engine.Wake(m); else Engine.Send(m, "OnDisable", null);
                }
            }
        }
        public bool isActiveAndEnabled { get { return isEnabled && go != null && go.activeInHierarchy; } }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }
        public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }
        public Vector3 up { get { return localRotation * Vector3.up; } }

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        public int childCount { get { return children.Count; } }

        public void SetParent(Transform newParent) { SetParent(newParent, true); }
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == parentTransform) return;
            bool was = gameObject.activeInHierarchy;
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays) position = world;
            bool now = gameObject.activeInHierarchy;
            if (was != now)
            {
                if (now) Engine.Activated(gameObject); else Engine.Deactivated(gameObject);
            }
        }

        public Transform GetChild(int index) { return children[index]; }

        public void Translate(Vector3 delta) { localPosition += delta; }
        public void Translate(Vector3 delta, Space relativeTo) { localPosition += delta; }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
    }

    public enum Space { World, Self }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = value; } }
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 offsetMin { get; set; }
        public Vector2 offsetMax { get; set; }

        /// <summary>The corners of the rectangle around the position, sizeDelta wide and high, from the bottom left clockwise.</summary>
        public void GetWorldCorners(Vector3[] corners)
        {
            Vector3 p = position;
            float w = sizeDelta.x / 2, h = sizeDelta.y / 2;
            corners[0] = new Vector3(p.x - w, p.y - h, p.z);
            corners[1] = new Vector3(p.x - w, p.y + h, p.z);
            corners[2] = new Vector3(p.x + w, p.y + h, p.z);
            corners[3] = new Vector3(p.x + w, p.y - h, p.z);
        }
    }
}

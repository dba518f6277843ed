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
        public int layer { get; set; }
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] types) : this(name, false)
        {
            foreach (Type t in types) AddComponent(t);
        }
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
        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return Engine.Hierarchy(this).Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList()) Engine.Send(m, methodName, value);
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string[] path = name.Trim('/').Split(new[] { '/' }, 2);
                return Engine.Objects(true).Where(g => g.transform.parent == null && g.name == path[0])
                    .Select(g => g.transform.Find(path[1])).FirstOrDefault(t => t != null && t.gameObject.activeInHierarchy)?.gameObject;
            }
            return Engine.Objects(true).FirstOrDefault(g => g.name == name);
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Objects(true).Where(g => g.tag == tag).ToArray(); }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go?.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public override string name { get { return go != null ? go.name : base.name; } set { if (go != null) go.name = value; else base.name = value; } }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return go.GetComponent(type); }
        public Component GetComponent(string type) { return go.GetComponent(type); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return go.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
        public bool CompareTag(string t) { return go.CompareTag(t); }
        public void SendMessage(string methodName) { go.SendMessage(methodName, null); }
        public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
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
        public Vector3 eulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }
        public Vector3 lossyScale { get { return localScale; } }
        public Vector3 up { get { return localRotation * Vector3.up; } }
        public Vector3 right { get { return localRotation * Vector3.right; } }
        public Vector3 forward { get { return Vector3.forward; } }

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
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
        public Transform FindChild(string path) { return Find(path); }
        public bool IsChildOf(Transform other)
        {
            for (Transform t = this; t != null; t = t.parentTransform) if (t == other) return true;
            return false;
        }

        public int GetSiblingIndex() { return parentTransform == null ? 0 : parentTransform.children.IndexOf(this); }
        public void SetSiblingIndex(int index)
        {
            if (parentTransform == null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Insert(Math.Max(0, Math.Min(index, parentTransform.children.Count)), this);
        }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
        public void DetachChildren() { foreach (Transform c in children.ToList()) c.SetParent(null); }

        public void Translate(Vector3 delta) { localPosition += delta; }
        public void Translate(Vector3 delta, Space relativeTo) { localPosition += delta; }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        public void Rotate(Vector3 euler) { eulerAngles += euler; }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        public void LookAt(Transform target) { }
        public Vector3 TransformPoint(Vector3 p) { return position + p; }
        public Vector3 InverseTransformPoint(Vector3 p) { return p - position; }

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
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Rect rect { get { return new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y); } }
    }
}

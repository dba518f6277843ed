// Stand-in for the Unity engine: Object with Unity's null for destroyed objects, Instantiate,
// Destroy, DontDestroyOnLoad and the Find functions. Not a rebuild of the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }
        public override string ToString() { return name; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (obj) Engine.ScheduleDestroy(obj, t); }
        public static void DestroyImmediate(Object obj) { if (obj) Engine.DestroyNow(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // Unity's DontDestroyOnLoad does nothing for an object that is not a root (it warns),
            // whereas this stub keeps the root of that object's hierarchy and so keeps the whole
            // tree.
            if (go) go.transform.root.gameObject.kept = true;
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = (T)Clone(original, null);
            Transform t = (copy as GameObject)?.transform ?? (copy as Component)?.transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }
        public static Object Instantiate(Object original) { return Clone(original, null); }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T), false).Cast<T>().ToArray(); }
        public static Object[] FindObjectsOfType(Type type, bool includeInactive)
        {
            return Engine.Objects(!includeInactive).SelectMany(g => type == typeof(GameObject) ? new Object[] { g } : g.components.Where(type.IsInstanceOfType).ToArray()).ToArray();
        }

        // A copy of a GameObject with its children, its components and their field values; references
        // inside the copied hierarchy point at the copies, as Unity does.
        static Object Clone(Object original, Transform parent)
        {
            if (original is GameObject || original is Component)
            {
                GameObject source = original as GameObject ?? ((Component)original).gameObject;
                var map = new Dictionary<Object, Object>();
                GameObject copy = CopyHierarchy(source, map);
                copy.name = source.name + "(Clone)";
                foreach (var pair in map.ToList())
                    if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
                copy.transform.SetParent(parent, false);
                if (copy.activeInHierarchy) Engine.Activated(copy);
                return map[original];
            }
            var asset = (Object)Activator.CreateInstance(original.GetType(), true);
            CopyFields(original, asset, new Dictionary<Object, Object>());
            asset.name = original.name + "(Clone)";
            return asset;
        }

        static GameObject CopyHierarchy(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.active = source.activeSelf;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var made = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(made);
                map[c] = made;
            }
            foreach (Transform child in source.transform)
                CopyHierarchy(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        static readonly Type[] engineBases = { typeof(Object), typeof(Component), typeof(MonoBehaviour) };

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            // This copies every instance field, including private fields and fields marked
            // NonSerialized, down to the engine base types, whereas Unity's Instantiate copies
            // only the fields it serializes.
            for (Type t = from.GetType(); t != null && !engineBases.Contains(t); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return !ReferenceEquals(o, null) && map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Events.UnityEventBase e) return e.Copy();
            if (value is Array array && !(value is string))
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            // Any other reference value, such as an instance of a plain serializable class, is
            // shared between the original and the copy here, whereas Unity gives the copy its own
            // instance.
            return value;
        }
    }
}

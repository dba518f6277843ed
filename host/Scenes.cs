// The scenes, which are not written: for each scene name the code loads, the game's root components
// in it, and how a saved scene would fill their fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host
{
    /// <summary>A root component of a scene and what the scene sets on it.</summary>
    public class Root
    {
        public Type Type;
        /// <summary>The root object starts inactive.</summary>
        public bool Inactive;
        /// <summary>Plain GameObject fields that start active (the others start closed).</summary>
        public string[] Open = new string[0];
        /// <summary>The length of each array or list field that the code indexes.</summary>
        public Dictionary<string, int> Lengths = new Dictionary<string, int>();
        /// <summary>The assets in list fields, as the scene lists them.</summary>
        public Dictionary<string, Func<Object[]>> Assets = new Dictionary<string, Func<Object[]>>();

        public Root(Type type) { Type = type; }
    }

    public static class Scenes
    {
        public static readonly string[] BuildOrder = { "Loading", "Menu", "SelectLevel", "GamePlay", "Online" };

        public static readonly Dictionary<string, Root[]> Table = new Dictionary<string, Root[]>
        {
            ["Loading"] = new[] { new Root(typeof(DataSocial)), new Root(typeof(LoadingScreen)) },
            ["Menu"] = new[] { new Root(typeof(UIShowControl)), new Root(typeof(DialogSocial)) },
            ["SelectLevel"] = new Root[0],
            ["GamePlay"] = new Root[0],
            ["Online"] = new Root[0],
        };

        /// <summary>The plain GameObject fields filled in the scenes so far: the panels and popups.</summary>
        public static readonly List<GameObject> Panels = new List<GameObject>();

        static readonly Assembly game = typeof(Constants).Assembly;

        /// <summary>Creates the scene's roots inactive, fills their fields, then activates them.</summary>
        public static void Build(string scene)
        {
            Panels.RemoveAll(p => !p);
            if (!Table.TryGetValue(scene, out Root[] roots)) throw new ArgumentException("No scene named " + scene);
            var made = new List<(Component, Root)>();
            foreach (Root root in roots)
            {
                var go = new GameObject(root.Type.Name);
                go.SetActive(false);
                made.Add((go.AddComponent(root.Type), root));
            }
            foreach (var (component, root) in made) Fill(component, root);
            foreach (var (component, root) in made)
                if (!root.Inactive) component.gameObject.SetActive(true);
        }

        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t.Assembly == game; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(HideInInspector)) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly)
                        yield return f;
        }

        static void Fill(Component owner, Root spec)
        {
            foreach (FieldInfo f in SerializedFields(owner.GetType()))
            {
                Type type = f.FieldType;
                object value = f.GetValue(owner);
                spec.Lengths.TryGetValue(f.Name, out int length);
                if (type.IsArray && Fillable(type.GetElementType()))
                {
                    var old = value as Array;
                    var array = Array.CreateInstance(type.GetElementType(), Math.Max(length, old?.Length ?? 0));
                    for (int i = 0; i < array.Length; i++)
                        array.SetValue(i < old?.Length && old.GetValue(i) is Object o && o ? o : Make(type.GetElementType(), f.Name + "[" + i + "]", owner, spec), i);
                    f.SetValue(owner, array);
                }
                else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
                {
                    var list = (IList)(value ?? Activator.CreateInstance(type));
                    if (spec.Assets.TryGetValue(f.Name, out Func<Object[]> assets)) foreach (Object asset in assets()) list.Add(asset);
                    for (int i = list.Count; i < length && Fillable(type.GetGenericArguments()[0]); i++)
                        list.Add(Make(type.GetGenericArguments()[0], f.Name + "[" + i + "]", owner, spec));
                    f.SetValue(owner, list);
                }
                else if (Fillable(type) && !(value is Object existing && existing))
                {
                    f.SetValue(owner, Make(type, f.Name, owner, spec));
                }
                else if (value == null && type.IsClass && type.IsDefined(typeof(SerializableAttribute)) && type != typeof(string) && type.GetConstructor(Type.EmptyTypes) != null)
                {
                    f.SetValue(owner, Activator.CreateInstance(type));
                }
            }
        }

        static bool Fillable(Type type)
        {
            return typeof(Object).IsAssignableFrom(type) && !type.IsAbstract && (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) || type.Assembly != game);
        }

        static Object Make(Type type, string name, Component owner, Root spec)
        {
            if (type == typeof(GameObject))
            {
                var panel = new GameObject(name);
                panel.SetActive(spec.Open.Contains(name));
                panel.transform.SetParent(owner.transform, false);
                Panels.Add(panel);
                return panel;
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                if (type.Assembly == game && Object.FindObjectsOfType(type, true).FirstOrDefault() is Component found) return found;
                var child = new GameObject(name);
                child.transform.SetParent(owner.transform, false);
                Component made = child.AddComponent(type);
                if (type.Assembly == game) Fill(made, Table.Values.SelectMany(r => r).FirstOrDefault(r => r.Type == type) ?? new Root(type));
                return made;
            }
            var blank = (Object)Activator.CreateInstance(type, true);
            blank.name = name;
            return blank;
        }
    }
}

// Stand-in for the Unity engine: components that keep their values (Animator keeps its parameters and
// the state last played; audio keeps its settings and plays nothing; physics bodies and colliders
// hold values and simulate nothing), and the attributes the game's fields carry.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        /// <summary>The state last played, or the trigger last set.</summary>
        public string state { get; private set; } = "";

        public void Play(string stateName) { state = stateName; }
        public void SetTrigger(string name) { parameters[name] = true; state = name; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) && v is float f ? f : 0f; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public float spatialBlend { get; set; }
        public float panStereo { get; set; }
        public float dopplerLevel { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public AudioRolloffMode rolloffMode { get; set; }
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        /// <summary>
        /// The delay is ignored here and the clip counts as playing at once, while Unity starts it
        /// only after delay seconds.
        /// </summary>
        public void PlayDelayed(float delay) { Play(); }
        public void Stop() { isPlaying = false; }
    }

    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    public class AudioListener : Behaviour
    {
        public static bool pause { get; set; }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Any Camera found is returned, with no regard to tags, while Unity returns the first
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
    }

    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public static void ForceUpdateCanvases() { }
    }

    public class Renderer : Component { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        /// <summary>
        /// The force goes straight into velocity, ignoring mass and the physics step, while Unity
        /// divides it by mass and applies it over the step.
        /// </summary>
        public void AddForce(Vector2 force) { velocity += force; }
    }

    public class Collider2D : Behaviour
    {
    }

    public class CircleCollider2D : Collider2D { }

    public class Collision2D
    {
        public Collider2D collider { get; set; }
        public GameObject gameObject { get { return collider?.gameObject; } }
        public Transform transform { get { return collider?.transform; } }
    }

    public struct LayerMask
    {
        /// <summary>
        /// Every name gives layer 0 here, while Unity gives -1 for a name that is not a defined
        /// layer.
        /// </summary>
        public static int NameToLayer(string layerName) { return 0; }
    }

    public static class Physics2D
    {
        /// <summary>No physics runs: nothing is found.</summary>
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) { return null; }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
    }
}

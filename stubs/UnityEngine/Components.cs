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
        public float speed { get; set; } = 1f;
        /// <summary>The state last played, or the trigger last set.</summary>
        public string state { get; private set; } = "";

        public void Play(string stateName) { state = stateName; }
        public void Play(string stateName, int layer) { Play(stateName); }
        public void Play(string stateName, int layer, float normalizedTime) { Play(stateName); }
        public void SetTrigger(string name) { parameters[name] = true; state = name; }
        public void ResetTrigger(string name) { parameters.Remove(name); }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && v is bool b && b; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) && v is int i ? i : 0; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) && v is float f ? f : 0f; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool mute { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get; private set; }
        public float spatialBlend { get; set; }
        public float dopplerLevel { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public AudioRolloffMode rolloffMode { get; set; }
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void UnPause() { isPlaying = clip != null; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    public class AudioListener : Behaviour
    {
        public static bool pause { get; set; }
        public static float volume { get; set; } = 1f;
    }

    public class Camera : Behaviour
    {
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }
        public float orthographicSize { get; set; } = 5f;
        public Color backgroundColor { get; set; }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
        public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
        public Vector3 WorldToViewportPoint(Vector3 p) { return p; }
        public Vector3 ViewportToWorldPoint(Vector3 p) { return p; }
    }

    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public static void ForceUpdateCanvases() { }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public Material material { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
    }

    public class MeshRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1f;
        public bool isKinematic { get; set; }
        public bool simulated { get; set; } = true;
        public void AddForce(Vector2 force) { velocity += force; }
        public void AddForce(Vector2 force, ForceMode2D mode) { velocity += force; }
    }

    public enum ForceMode2D { Force = 0, Impulse = 1 }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
    }

    public class PolygonCollider2D : Collider2D { }

    public class Collision2D
    {
        public Collider2D collider { get; set; }
        public GameObject gameObject { get { return collider?.gameObject; } }
        public Transform transform { get { return collider?.transform; } }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static int GetMask(params string[] layerNames) { return 0; }
        public static int NameToLayer(string layerName) { return 0; }
    }

    public static class Physics2D
    {
        /// <summary>No physics runs: nothing is found.</summary>
        public static Collider2D OverlapCircle(Vector2 point, float radius) { return null; }
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) { return null; }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute { public TextAreaAttribute() { } public TextAreaAttribute(int min, int max) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName { get; set; }
        public string fileName { get; set; }
        public int order { get; set; }
    }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}

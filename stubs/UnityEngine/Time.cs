// Stand-in for the Unity engine: Time, driven by Engine.Frame, and Input, fed by the host.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = Engine.FrameStep;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
        public static int frameCount { get; private set; }
        static float levelLoadTime;

        internal static void Advance(float step)
        {
            frameCount++;
            unscaledDeltaTime = step;
            deltaTime = step * timeScale;
            time += deltaTime;
            unscaledTime += step;
            realtimeSinceStartup += step;
        }

        internal static void LevelLoaded() { levelLoadTime = time; }

        internal static void Reset()
        {
            timeScale = 1f;
            deltaTime = unscaledDeltaTime = time = unscaledTime = realtimeSinceStartup = levelLoadTime = 0f;
            frameCount = 0;
        }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        /// <summary>Presses a key for the next frame, as the host's `key` command does.</summary>
        public static void Press(KeyCode key) { down.Add(key); }
        internal static void EndFrame() { down.Clear(); }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return down.Contains(key); }
        public static bool GetKey(KeyCode key) { return down.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static int touchCount { get { return 0; } }
    }

    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32 }

    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarning(object message) { Log("Warning: " + message); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Log("Error: " + message); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void LogException(System.Exception exception)
        {
            Engine.ExceptionCount++;
            Log("Exception: " + exception);
        }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static bool isDebugBuild { get { return false; } }
    }
}

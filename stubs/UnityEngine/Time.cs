// Stand-in for the Unity engine: Time, driven by Engine.Frame, and Input, fed by the host.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float step)
        {
            frameCount++;
            unscaledDeltaTime = step;
            deltaTime = step * timeScale;
            time += deltaTime;
            // This moves only by the frame step, whereas in Unity realtimeSinceStartup reads the
            // real clock and also changes during a frame.
            realtimeSinceStartup += step;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            deltaTime = unscaledDeltaTime = time = realtimeSinceStartup = 0f;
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
    }

    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32 }

    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
        public static void LogException(System.Exception exception)
        {
            Engine.ExceptionCount++;
            Log("Exception: " + exception);
        }
    }
}

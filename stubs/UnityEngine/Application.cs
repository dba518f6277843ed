// Stand-in for the Unity engine: Application (persistentDataPath from the setting GAME_DATA, OpenURL
// and Quit print what they do), Handheld (a vibration prints), Screen, ScreenCapture (nothing is drawn: a blank
// texture of the screen's size) and Resources (text files from the game's Resources folder;
// art that has no file is a blank placeholder named after its path).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Handheld
    {
        public static void Vibrate() { Debug.Log("Vibrate"); }
    }

    public static class Application
    {
        public static string persistentDataPath
        {
            get { return Path.GetFullPath(Environment.GetEnvironmentVariable("GAME_DATA") is string d && d != "" ? d : "data"); }
        }
        public static string identifier { get { return "com.galaxy.shooter"; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        public static SystemLanguage systemLanguage
        {
            get
            {
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "vi": return SystemLanguage.Vietnamese;
                    case "fr": return SystemLanguage.French;
                    case "ja": return SystemLanguage.Japanese;
                    case "id": return SystemLanguage.Indonesian;
                    case "zh": return CultureInfo.CurrentUICulture.Name.Contains("Hant") || CultureInfo.CurrentUICulture.Name.EndsWith("TW") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                    default: return SystemLanguage.English;
                }
            }
        }

        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.QuitRequested = true;
        }

        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum SystemLanguage { Chinese = 6, English = 10, French = 14, Indonesian = 20, Japanese = 22, Vietnamese = 39, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }

    public static class Screen
    {
        public static int width { get { return 720; } }
        public static int height { get { return 1280; } }
    }

    public static class ScreenCapture
    {
        public static Texture2D CaptureScreenshotAsTexture() { return new Texture2D(Screen.width, Screen.height); }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> placeholders = new Dictionary<string, Object>();

        static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        /// <summary>A TextAsset when the folder has a file of that name, else a blank prefab named after the path.</summary>
        public static Object Load(string path)
        {
            string dir = Path.Combine(Folder, Path.GetDirectoryName(path) ?? "");
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file != null) return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
            if (!placeholders.TryGetValue(path, out Object blank)) placeholders[path] = blank = new GameObject(Path.GetFileName(path), true);
            return blank;
        }
        public static void UnloadUnusedAssets() { }
    }
}

// The player's part: starts the game at a scene, runs frames and carries out the host's commands.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    public static class Player
    {
        /// <summary>
        /// Starts the player afresh and runs its first second: Loading with its kept managers, which
        /// goes on to Menu, or to the scene asked for.
        /// </summary>
        public static void Start(string scene = "Loading")
        {
            Engine.Reset();
            SceneManager.BuildOrder = Scenes.BuildOrder;
            SceneManager.SceneBuilder = Scenes.Build;
            LoadingScreen.SCENE = scene == "Loading" ? "Menu" : scene;
            SceneManager.LoadNow("Loading");
            Run(1f);
        }

        /// <summary>Runs frames for that much time.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds / Engine.FrameStep)); i++) Engine.Frame();
        }

        /// <summary>Carries out one command line; false once the game has quit.</summary>
        public static bool Do(string line, TextWriter output)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return true;
            switch (words[0])
            {
                case "click":
                    Button button = Find(words.ElementAtOrDefault(1))?.GetComponent<Button>();
                    if (button == null || !button.isActiveAndEnabled || !button.interactable) output.WriteLine("no active button " + words.ElementAtOrDefault(1));
                    else
                    {
                        try { button.onClick.Invoke(); }
                        catch (Exception e) { Debug.LogException(e); }
                    }
                    Run(0f);
                    break;
                case "key":
                    Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                    Run(0f);
                    break;
                case "wait":
                    Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "trigger":
                    GameObject target = Find(words.ElementAtOrDefault(1));
                    if (target == null) { output.WriteLine("no active object " + words.ElementAtOrDefault(1)); break; }
                    var other = new GameObject("collider") { tag = words.ElementAtOrDefault(2) ?? "Untagged" };
                    target.SendMessage("OnTriggerEnter2D", other.AddComponent<Collider2D>());
                    UnityEngine.Object.Destroy(other);
                    Run(0f);
                    break;
                case "screen":
                    output.Write(Screen());
                    break;
                case "quit":
                    Engine.Quit();
                    return false;
                default:
                    output.WriteLine("unknown command: " + words[0] + " (click NAME, key KEY, wait SECONDS, trigger NAME TAG, screen, quit)");
                    break;
            }
            if (Engine.QuitRequested)
            {
                Engine.Quit();
                return false;
            }
            return true;
        }

        /// <summary>Each active Text as `name: text`, then `open:` and the active panels.</summary>
        public static string Screen()
        {
            var screen = new StringBuilder();
            screen.AppendLine("scene: " + SceneManager.GetActiveScene().name);
            foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.isActiveAndEnabled))
                screen.AppendLine(text.name + ": " + text.text);
            screen.AppendLine("open: " + string.Join(" ", Scenes.Panels.Where(p => p && p.activeInHierarchy).Select(p => p.name)));
            return screen.ToString();
        }

        /// <summary>The active object named NAME, or PARENT/NAME where the name repeats.</summary>
        static GameObject Find(string path)
        {
            if (path == null) return null;
            string[] parts = path.Split('/');
            return UnityEngine.Object.FindObjectsOfType<Transform>()
                .Where(t => t.gameObject.activeInHierarchy && t.name == parts[parts.Length - 1])
                .FirstOrDefault(t => parts.Length == 1 || (t.parent != null && t.parent.name == parts[parts.Length - 2]))?.gameObject;
        }
    }
}

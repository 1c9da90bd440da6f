using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    /// <summary>The player's commands: click, tap, key, axis, hit, ad, wait, scene, show, prefs.</summary>
    public static class Commands
    {
        /// <summary>A new start of the program in the scene of that name: all scenes registered, the
        /// scene loaded and its first frame run.</summary>
        public static void Start(string scene)
        {
            Engine.Reset();
            Scenes.Register();
            SceneManager.LoadScene(scene);
            Engine.Frame();
        }

        public static void Quit() { Engine.Quit(); }

        public static void Run(string line)
        {
            line = line.Trim();
            if (line == "" || line.StartsWith("#")) return;
            int space = line.IndexOf(' ');
            string command = space < 0 ? line : line.Substring(0, space);
            string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
            string[] words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (command)
            {
                case "click": Click(rest); break;
                case "tap": Engine.Tap(Number(words[0]), Number(words[1])); Engine.Frame(); break;
                case "key": Engine.Press(rest); Engine.Frame(); break;
                case "axis":
                    Engine.SetAxis(rest.Substring(0, rest.LastIndexOf(' ')), Number(words[words.Length - 1]));
                    Engine.Frame();
                    break;
                case "hit": Hit(rest); break;
                case "ad": WatchAd(); break;
                case "wait": Engine.Frames(Number(rest)); break;
                case "scene": SceneManager.LoadScene(rest); Engine.Frame(); break;
                case "show": Show(); break;
                case "prefs": foreach (string pref in PlayerPrefs.Lines()) Console.WriteLine(pref); break;
                default: Console.WriteLine("unknown command: " + command); break;
            }
        }

        static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

        /// <summary>A UI button: its click listeners run when it is active and interactable.</summary>
        static void Click(string name)
        {
            GameObject go = GameObject.Find(name);
            Button button = go == null ? null : go.GetComponent<Button>();
            if (button == null) Console.WriteLine("no active button " + name);
            else if (!button.interactable) Console.WriteLine(name + " is not interactable");
            else button.onClick.Invoke();
        }

        /// <summary>A bullet reaches the active object of that name, which gets OnCollisionEnter unless its
        /// collider is turned off: the first bullet in the air, or else one made for the hit.</summary>
        static void Hit(string name)
        {
            GameObject target = GameObject.Find(name);
            if (target == null)
            {
                Console.WriteLine("no active object " + name);
                return;
            }
            Collider collider = target.GetComponent<Collider>();
            if (collider != null && !collider.enabled)
            {
                Console.WriteLine(name + "'s collider is turned off: the bullet passes");
                return;
            }
            GameObject bullet = GameObject.FindWithTag("Bullet");
            if (bullet == null)
            {
                bullet = new GameObject("Bullet") { tag = "Bullet" };
                UnityEngine.Object.Destroy(bullet);
            }
            target.SendMessage("OnCollisionEnter", new Collision(bullet));
        }

        /// <summary>The player watches the shown ad to its end: the ad network reports it, then one frame runs.</summary>
        static void WatchAd()
        {
            if (SimpleGoogleAdmobScript.Instance == null) Console.WriteLine("no ad shown");
            else SimpleGoogleAdmobScript.Instance.ReportAdCompleted();
            Engine.Frame();
        }

        /// <summary>Prints the scene, the current screen, the active panels (with their shown messages),
        /// buttons and texts, the birds and bullets in the air, and what the last frame's OnGUI drew.</summary>
        static void Show()
        {
            Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
            Console.WriteLine("screen: " + TransitionManager.CurrentScreen);
            List<string> panels = new List<string>(), buttons = new List<string>(), texts = new List<string>();
            GameObject canvas = GameObject.Find("Canvas");
            if (canvas != null)
                foreach (GameObject panel in Active(canvas))
                {
                    List<string> messages = new List<string>();
                    foreach (GameObject child in Active(panel))
                        if (child.GetComponent<Button>() == null && child.GetComponent<Text>() == null) messages.Add(child.name);
                    panels.Add(panel.name + (messages.Count > 0 ? " (" + string.Join(", ", messages) + ")" : ""));
                }
            foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>()) texts.Add(text.name + " = " + text.text);
            foreach (Button button in UnityEngine.Object.FindObjectsOfType<Button>())
            {
                Image image = button.GetComponent<Image>();
                buttons.Add(button.name + (image != null && image.sprite != null ? " [" + image.sprite.name + "]" : ""));
            }
            Console.WriteLine("panels: " + string.Join(", ", panels));
            Console.WriteLine("buttons: " + string.Join(", ", buttons));
            Console.WriteLine("texts: " + string.Join(", ", texts));
            List<string> sky = new List<string>();
            foreach (string tag in new[] { "DuckGroup", "Duck", "Other", "Bullet" })
                foreach (GameObject go in GameObject.FindGameObjectsWithTag(tag)) sky.Add(go.name + " " + go.transform.position);
            Console.WriteLine("sky: " + string.Join(", ", sky));
            Console.WriteLine("time: " + Time.time.ToString("0.0", CultureInfo.InvariantCulture) + " s, timeScale " + Time.timeScale);
            if (Engine.Drawn.Count > 0) Console.WriteLine("gui:");
            foreach (string item in Engine.Drawn) Console.WriteLine("  " + item);
        }

        static IEnumerable<GameObject> Active(GameObject parent)
        {
            for (int i = 0; i < parent.transform.childCount; i++)
                if (parent.transform.GetChild(i).gameObject.activeSelf) yield return parent.transform.GetChild(i).gameObject;
        }
    }
}

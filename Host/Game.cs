// The host: plays Unity's part for the game. It keeps the scene list in build order, runs frames,
// presses the scenes' buttons, holds keys, shoots through the sniper kit and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Host
{
    /// <summary>
    /// Wraps the engine for a line-based driver. Each Run call applies one command, advances
    /// simulated frames, and returns a text dump of the screen.
    /// </summary>
    public class Game
    {
        /// <summary>
        /// Seconds per simulated frame. wait divides its seconds by this, so wait 1 runs 20 frames.
        /// wait 0.01 gives 0.2, which rounds to 0 and is then raised to 1.
        /// </summary>
        public const float FrameTime = 0.05f;

        /// <summary>
        /// The scene list is handed to the engine before Boot. One frame then runs, so the first
        /// Screen call that Program makes comes after a frame.
        /// </summary>
        public Game(string dataPath)
        {
            Engine.scenes = Scenes.List();
            Engine.Boot(dataPath);
            Frame();
        }

        public bool Quit { get { return Engine.quit; } }

        /// <summary>
        /// Split with a count of 2 keeps the rest of the line whole, so names with spaces such as
        /// Main menu work. After the command, frames run until the count is reached or the engine
        /// quits. The reply is any note, a newline, then the screen, for example a note-free 'wait
        /// 0.5' runs 10 frames and returns just the screen.
        /// </summary>
        public string Run(string line)
        {
            var words = line.Trim().Split(' ', 2);
            string rest = words.Length > 1 ? words[1].Trim() : "", note = "";
            int frames = 1;
            switch (words[0])
            {
                case "press":
                    // press takes the first live Button whose object name matches exactly. Several
                    // buttons share a name, such as Main menu on both the result and pause panels,
                    // so whichever Live yields first is clicked.
                    var button = Live<Button>().FirstOrDefault(b => b.name == rest);
                    if (button == null) note = "no button " + rest + " on the screen";
                    else if (!button.interactable) note = rest + " can't be pressed";
                    else button.Click();
                    break;
                case "slide":
                    // The value follows the last space, so a slider's name may itself contain
                    // spaces. With no space, cut is -1, the lookup is skipped and the note reports
                    // no slider. A value that isn't a number makes float.Parse throw out of Run.
                    int cut = rest.LastIndexOf(' ');
                    var slider = cut < 0 ? null : Live<Slider>().FirstOrDefault(s => s.name == rest.Substring(0, cut));
                    if (slider == null) note = "no slider " + rest;
                    else slider.value = float.Parse(rest.Substring(cut + 1), CultureInfo.InvariantCulture);
                    break;
                case "key":
                    // Enum.TryParse without ignoreCase needs the KeyCode member name spelled
                    // exactly. As TryParse allows, numeric text is accepted too.
                    if (Enum.TryParse(rest, out KeyCode key)) Engine.heldKey = key; else note = "no key " + rest;
                    break;
                case "wait":
                    frames = Math.Max(1, (int)Math.Round(double.Parse(rest, CultureInfo.InvariantCulture) / FrameTime));
                    break;
                case "call":
                    note = Call(rest);
                    break;
                case "shoot":
                    note = Shoot(rest);
                    frames = note.Length > 0 ? 1 : 0; // a shot that lands has run its own frame
                    break;
                case "quit":
                    // quit returns before the frame loop, so no frame runs and no screen is
                    // printed.
                    Application.Quit();
                    return "bye";
                default:
                    note = "commands: press NAME, slide NAME VALUE, key NAME, wait SECONDS, call TYPE.METHOD [ARG], shoot ANIMAL PART, quit";
                    break;
            }
            // The loop stops early once Engine.quit is set, so a wait that outlasts a quit ends
            // there.
            for (int i = 0; i < frames && !Quit; i++) Frame();
            return (note.Length > 0 ? note + "\n" : "") + Screen();
        }

        /// <summary>A frame; a scene it loads gets its first frame too, so it shows started.</summary>
        void Frame()
        {
            if (Engine.Frame(FrameTime)) Engine.Frame(FrameTime);
        }

        /// <summary>
        /// Takes the first component of type T from each object Engine.Live yields, and drops
        /// objects that have none.
        /// </summary>
        static IEnumerable<T> Live<T>() { return Engine.Live().Select(g => g.GetComponent<T>()).Where(c => c != null); }

        /// <summary>Calls a public method of an active script that no button reaches.</summary>
        static string Call(string text)
        {
            // Arguments are split on single spaces, so a string argument can't contain one. Each
            // argument that parses as an int is passed as an int, any other as a string. The
            // script is the first live MonoBehaviour whose type name matches. The method is its
            // first public one with that name and that many parameters, invoked inside
            // Engine.Guard.
            var parts = text.Split(' ');
            var name = parts[0].Split('.');
            if (name.Length != 2) return "call TYPE.METHOD [ARG]";
            var script = Engine.Live().SelectMany(g => g.GetComponents<MonoBehaviour>()).FirstOrDefault(s => s.GetType().Name == name[0]);
            var method = script?.GetType().GetMethods().FirstOrDefault(m => m.Name == name[1] && m.GetParameters().Length == parts.Length - 1);
            if (method == null) return "no " + parts[0] + " to call";
            object[] args = parts.Skip(1).Select(a => int.TryParse(a, out int n) ? n : (object)a).ToArray();
            Engine.Guard(() => method.Invoke(script, args));
            return "";
        }

        /// <summary>The player's shot through the sniper kit: its bullet, from the player's spot,
        /// hits the part's collider; when the shot is over, the kit's bullet-time camera sets time
        /// back to its normal speed.</summary>
        string Shoot(string text)
        {
            // The animal is found by name among live objects, and the part must be its direct
            // child. Text without exactly two words finds nothing.
            var parts = text.Split(' ');
            var animal = parts.Length == 2 ? Engine.Live().FirstOrDefault(g => g.name == parts[0]) : null;
            var part = animal == null ? null : Engine.Live().FirstOrDefault(g => g.name == parts[1] && g.transform.parent == animal.transform);
            var collider = part?.GetComponent<Collider>();
            if (collider == null) return "no " + text + " to shoot";
            if (Time.timeScale == 0) return "no shot while the game is paused";
            // Without a playertransform the bullet starts from Vector3.one. The temporary bullet
            // is destroyed after Hit, then one frame runs before timeScale is reset to 1. That
            // frame runs at whatever scale the hit left.
            var player = Live<playertransform>().FirstOrDefault();
            var bullet = new GameObject("Bullet").AddComponent<AS_Bullet>();
            bullet.pointShoot = player ? player.player.position : Vector3.one;
            Engine.Guard(() => bullet.Hit(collider));
            Object.Destroy(bullet.gameObject);
            Frame();
            Time.timeScale = 1;
            return "";
        }

        /// <summary>The scene's name, then each active text, button, image, slider and animal.</summary>
        public string Screen()
        {
            // Roots are copied with ToList before the walk. URLs are printed and then cleared, so
            // each opened URL appears in exactly one screen.
            var s = new StringBuilder("== " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + " ==\n");
            foreach (var root in Engine.roots.ToList()) Show(root, s);
            foreach (var url in Engine.urls) s.Append("open URL " + url + "\n");
            Engine.urls.Clear();
            return s.ToString().TrimEnd();
        }

        static void Show(GameObject go, StringBuilder s)
        {
            // An inactive object hides its whole subtree. A Levels icon prints as one line, for
            // example '[name] open, current**' for an unlocked current level with two stars, and
            // its children are not walked. Any other object prints at most one line, chosen by the
            // first component it has in the order button, text, raw image, image, slider,
            // animation. Its children are then walked.
            if (!go.activeInHierarchy) return;
            var icon = go.GetComponent<Levels>();
            if (icon != null)
            {
                s.Append("[" + go.name + "] " + (icon.LockIcon.activeSelf ? "locked" : "open")
                    + (icon.CurrentLevel.activeSelf ? ", current" : "") + new string('*', icon.Stars.Count(x => x.activeSelf)) + "\n");
                return;
            }
            var button = go.GetComponent<Button>();
            var text = go.GetComponent<Text>();
            var raw = go.GetComponent<RawImage>();
            var slider = go.GetComponent<Slider>();
            var anim = go.GetComponent<Animation>();
            if (button != null) s.Append("[" + go.name + "]" + (button.interactable ? "" : " (can't be pressed)") + "\n");
            else if (text != null) s.Append(go.name + ": " + text.text + "\n");
            else if (raw != null) s.Append("<" + go.name + (raw.texture ? ": " + raw.texture.name : "") + ">\n");
            else if (go.GetComponent<Image>() != null) s.Append("<" + go.name + ">\n");
            else if (slider != null) s.Append(go.name + " = " + slider.value + "\n");
            else if (anim != null) s.Append(Animal(go, anim) + "\n");
            // Children are copied before recursing.
            foreach (var child in go.transform.children.ToList()) Show(child.gameObject, s);
        }

        static string Animal(GameObject go, Animation anim)
        {
            // The playing clip appears in parentheses when it is non-empty. A walk or
            // Health_defined animal adds its health, plus its distance to the first object
            // GameObject.Find returns for dest, with one decimal in invariant culture, for example
            // ', 12.5 from dest'.
            var line = go.name + (anim.playing.Length > 0 ? " (" + anim.playing + ")" : "");
            var w = go.GetComponent<walk>();
            var h = go.GetComponent<Health_defined>();
            if (w != null) line += " health " + w.health;
            if (h != null) line += " health " + h.Health;
            var dest = GameObject.Find("dest");
            if ((w != null || h != null) && dest != null)
                line += ", " + Vector3.Distance(go.transform.position, dest.transform.position).ToString("0.0", CultureInfo.InvariantCulture) + " from dest";
            return line;
        }
    }
}

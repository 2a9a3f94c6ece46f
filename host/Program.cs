/*
 * The start: builds the scenes through the stand-in engine, starts with MeinMenu, then reads one
 * command a line from standard input and prints what changed on screen after it.
 *   <object>.<Method> [argument]   a click on the public method of that object's component
 *   <object> = <text>              types the text into that object's InputField
 *   quit, or the end of input      the game goes to the background and ends
 * A whole number as the first argument seeds the random draws, so that a session can be replayed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static class Program
    {
        /// <summary>
        /// Each object's Look after the last print; the next print compares against it and then
        /// replaces it.
        /// </summary>
        private static Dictionary<GameObject, Look> seen = new Dictionary<GameObject, Look>();
        /// <summary>
        /// Engine.SceneLoads at the last print; it starts at 0, so the first print, after MeinMenu
        /// loads once, opens with the scene header.
        /// </summary>
        private static int scene;

        public static void Main(string[] args)
        {
            // Set before any scene loads, so lines logged in Awake and Start are echoed too.
            Engine.LogWritten = line => Console.WriteLine("log: " + line);
            Scenes.Register();
            // Seeded before the first scene so draws in Awake and Start replay too; a first
            // argument that isn't a whole number leaves the draws unseeded.
            if (args.Length > 0 && int.TryParse(args[0], out int seed)) UnityEngine.Random.InitState(seed);
            Console.WriteLine("save: " + System.IO.Path.Combine(Application.persistentDataPath, "Save.json"));
            Engine.LoadScene("MeinMenu");
            // With nothing seen yet, every visible object counts as appeared, so the whole menu is
            // printed.
            PrintChanges();
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
                Console.WriteLine("> " + line.Trim());
                Run(line.Trim());
                PrintChanges();
            }
            // Every component gets OnApplicationPause(true) in one last frame, after quit or end
            // of input alike.
            Engine.Pause(true);
        }

        private static void Run(string line)
        {
            // Typing is tried first and the name ends at the first '=', so "Panel.Say a=b" types
            // "b" into an object named "Panel.Say a".
            Match typing = Regex.Match(line, @"^(.+?)\s*=\s*(.*)$");
            Match click = Regex.Match(line, @"^(.+?)\.(\w+)(?:\s+(.+))?$");
            if (typing.Success)
            {
                InputField field = Find(typing.Groups[1].Value)?.GetComponent<InputField>();
                if (field == null) Console.WriteLine("no input field '" + typing.Groups[1].Value + "'");
                else Engine.Frame(() => field.text = typing.Groups[2].Value);
                return;
            }
            if (!click.Success)
            {
                Console.WriteLine("unknown command: " + line);
                return;
            }
            GameObject target = Find(click.Groups[1].Value);
            if (target == null)
            {
                Console.WriteLine("no object '" + click.Groups[1].Value + "'");
                return;
            }
            string argument = click.Groups[3].Success ? click.Groups[3].Value.Trim() : null;
            // Components are tried in order; the first with a public instance method of that name
            // and parameter count (one with an argument, none without) takes the click, and no
            // later one is tried, even if the call fails.
            foreach (Component component in target.GetComponents())
            {
                MethodInfo method = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                    .FirstOrDefault(m => m.Name == click.Groups[2].Value && m.GetParameters().Length == (argument == null ? 0 : 1));
                if (method == null) continue;
                // A text that doesn't fit the parameter type stays a string, so Invoke throws and
                // the error is printed below.
                object[] values = argument == null ? new object[0] : new[] { Argument(argument, method.GetParameters()[0].ParameterType) };
                try
                {
                    // Frame ends the frame in its finally, so what the method asked for before
                    // throwing is still done.
                    Engine.Frame(() => method.Invoke(component, values));
                }
                catch (Exception e)
                {
                    Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                    Console.WriteLine("error: " + inner.GetType().Name + ": " + inner.Message);
                }
                return;
            }
            Console.WriteLine("no method '" + click.Groups[2].Value + "' on '" + click.Groups[1].Value + "'");
        }

        private static object Argument(string text, Type type)
        {
            if (type == typeof(int) && int.TryParse(text, out int number)) return number;
            return text;
        }

        /// <summary>An object by its name or its path; a shown one before a hidden one.</summary>
        private static GameObject Find(string name)
        {
            // Names repeat, such as each choice's "Text", so the full path tells them apart.
            List<GameObject> found = Engine.Objects.Where(go => go.name == name || Path(go) == name).ToList();
            // An object active in the hierarchy first, else the first match in creation order,
            // else null.
            return found.FirstOrDefault(go => go.activeInHierarchy) ?? found.FirstOrDefault();
        }

        private static string Path(GameObject go)
        {
            string path = go.name;
            // Prepends each parent's name: Settings under OptionsWindow under Canvas gives
            // "Canvas/OptionsWindow/Settings".
            for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.gameObject.name + "/" + path;
            return path;
        }

        /// <summary>An object as the player meets it: shown or not, its text, picture and sound.</summary>
        private record Look(bool Active, bool Visible, string Text, string Sprite, string Sound, string Path);

        private static Look State(GameObject go)
        {
            string text = go.GetComponent<Text>()?.text ?? go.GetComponent<InputField>()?.text;
            AudioSource audio = go.GetComponent<AudioSource>();
            string sound = audio == null ? null : audio.isPlaying ? "playing " + audio.clip.name : "silent";
            // Active is the object's own flag; Visible is whether it and all its parents are
            // active.
            return new Look(go.activeSelf, go.activeInHierarchy, text, go.GetComponent<Image>()?.sprite?.name, sound, Path(go));
        }

        private static void PrintChanges()
        {
            bool newScene = Engine.SceneLoads != scene;
            if (newScene)
            {
                scene = Engine.SceneLoads;
                Console.WriteLine("== scene " + Engine.ActiveScene + " ==");
            }
            Dictionary<GameObject, Look> now = new Dictionary<GameObject, Look>();
            foreach (GameObject go in Engine.Objects)
            {
                Look look = State(go);
                now[go] = look;
                seen.TryGetValue(go, out Look before);
                // The own flag is reported even under a hidden parent; a new object gets no such
                // line.
                if (before != null && before.Active != look.Active) Console.WriteLine(look.Path + ": " + (look.Active ? "shown" : "hidden"));
                // A hidden object prints nothing more, but its Look is kept, so on showing again
                // its text and picture print anew.
                if (!look.Visible) continue;
                bool appeared = before == null || !before.Visible;
                if (!string.IsNullOrEmpty(look.Text) && (appeared || before.Text != look.Text)) Console.WriteLine(look.Path + ": " + look.Text.Replace("\n", " | "));
                if (look.Sprite != null && (appeared || before.Sprite != look.Sprite)) Console.WriteLine(look.Path + ": picture " + look.Sprite);
                // Sound is compared with the last Look even while hidden, so an unchanged sound
                // isn't repeated on showing.
                if (look.Sound != null && (before == null || before.Sound != look.Sound)) Console.WriteLine(look.Path + ": " + look.Sound);
            }
            // Only objects visible at the last print and gone now count, and none after a scene
            // load, which would list the whole old scene.
            foreach (Look gone in seen.Where(pair => !newScene && !now.ContainsKey(pair.Key) && pair.Value.Visible).Select(pair => pair.Value))
            {
                Console.WriteLine(gone.Path + ": removed");
            }
            seen = now;
        }
    }
}

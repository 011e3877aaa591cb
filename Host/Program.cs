using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using ControlFreak2;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace GameHost
{
    public static class Program
    {
        public static void Main()
        {
            EngineHost.Output = new CollapsingWriter(Console.Out);
            GameSetup.Install();
            SceneManager.LoadScene(0);
            Commands.Run(Console.In);
        }
    }

    // The typed commands: frames, input, UI button clicks, the texts on screen.
    public static class Commands
    {
        public static void Run(TextReader input)
        {
            string line;
            while ((line = input.ReadLine()) != null)
            {
                bool more = Execute(line);
                (EngineHost.Output as CollapsingWriter)?.EndCommand();
                if (!more || Application.QuitRequested) break;
            }
        }

        // Runs one command line; false once it is "quit".
        public static bool Execute(string line)
        {
            line = line.Trim();
            if (line.Length == 0) return true;
            Say("> " + line);
            string[] words = line.Split((char[])null, 3, StringSplitOptions.RemoveEmptyEntries);
            string arg = words.Length > 1 ? words[1] : null;
            switch (words[0])
            {
                case "frames": EngineHost.Frames(arg == null ? 1 : int.Parse(arg)); break;
                case "press": CF2Input.Press(arg); break;
                case "hold": CF2Input.Hold(arg); break;
                case "release": CF2Input.Release(arg); break;
                case "axis":
                    // The name may hold a space ("Mouse X"): the value is the last word.
                    int cut = line.LastIndexOf(' ');
                    CF2Input.SetAxis(line.Substring(5, cut - 5).Trim(), float.Parse(line.Substring(cut + 1), CultureInfo.InvariantCulture));
                    break;
                case "click": Click(arg, words.Length > 2 ? words[2] : null); break;
                case "set": Set(arg, words.Length > 2 ? words[2] : null); break;
                case "show": Show(); break;
                case "quit": return false;
                default: Say("unknown command: " + words[0]); break;
            }
            return true;
        }

        // What a UI button does: a public method on the active component of that type.
        public static void Click(string target, string arg)
        {
            int dot = target == null ? -1 : target.LastIndexOf('.');
            if (dot < 0) { Say("usage: click Type.Method [arg]"); return; }
            string typeName = target.Substring(0, dot), methodName = target.Substring(dot + 1);
            Type type = typeof(MonoBehaviour).Assembly.GetTypes()
                .FirstOrDefault(t => typeof(Component).IsAssignableFrom(t) && (t.Name == typeName || t.FullName == typeName));
            if (type == null) { Say("no type " + typeName); return; }
            Component component = (Component)UnityEngine.Object.FindObjectOfType(type);
            if (component == null) { Say("no active " + typeName); return; }
            int count = arg == null ? 0 : 1;
            MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == count);
            if (method == null) { Say("no method " + typeName + "." + methodName + " taking " + count + " argument(s)"); return; }
            object[] args = count == 0 ? null : new[] { Convert.ChangeType(arg, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
            try { method.Invoke(component, args); }
            catch (TargetInvocationException e) { UnityEngine.Debug.LogException(e.InnerException); }
        }

        // What a toggle or dropdown does: sets the active one on the object of that name ("on"/"off", or an option's index).
        public static void Set(string name, string value)
        {
            foreach (Toggle toggle in UnityEngine.Object.FindObjectsOfType<Toggle>())
                if (toggle.gameObject.name == name) { toggle.isOn = value == "on"; return; }
            foreach (Dropdown dropdown in UnityEngine.Object.FindObjectsOfType<Dropdown>())
                if (dropdown.gameObject.name == name) { dropdown.value = int.Parse(value); return; }
            Say("no active toggle or dropdown " + name);
        }

        // Every active UI Text that shows something, with its object's name.
        public static void Show()
        {
            foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
                if (text.enabled && !string.IsNullOrEmpty(text.text))
                    Say(text.gameObject.name + ": " + text.text.Replace("\n", "\\n"));
        }

        static void Say(string s) { EngineHost.Output.WriteLine(s); }
    }

    // The console log: within one command a line is written the first time only; the repeats are
    // counted and told when the command ends (some scenes log the same error every frame).
    public class CollapsingWriter : TextWriter
    {
        readonly TextWriter m_Out;
        readonly System.Collections.Generic.Dictionary<string, int> m_Seen = new System.Collections.Generic.Dictionary<string, int>();

        public CollapsingWriter(TextWriter output) { m_Out = output; }

        public override System.Text.Encoding Encoding { get { return m_Out.Encoding; } }

        public override void WriteLine(string value)
        {
            int n;
            if (m_Seen.TryGetValue(value, out n)) { m_Seen[value] = n + 1; return; }
            m_Seen[value] = 0;
            m_Out.WriteLine(value);
        }

        public void EndCommand()
        {
            foreach (var line in m_Seen)
                if (line.Value > 0) m_Out.WriteLine("  (repeated " + line.Value + " more times: " + line.Key + ")");
            m_Seen.Clear();
            m_Out.Flush();
        }
    }
}

/*
 * Drives the game from typed commands. Main registers the scene and prefab builders, loads scene
 * 0, then reads standard input line by line. Each nonblank line is echoed and split into words,
 * and Run picks the action by the first word. Tap, key and move call Host.Step afterwards, while
 * select and show act at once. Tap finds a public method by reflection on the components Host.Live
 * returns. Show prints the object trees recursively, with only the transform values and component
 * details that differ from defaults.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Opens the game as the engine would (scene 0), then plays typed commands from standard input, one a
/// line: tap, select, wait, key, move, show.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // The builders are registered before scene 0 is requested, and one Step follows before the
        // first command is read.
        Scenes.Register();
        Host.LoadScene(0);
        Host.Step();
        string line;
        // Reading ends at end of input, when ReadLine returns null.
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length > 0)
            {
                Console.WriteLine("> " + line.Trim());
                // RemoveEmptyEntries collapses repeated spaces, so "wait   2" gives the two words
                // wait and 2, and words[0] always exists because the trimmed line is nonempty.
                Run(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
        }
    }

    /// <summary>
    /// The invariant culture makes "1.5" mean one and a half on any machine locale; unparsable text
    /// throws FormatException.
    /// </summary>
    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "tap":
                // FirstOrDefault gives null when there is no third word, and Tap then looks for a
                // method with no parameters; any words after the third are ignored.
                Tap(words[1], words.Skip(2).FirstOrDefault());
                Host.Step();
                break;
            case "select":
                // GameObject.Find matches by name and returns only active objects, so a hidden
                // object reports as missing.
                GameObject selected = GameObject.Find(words[1]);
                EventSystem.current.SetSelectedGameObject(selected);
                Console.WriteLine(selected == null ? "no active object " + words[1] : "selected " + words[1]);
                break;
            case "wait":
                Host.Run(Number(words[1]));
                break;
            case "key":
                Host.PressKey(Enum.Parse<KeyCode>(words[1]));
                Host.Step();
                break;
            case "move":
                // Only the first object tagged Player is moved, in world coordinates.
                GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
                Host.Step();
                break;
            case "show":
                foreach (GameObject root in Host.Live().Where(g => g.transform.parent == null))
                {
                    Show(root, "");
                }
                Console.WriteLine("credit: " + PlayerPrefsManager.AvailableCredit + "$");
                break;
            default:
                Console.WriteLine("commands: tap <Method> [arg], select <name>, wait <seconds>, key <KeyCode>, move <x> <y> <z>, show");
                break;
        }
    }

    // A button press: the public method on the first active component that has it.
    static void Tap(string method, string arg)
    {
        foreach (Component c in Host.Live().SelectMany(g => g.components))
        {
            // The name match ignores case, and the parameter count must be one when an argument
            // was typed and zero otherwise, so "tap play 3" skips a parameterless Play.
            MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => string.Equals(x.Name, method, StringComparison.OrdinalIgnoreCase) && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m != null)
            {
                try
                {
                    // ChangeType turns the text into the parameter's type, so "3" becomes int 3
                    // for an int parameter; a failed conversion is not a TargetInvocationException
                    // and escapes this catch.
                    m.Invoke(c, arg == null ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) });
                }
                catch (TargetInvocationException e)
                {
                    // Exceptions thrown inside the invoked method arrive wrapped, and only the
                    // inner one is printed.
                    Console.WriteLine("[error] " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
                }
                return;
            }
        }
        Console.WriteLine("no active component has " + method);
    }

    static void Show(GameObject go, string indent)
    {
        Transform t = go.transform;
        string line = indent + go.name + (go.tag == "Untagged" ? "" : " #" + go.tag);
        // The check uses the local offset but prints the world position, so a child at its
        // parent's origin shows no position even when the parent has moved.
        if (t.localPosition.magnitude > 0.001f)
            line += " pos" + t.position;
        if (t.eulerAngles.magnitude > 0.001f)
            line += " rot" + t.eulerAngles;
        if ((t.localScale - Vector3.one).magnitude > 0.001f)
            line += " scale" + t.localScale;
        foreach (Component c in go.components)
        {
            if (c is Text text)
                line += " text \"" + text.text + "\"" + (text.color.a < 1f ? " alpha " + text.color.a.ToString("0.##") : "");
            else if (c is Image image)
                line += (image.sprite == null ? "" : " sprite " + image.sprite.name) + (image.color.a < 1f ? " alpha " + image.color.a.ToString("0.##") : "")
                    + (image.fillAmount < 1f ? " fill " + image.fillAmount.ToString("0.##") : "");
            else if (c is Light light)
                line += " light " + light.intensity;
            else if (c is Renderer renderer)
                line += " color " + renderer.material.color;
            else if (c is AudioSource audio && audio.isPlaying)
                line += " playing" + (audio.clip == null ? "" : " " + audio.clip.name) + (audio.mute ? " (muted)" : "");
        }
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++)
        {
            // An inactive child is left out together with its whole subtree.
            if (t.GetChild(i).gameObject.activeSelf)
                Show(t.GetChild(i).gameObject, indent + "  ");
        }
    }
}

// The start: plays the engine's part. It builds each scene's objects (Scenes.cs), starts in "Main Menu",
// runs frames and reads commands from standard input, one a line, each ending with one frame:
// click <method> [number], wait <seconds>, touch|stay|leave <a> <b> [times], load <scene>, show.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        Start();
        for (string line; (line = Console.ReadLine()) != null;) Run(line);
    }

    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        SceneManager.LoadScene("Main Menu");
        Engine.Frame();
    }

    public static void Run(string line)
    {
        // Splitting on spaces with empty entries dropped lets a command have extra spaces, and a
        // blank line returns here without running a frame.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            switch (words[0])
            {
                // Every argument after the method name is parsed as an int and boxed so reflection
                // can pass it, so "click SelectLevel 3" passes 3; a word that is not a number
                // gives FormatException and "bad command".
                case "click": Click(words[1], words.Skip(2).Select(a => (object)int.Parse(a)).ToArray()); break;
                // Seconds become whole 60-per-second frames, and the loop runs one fewer because
                // the frame at the end of Run is the last: "wait 1" gives 60 frames, 59 here plus
                // that one, and "wait 0" still gives one.
                case "wait": for (int i = (int)Math.Round(float.Parse(words[1]) * 60); i > 1; i--) Engine.Frame(); break;
                case "touch": Meet("OnTriggerEnter", words[1], words[2], 1); break;
                case "stay": Meet("OnTriggerStay", words[1], words[2], words.Length > 3 ? int.Parse(words[3]) : 1); break;
                case "leave": Meet("OnTriggerExit", words[1], words[2], 1); break;
                // The scene name is taken from the rest of the line, not from words[1], so a name
                // with a space such as "Game Play" stays whole.
                case "load": SceneManager.LoadScene(line.Trim().Substring(4).Trim()); break;
                case "show": Show(); break;
                default: Console.WriteLine("unknown command: " + line); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
        {
            Console.WriteLine("bad command: " + line);
        }
        // Each command, unknown and bad ones included, ends with exactly one frame, so a load or
        // an Invoke can fall due in it.
        Engine.Frame();
    }

    /// <summary>A UI button: calls that public method of the scene's behaviour that has it.</summary>
    static void Click(string method, object[] args)
    {
        // Engine.Behaviours lists active objects parents first, so the first behaviour whose own
        // class declares the public method wins; DeclaredOnly keeps inherited methods such as
        // Invoke from matching.
        MonoBehaviour target = Engine.Behaviours.FirstOrDefault(b =>
            b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
        if (target == null) Console.WriteLine("no button for: " + method);
        else Engine.Call(target, method, args);
    }

    /// <summary>Two colliders meet, once or on that many frames, while both are in play.</summary>
    static void Meet(string message, string a, string b, int times)
    {
        // The objects are looked up again on each pass because a trigger or a frame can deactivate
        // or replace them; "stay a b 3" gives three triggers over three frames, two here and one
        // from Run.
        for (int i = 0; i < times; i++)
        {
            GameObject first = Engine.Find(a), second = Engine.Find(b);
            if (first == null || second == null)
            {
                // A miss is printed only on the first pass; a later miss ends the loop silently.
                if (i == 0) Console.WriteLine("not found: " + (first == null ? a : b));
                return;
            }
            Engine.Trigger(message, first, second);
            if (i < times - 1) Engine.Frame();
        }
    }

    static void Show()
    {
        var objects = Engine.Objects;
        Console.WriteLine("scene: " + Engine.scene);
        Console.WriteLine("timeScale: " + Time.timeScale);
        Console.WriteLine("volume: " + AudioListener.volume);
        Console.WriteLine("prefs: " + string.Join(" ", PlayerPrefs.Read().Select(p => p.Key + "=" + p.Value)));
        Console.WriteLine("camera: " + objects.Select(g => g.GetComponent<RCC_Camera>()).FirstOrDefault(c => c != null)?.playerCar?.name);
        // The arrow is reported only while its object is among the active objects, so an inactive
        // or destroyed one prints as empty.
        bool arrowInScene = LookAt.instance != null && objects.Contains(LookAt.instance.gameObject);
        Console.WriteLine("arrow: " + (arrowInScene ? LookAt.instance.target?.name : null));
        foreach (GameObject g in objects)
        {
            int depth = 0;
            // Depth counts the parents, and each level indents two spaces.
            for (Transform t = g.transform.parent; t != null; t = t.parent) depth++;
            string line = new string(' ', 2 * depth) + g.name;
            // "red" is shown only when the colour equals Color.red field by field.
            if (g.GetComponent<Text>() is Text text) line += " \"" + text.text + "\"" + (text.color.Equals(Color.red) ? " red" : "");
            if (g.GetComponent<Image>() is Image image) line += " fill=" + image.fillAmount + (image.enabled ? "" : " disabled");
            if (g.GetComponent<Button>() is Button button) line += " interactable=" + button.interactable;
            if (g.GetComponent<AudioSource>() is AudioSource audio && audio.isPlaying) line += " playing";
            Console.WriteLine(line);
        }
    }
}

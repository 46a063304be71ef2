// The start: builds the game's scenes in code, as the engine would load them, and plays frames from
// typed commands, one a line, until quit or the input's end.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // The value after --seed seeds UnityEngine.Random, so the same seed and the same commands
        // give the same run.
        var seed = Array.IndexOf(args, "--seed");
        if (seed >= 0)
            UnityEngine.Random.InitState(int.Parse(args[seed + 1]));
        Scenes.Register(args.Contains("--phone"));
        // Builds scene 0, the menu; its behaviours get Awake as they are added, and Start only in
        // the first frame a command steps.
        Engine.Open(0);
        string line;
        // Stops once a script calls Application.Quit, at the end of input, or at a line that trims
        // to quit.
        while (!Engine.Quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                // A failing command is reported with its line on standard error; frames it already
                // stepped stay, and the loop goes on.
                Console.Error.WriteLine(line + ": " + e.Message);
            }
    }

    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        float At(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        // A final integer word is the count, else 1: 'frames 10' steps 10 frames, 'frames' steps
        // one.
        var last = words.Length > 1 && int.TryParse(words[^1], out var n) ? n : 1;
        switch (words[0])
        {
            case "frames":
                Frames(last);
                break;
            case "hold":
                // The keys lie between the command and the last word, which is always left out:
                // 'hold W A 10' holds W and A for 10 frames, 'hold W' holds none.
                Engine.Keys.UnionWith(words[1..^1].Select(Enum.Parse<KeyCode>));
                Frames(last);
                Engine.Keys.Clear();
                break;
            case "mouse":
                Engine.Mouse = new Vector3(At(1), At(2), 0);
                break;
            case "click":
                Engine.Mouse = new Vector3(At(1), At(2), 0);
                Engine.MouseHeld = true;
                Frames(1);
                Release();
                break;
            case "drag":
                Engine.MouseHeld = true;
                // last + 1 held frames from start to end: 'drag 0 0 100 0 4' passes x 0, 25, 50,
                // 75 and 100, and the first of them is the press frame.
                for (var i = 0; i <= last; i++)
                {
                    Engine.Mouse = Between(At(1), At(2), At(3), At(4), i, last);
                    Frames(1);
                }

                Release();
                break;
            case "touch":
                for (var i = 0; i <= last + 1; i++)
                {
                    // 'touch 0 0 10 0 2' gives 4 frames: Began at x 0, Moved at 5 and 10, then
                    // Ended at 10.
                    var phase = i == 0 ? TouchPhase.Began : i <= last ? TouchPhase.Moved : TouchPhase.Ended;
                    var position = Between(At(1), At(2), At(3), At(4), Math.Min(i, last), last);
                    Engine.Touches.Add(new Touch { position = position, phase = phase });
                    Frames(1);
                    Engine.Touches.Clear();
                }

                break;
            case "button":
                // Calls the click listeners directly, with no press or raycast, then steps one
                // frame for the scripts to react.
                GameObject.Find(words[1]).GetComponent<Button>().onClick.Invoke();
                Frames(1);
                break;
            case "type":
                // No frame is stepped; the words after the name are joined with single spaces.
                GameObject.Find(words[1]).GetComponent<InputField>().text = string.Join(' ', words[2..]);
                break;
            case "show":
                Console.WriteLine(Engine.Scene);
                Show(words.Length > 1 ? new[] { GameObject.Find(words[1]).transform } : Engine.Roots, "");
                break;
            default:
                throw new ArgumentException("unknown command");
        }
    }

    static void Frames(int count)
    {
        for (var i = 0; i < count && !Engine.Quit; i++)
            Engine.Step();
    }

    // The button goes up for a frame, so that the next press is a new one.
    static void Release()
    {
        Engine.MouseHeld = false;
        Frames(1);
    }

    static Vector3 Between(float x1, float y1, float x2, float y2, int step, int steps) =>
        new Vector3(x1 + (x2 - x1) * step / steps, y1 + (y2 - y1) * step / steps, 0);

    // Name, position, rotation, and the value of a Text, InputField or Slider, as an indented tree.
    static void Show(IEnumerable<Transform> transforms, string indent)
    {
        foreach (var t in transforms)
        {
            var g = t.gameObject;
            var value = g.GetComponent<Text>()?.text ?? g.GetComponent<InputField>()?.text ??
                g.GetComponent<Slider>()?.value.ToString("0.##", CultureInfo.InvariantCulture);
            Console.WriteLine(indent + g.name + " " + t.position + " " + t.rotation.eulerAngles +
                              (value == null ? "" : " \"" + value + "\""));
            Show(t.Cast<Transform>(), indent + "  ");
        }
    }
}

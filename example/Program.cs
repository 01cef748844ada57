using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the game at Menu and plays one step a line: "KEY KEY ... [xN]" holds the keys for N frames,
/// "click OBJECT.METHOD" presses a button. The scene is printed after each step.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Run(Console.In);
    }

    public static void Run(TextReader steps)
    {
        Scenes.Register();
        Engine.Load("Menu");
        Console.Write(Engine.Render());
        for (string step = steps.ReadLine(); step != null && !Engine.quit; step = steps.ReadLine())
        {
            Step(step);
            Console.Write(Engine.Render());
        }
        if (Engine.quit)
            Console.WriteLine("quit");
    }

    public static void Step(string step)
    {
        string[] words = step.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "click")
        {
            string[] button = words[1].Split('.');
            foreach (MonoBehaviour script in GameObject.Find(button[0]).GetComponents<MonoBehaviour>())
                script.GetType().GetMethod(button[1])?.Invoke(script, null);
            Engine.Frame();
            return;
        }
        int frames = 1;
        if (words.Length > 0 && words[^1].StartsWith("x"))
        {
            frames = int.Parse(words[^1].Substring(1));
            words = words[..^1];
        }
        KeyCode[] keys = words.Select(Enum.Parse<KeyCode>).ToArray();
        for (int i = 0; i < frames && !Engine.quit; i++)
            Engine.Frame(keys);
    }
}

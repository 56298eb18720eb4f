using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: builds the main scene, runs its frames and feeds it the input read from standard
/// input, one event a line:
///   press X Y | move X Y | release X Y   the pointer at screen point X,Y (one frame each)
///   wait S                               S seconds of frames
///   print NAME                           where that object is, and under what
/// It prints the sounds played and the Debug.Log lines as they come.
/// </summary>
public static class Program
{
    public const float FrameTime = 1f / 60f;

    public static void Main()
    {
        AudioSource.played += (source, clip) => Console.WriteLine("sound " + clip.name);
        Debug.logged += line => Console.WriteLine("log " + line);
        SceneBuilder.Build();
        Engine.Step(FrameTime);
        Run(Console.In, Console.Out);
    }

    public static void Run(TextReader input, TextWriter output)
    {
        string line;
        while ((line = input.ReadLine()) != null)
        {
            string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0 || w[0].StartsWith("#"))
                continue;
            switch (w[0])
            {
                case "press":
                case "move":
                case "release":
                    Input.SetMouse(new Vector3(Number(w[1]), Number(w[2]), 0), w[0] != "release");
                    Engine.Step(FrameTime);
                    break;
                case "wait":
                    Wait(Number(w[1]));
                    break;
                case "print":
                    string name = line.Trim().Substring(5).Trim();
                    GameObject go = SceneBuilder.Find(name);
                    output.WriteLine(go == null ? name + " not found"
                        : name + " at " + go.transform.position + " under " + (go.transform.parent == null ? "none" : go.transform.parent.name));
                    break;
                default:
                    output.WriteLine("unknown event: " + line);
                    break;
            }
        }
    }

    public static void Wait(float seconds)
    {
        for (float t = 0; t < seconds - 1e-4f; t += FrameTime)
            Engine.Step(FrameTime);
    }

    static float Number(string s)
    {
        return float.Parse(s, CultureInfo.InvariantCulture);
    }
}

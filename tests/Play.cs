using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The engine stand-in is one world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the built scene like a player: the pointer at world points, frames of 1/60 s.
/// </summary>
public static class Play
{
    /// <summary>
    /// The camera's x at a level's left start: the floor's left end plus half the 16:9 view of size 5.9.
    /// </summary>
    public const float LeftStartX = -20 + 5.9f * 16 / 9f;

    public static readonly List<string> Sounds = new List<string>();
    public static readonly List<string> Logs = new List<string>();

    static Play()
    {
        AudioSource.played += (source, clip) => Sounds.Add(clip.name);
        Debug.logged += Logs.Add;
    }

    /// <summary>
    /// The main scene, started (its first frames run).
    /// </summary>
    public static JungangJojulja Start()
    {
        Sounds.Clear();
        Logs.Clear();
        JungangJojulja jj = SceneBuilder.Build();
        Engine.Step(Program.FrameTime);
        return jj;
    }

    /// <summary>
    /// Goes to a level the way its sign does, and waits out the fades.
    /// </summary>
    public static void Visit(string levelName)
    {
        JungangJojulja._Instance.sceneJojulja.MoveNextLevelButton(levelName, SceneData.StartCamPosition.LeftStart);
        Wait(1.5f);
    }

    public static GameObject Find(string name)
    {
        return SceneBuilder.Find(name);
    }

    public static Vector3 Screen(Vector3 world)
    {
        return Camera.main.WorldToScreenPoint(world);
    }

    public static void Press(Vector3 world) { Pointer(world, true); }

    public static void Move(Vector3 world) { Pointer(world, true); }

    public static void Release(Vector3 world) { Pointer(world, false); }

    public static void Tap(Vector3 world) { Press(world); Release(world); }

    /// <summary>
    /// Press on from, move there in a few frames, release.
    /// </summary>
    public static void Drag(Vector3 from, Vector3 to, int steps = 5)
    {
        Press(from);
        for (int i = 1; i <= steps; i++)
            Move(Vector3.Lerp(from, to, (float)i / steps));
        Release(to);
    }

    static void Pointer(Vector3 world, bool button)
    {
        Input.SetMouse((Vector2)Screen(world), button);
        Engine.Step(Program.FrameTime);
    }

    /// <summary>
    /// Presses at from and holds the pointer at the screen's right edge, which scrolls the view to the
    /// level's right end, then releases at to.
    /// </summary>
    public static void CarryRight(Vector3 from, Vector3 to)
    {
        Mouse.Drag(Screen(from), new Vector2(1900, 300), false);
        Wait(1.5f);
        Move(to);
        Release(to);
    }

    public static void Frames(int n)
    {
        for (int i = 0; i < n; i++)
            Engine.Step(Program.FrameTime);
    }

    public static void Wait(float seconds)
    {
        Program.Wait(seconds);
    }
}

/*
 * Exercises the start-up and shared mechanics through the JungangJojulja object that Play.Start
 * returns. That covers level loading, camera bounds and scrolling, the fade and hide-button intro,
 * and mouse and touch input sent to components or to the camera. It also covers picked items
 * lifting and landing, flung toys sliding, sounds and music, particles and the AdsMode framing.
 * Input goes in frame by frame: Mouse calls Input.SetMouse, Touches calls Input.SetTouches, and
 * each lets one Play frame pass per step. Probe records the calls a component receives, and Made
 * records the latest copy of a prefab.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// J01-J07 and J13: the start and the core mechanics, driven like a player on the first floor.
public class CoreJobTests
{
    /// <summary>
    /// One frame after Play.Start, the returned object is the singleton and Floor1 is the current
    /// level. The camera is on floor 0, with x bounds -20 to 20, at (LeftStartX, 3.3, -30), and the
    /// Floor1 music plays on a loop.
    /// </summary>
    [Fact]
    public void J01_Start_LoadsTheFirstLevel_FadesIn_AndRunsTheHideButtonsIntro()
    {
        JungangJojulja jj = Play.Start();
        Play.Frames(1);
        Assert.Same(jj, JungangJojulja._Instance);
        Assert.Equal("Floor1", jj.sceneJojulja.GetCurLevelTransform().name);
        Assert.Equal(0, jj.m_Camera.m_CurrentFloor);
        Assert.Equal((-20f, 20f), (jj.m_Camera.m_MinX, jj.m_Camera.m_MaxX));
        Assert.Equal(new Vector3(Play.LeftStartX, 3.3f, -30), Camera.main.transform.position);
        AudioSource music = jj.Bgm.GetComponent<AudioSource>();
        Assert.Equal("Floor1Music", music.clip.name);
        Assert.True(music.isPlaying && music.loop);
        Assert.Contains("Floor1Music", Play.Sounds);
        Assert.False(jj.m_Camera.curSceneLocked);
        Assert.False(jj.SceneLockCover.activeSelf);

        // The intro starts fully faded, with both hide buttons at local y 400. At 1.2 s the fade
        // is part way (alpha 0.1 to 0.9). By 2.4 s it is clear and both buttons have risen to 600.
        SpriteRenderer fade = Play.Find("FadeFrontSprite").GetComponent<SpriteRenderer>();
        Assert.Equal(1f, fade.color.a);
        Assert.Equal(400f, jj.LeftHideButton.transform.localPosition.y, 3);
        Assert.Equal(400f, jj.RightHideButton.transform.localPosition.y, 3);
        Play.Wait(1.2f);
        Assert.InRange(fade.color.a, 0.1f, 0.9f);
        Play.Wait(1.2f);
        Assert.Equal(0f, fade.color.a);
        Assert.Equal(600f, jj.LeftHideButton.transform.localPosition.y, 3);
        Assert.Equal(600f, jj.RightHideButton.transform.localPosition.y, 3);
    }

    /// <summary>
    /// Two Probes sit on the ball and the second is disabled, so only the first may record. The
    /// two-step drag gives down, one stay per move step, and up. The ball ends at x = -5, one unit
    /// left of its start, which puts that start at -4.
    /// </summary>
    [Fact]
    public void J02_Mouse_PressHoldReleaseReachEachEnabledComponent_EmptySpaceGoesToTheCamera()
    {
        JungangJojulja jj = Play.Start();
        Play.Frames(1);
        GameObject ball = Play.Find("Ball");
        Probe on = ball.AddComponent<Probe>(), off = ball.AddComponent<Probe>();
        off.enabled = false;

        Play.Drag(ball.transform.position, ball.transform.position + Vector3.left, 2);
        Play.Frames(1);
        Assert.Equal(new[] { "down", "stay", "stay", "up" }, on.calls);
        Assert.Empty(off.calls);
        Assert.Equal(-5f, ball.transform.position.x, 3);

        // A mouse drag on empty space, from screen x 1000 to 600, moves the camera more than one
        // unit right.
        Mouse.Drag(new Vector2(1000, 900), new Vector2(600, 900));
        Assert.True(Camera.main.transform.position.x > Play.LeftStartX + 1);

        // The 2 s wait comes before camX is read. After inputs are disabled, neither the ball drag
        // nor the empty-space drag may add Probe calls or move the camera x beyond two decimal
        // places.
        Play.Wait(2);
        jj.m_Inputs.EnableInputs(false);
        float camX = Camera.main.transform.position.x;
        Play.Drag(ball.transform.position, ball.transform.position + Vector3.left);
        Mouse.Drag(new Vector2(1000, 900), new Vector2(600, 900));
        Assert.Equal(4, on.calls.Count);
        Assert.Equal(camX, Camera.main.transform.position.x, 2);
    }

    /// <summary>
    /// On a Handheld device the touch list drives input. Finger 0 begins on the ball while finger 1
    /// begins on empty space. The last touches set stay through the 10 frames, so the probe gets
    /// one stay for the Moved frame, one for the Stationary frame and ten more: 12 in all.
    /// </summary>
    [Fact]
    public void J02_Touches_EachFingerKeepsItsSlot_AndTheCameraTakesAFingerOnEmptySpace()
    {
        JungangJojulja jj = Play.Start();
        Play.Frames(1);
        SystemInfo.deviceType = DeviceType.Handheld;
        GameObject ball = Play.Find("Ball");
        Probe probe = ball.AddComponent<Probe>();
        Vector2 onBall = Play.Screen(ball.transform.position), empty = new Vector2(1000, 900);

        Touches((0, onBall, TouchPhase.Began));
        Touches((0, onBall + new Vector2(-92, 0), TouchPhase.Moved), (1, empty, TouchPhase.Began));
        Touches((0, onBall + new Vector2(-92, 0), TouchPhase.Stationary), (1, empty + new Vector2(-400, 0), TouchPhase.Moved));
        Play.Frames(10);
        Assert.Equal("down", probe.calls[0]);
        Assert.Equal(12, probe.calls.FindAll(c => c == "stay").Count);
        Assert.True(Camera.main.transform.position.x > Play.LeftStartX + 1);
        // The ball follows finger 0's 92 px move left, within 20 px either way, while finger 1's
        // 400 px move scrolls the camera.
        Assert.InRange(Play.Screen(ball.transform.position).x, onBall.x - 112, onBall.x - 72);
        Touches((0, onBall + new Vector2(-92, 0), TouchPhase.Ended), (1, empty + new Vector2(-400, 0), TouchPhase.Ended));
        Assert.Equal("up", probe.calls[probe.calls.Count - 1]);
        int calls = probe.calls.Count;

        // With inputs disabled, a new touch on the ball adds no Probe call.
        jj.m_Inputs.EnableInputs(false);
        Touches((0, Play.Screen(ball.transform.position), TouchPhase.Began));
        Assert.Equal(calls, probe.calls.Count);
    }

    /// <summary>
    /// After the 2.5 s intro, two long leftward drags on empty space, each held 30 frames before
    /// release, push the camera to its right limit.
    /// </summary>
    [Fact]
    public void J03_DraggingEmptySpaceScrollsToTheLevelEnd_TheHideButtonThereGoesDownAndBackUp()
    {
        JungangJojulja jj = Play.Start();
        Play.Wait(2.5f);
        for (int i = 0; i < 2; i++)
        {
            Mouse.Drag(new Vector2(1700, 900), new Vector2(200, 900), false);
            Play.Frames(30);
            Mouse.Release(new Vector2(200, 900));
        }
        Play.Wait(2);
        // The limit is the bound 20 less 5.9 × 16 / 9 ≈ 10.489, so x ≈ 9.511; J13 uses the same
        // form for its view of size 5. At the limit the right hide button has gone down to 400
        // while the left one stays at 600.
        float maxX = 20 - 5.9f * 16 / 9f;
        Assert.Equal(maxX, Camera.main.transform.position.x, 2);
        Assert.Equal(400f, jj.RightHideButton.transform.localPosition.y, 3);
        Assert.Equal(600f, jj.LeftHideButton.transform.localPosition.y, 3);

        // Dragging 400 px back to the right leaves the camera 2 to 6 units short of the limit
        // after 1 s, and the right hide button is back at 600.
        Mouse.Drag(new Vector2(800, 900), new Vector2(1200, 900));
        Play.Wait(1);
        Assert.InRange(Camera.main.transform.position.x, maxX - 6, maxX - 2);
        Assert.Equal(600f, jj.RightHideButton.transform.localPosition.y, 3);
    }

    /// <summary>
    /// The ball is pressed and held at screen (1900, 300). In 0.5 s the view is pushed 5 to 5.5
    /// units right of its start, and the ball stays within 20 px of the pointer's x.
    /// </summary>
    [Fact]
    public void J03_HoldingAnItemNearTheScreenEdge_PushesTheViewAndTheItemStaysUnderTheFinger()
    {
        Play.Start();
        Play.Frames(1);
        GameObject ball = Play.Find("Ball");
        Mouse.Drag(Play.Screen(ball.transform.position), new Vector2(1900, 300), false);
        Play.Wait(0.5f);
        Assert.InRange(Camera.main.transform.position.x, Play.LeftStartX + 5, Play.LeftStartX + 5.5f);
        Assert.InRange(Play.Screen(ball.transform.position).x, 1880, 1920);
    }

    /// <summary>
    /// Two taps and 0.5 s leave the ball resting at y = -1. Pressed at (-4, -1, 0), it lifts 0.2
    /// above the pointer. Moved to (-7, 1), it sits at z = -17, still 0.2 above. Released at (-10,
    /// 2.5), it has not landed; 1 s later it rests on Table under Floor1 at (-10, 1.7, -8.375), and
    /// Landing has played.
    /// </summary>
    [Fact]
    public void J04_APickedItemLifts_FollowsInFront_AndFallsOntoTheTableBelow()
    {
        Play.Start();
        Play.Frames(1);
        GameObject ball = Play.Find("Ball");
        Play.Tap(ball.transform.position);
        Play.Tap(ball.transform.position);
        Play.Wait(0.5f);
        Assert.Equal(-1f, ball.transform.position.y, 3);

        Play.Press(new Vector3(-4, -1, 0));
        // Casting to Vector2 drops z, which comes back as 0, so only the lifted ball's x and y are
        // compared.
        Near(new Vector3(-4, -0.8f), (Vector2)ball.transform.position);
        Play.Move(new Vector3(-7, 1, 0));
        Near(new Vector3(-7, 1.2f, -17), ball.transform.position);
        Play.Move(new Vector3(-10, 2.5f, 0));
        Play.Release(new Vector3(-10, 2.5f, 0));
        Assert.DoesNotContain("Landing", Play.Sounds);

        Play.Wait(1);
        Near(new Vector3(-10, 1.7f, -8.375f), ball.transform.position);
        Assert.Equal("Floor1", ball.transform.parent.name);
        Assert.Contains("Landing", Play.Sounds);
        Assert.Equal("Table", ball.GetComponent<JungryuckMulchae>().GetGroundObject().name);
    }

    /// <summary>
    /// A 160 px mouse fling right, in five 32 px steps, plays SkateBoardOff then SkateBoardOn. The
    /// slide slows: the first 0.1 s covers at least 0.5 units and at most half the 2.5 to 4 units
    /// travelled in 3.1 s. The board moves no further in the next second.
    /// </summary>
    [Fact]
    public void J05_FlungToysSlideOnAndSlowDown_TheTrailToyStaysOnItsTrack_WithSoundsAndAnimations()
    {
        Play.Start();
        Play.Frames(1);
        GameObject board = Play.Find("RollerBoard");
        Vector2 at = Play.Screen(board.transform.position);
        Mouse.Drag(at, at + new Vector2(160, 0));
        Assert.Equal(new[] { "SkateBoardOff", "SkateBoardOn" }, Play.Sounds.FindAll(s => s.StartsWith("SkateBoard")));
        float released = board.transform.position.x;
        Play.Wait(0.1f);
        float early = board.transform.position.x - released;
        Play.Wait(3);
        float total = board.transform.position.x - released;
        Play.Wait(1);
        Assert.InRange(early, 0.5f, total / 2);
        Assert.InRange(total, 2.5f, 4f);
        Assert.Equal(released + total, board.transform.position.x, 3);
        // Handheld lets the same fling come as five 32 px touch moves left, which slide the board
        // more than a unit left in 2 s. Desktop is set again before the mouse drags that follow.
        SystemInfo.deviceType = DeviceType.Handheld;
        at = Play.Screen(board.transform.position);
        Touches((0, at, TouchPhase.Began));
        for (int i = 1; i <= 5; i++)
            Touches((0, at - new Vector2(32 * i, 0), TouchPhase.Moved));
        Touches((0, at - new Vector2(160, 0), TouchPhase.Ended));
        released = board.transform.position.x;
        Play.Wait(2);
        Assert.True(board.transform.position.x < released - 1);
        SystemInfo.deviceType = DeviceType.Desktop;

        // Flung 400 px right and 100 px down, the trail toy is back on its track at exactly (-2,
        // 4, -5.49) 2 s later.
        GameObject train = Play.Find("TrailToy");
        at = Play.Screen(train.transform.position);
        Mouse.Drag(at, at + new Vector2(400, -100));
        Play.Wait(2);
        Assert.Equal(new Vector3(-2, 4, -5.49f), train.transform.position);

        // The wheelchair plays WheelchairDragging while pressed and WheelchairIdle on release,
        // with TouchMetal then TouchUpWheelChair among the sounds.
        GameObject chair = Play.Find("WheelChair");
        Play.Press(chair.transform.position);
        Assert.True(chair.GetComponent<Animation>().IsPlaying("WheelchairDragging"));
        Play.Release(chair.transform.position);
        Assert.True(chair.GetComponent<Animation>().IsPlaying("WheelchairIdle"));
        Assert.Equal(new[] { "TouchMetal", "TouchUpWheelChair" }, Play.Sounds.FindAll(s => s.StartsWith("Touch")));

        // The sliding chair and the tool base are flung like the board and must travel the same
        // 2.5 to 4 units in 3 s.
        foreach (string name in new[] { "SlidingChair", "ToolBase" })
        {
            Transform toy = Play.Find(name).transform;
            at = Play.Screen(toy.position);
            Mouse.Drag(at, at + new Vector2(160, 0));
            released = toy.position.x;
            Play.Wait(3);
            Assert.InRange(toy.position.x - released, 2.5f, 4f);
        }
    }

    /// <summary>
    /// With the list cleared, SoriJongryu.None plays nothing, so only Pick and WaterSplash are
    /// recorded. CreateAudioShot plays Bang as the third entry, from an object under the sounds
    /// component. That object is still there at 0.4 s and destroyed by 0.6 s.
    /// </summary>
    [Fact]
    public void J06_EachSoundPlaysItsClip_AudioShotsVanishAfterTheirClip_EachLevelSwitchesTheMusic()
    {
        JungangJojulja jj = Play.Start();
        Play.Frames(1);
        Play.Sounds.Clear();
        jj.m_Sounds.PlayOneShot(SoriJongryu.Pick);
        jj.m_Sounds.PlayOneShot(SoriJongryu.None);
        jj.m_Sounds.PlayOneShot(SoriJongryu.WaterSplash);
        Assert.Equal(new[] { "Pick", "WaterSplash" }, Play.Sounds);

        GameObject shot = jj.m_Sounds.CreateAudioShot(SoriJongryu.Bang);
        Assert.Equal("Bang", Play.Sounds[2]);
        Assert.Same(jj.m_Sounds.transform, shot.transform.parent);
        Play.Wait(0.4f);
        Assert.True(shot != null);
        Play.Wait(0.2f);
        Assert.True(shot == null);

        // Moving to Floor2 from the left start switches the music within 1.5 s. Floor2Music is
        // then both the music clip and the last sound recorded.
        jj.sceneJojulja.MoveNextLevelButton("Floor2", SceneData.StartCamPosition.LeftStart);
        Play.Wait(1.5f);
        Assert.Equal("Floor2Music", jj.Bgm.GetComponent<AudioSource>().clip.name);
        Assert.Equal("Floor2Music", Play.Sounds[Play.Sounds.Count - 1]);
    }

    /// <summary>
    /// Adding Made to the HealingParticle prefab makes each copy record itself in Made.Last, which
    /// is how the test gets the particle CreateParticle made. It sits at the given (1, 2, -4) after
    /// a frame and is gone 1 s later.
    /// </summary>
    [Fact]
    public void J07_ParticlesAppearAndGo_ALocalOneFollowsItsTarget_CookingSteamRampsUpAndCools()
    {
        JungangJojulja jj = Play.Start();
        Play.Frames(1);
        jj.m_Particles.m_Particles[(int)ParticleJongryu.HealingParticle].AddComponent<Made>();
        jj.m_Particles.CreateParticle(ParticleJongryu.HealingParticle, new Vector3(1, 2, -4), 1);
        GameObject particle = Made.Last;
        Play.Frames(1);
        Assert.Equal(new Vector3(1, 2, -4), particle.transform.position);
        Play.Wait(1);
        Assert.True(particle == null);

        GameObject ball = Play.Find("Ball"), apple = Play.Find("Apple");
        // Each local particle becomes its target's first child. The one under the ball, made with
        // true, stays 0.3 nearer the camera in z while the ball is dragged.
        jj.m_Particles.CreateLocalParticle(ParticleJongryu.CookSmoke, ball.transform, true);
        jj.m_Particles.CreateLocalParticle(ParticleJongryu.CookSmoke, apple.transform, false);
        Transform steam = ball.transform.GetChild(0), cooling = apple.transform.GetChild(0);
        Play.Drag(ball.transform.position, new Vector3(-6, 0, 0));
        Assert.Equal(ball.transform.position + new Vector3(0, 0, -0.3f), steam.position);

        // The rates, read as MinMaxCurve.constant, mirror each other. After 24 frames the true one
        // is 0.8 to 1.0 and the false one 1.0 to 1.2. After 64 frames the true one has reached 2
        // to 2.03 and the false one -0.03 to 0.
        Play.Frames(24);
        Assert.InRange(steam.GetComponent<ParticleSystem>().emission.rate.constant, 0.8f, 1.0f);
        Assert.InRange(cooling.GetComponent<ParticleSystem>().emission.rate.constant, 1.0f, 1.2f);
        Play.Frames(40);
        Assert.InRange(steam.GetComponent<ParticleSystem>().emission.rate.constant, 2f, 2.03f);
        Assert.InRange(cooling.GetComponent<ParticleSystem>().emission.rate.constant, -0.03f, 0f);
    }

    /// <summary>
    /// AdsMode is set after SceneBuilder.Build but before any frame runs. Two frames later the
    /// camera has size 5 and sits at x = -20 + 5 × 16 / 9 ≈ -11.111, y 2.5, z -30.
    /// </summary>
    [Fact]
    public void J13_AdsMode1_FramesTheCameraLowerAndCloser()
    {
        SceneBuilder.Build();
        PlayerPrefs.SetInt("AdsMode", 1);
        Play.Frames(2);
        Assert.Equal(new Vector3(-20 + 5f * 16 / 9f, 2.5f, -30), Camera.main.transform.position);
        Assert.Equal(5f, Camera.main.orthographicSize);
    }

    /// <summary>
    /// Passes when the points are within 0.001 world units. The message prints them with
    /// Vector3.ToString, which rounds to one decimal, so a failing pair can print alike.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 1e-3f, "expected " + expected + ", got " + actual);
    }

    /// <summary>
    /// Replaces the whole touch list in one call, turning each tuple into a Touch with that finger
    /// id, screen position and phase, then runs one frame.
    /// </summary>
    static void Touches(params (int finger, Vector2 position, TouchPhase phase)[] touches)
    {
        Input.SetTouches(System.Array.ConvertAll(touches,
            t => new Touch { fingerId = t.finger, position = t.position, phase = t.phase }));
        Play.Frames(1);
    }
}

/// <summary>
/// Records the presses it is given.
/// </summary>
public class Probe : BaneungMulchae
{
    public List<string> calls = new List<string>();

    /// <summary>
    /// The empty Start replaces the base class's Start, so it does not run on a probe.
    /// </summary>
    protected override void Start() { }

    /// <summary>
    /// Down and up reach the base class first and are then recorded; stay is recorded without
    /// calling the base.
    /// </summary>
    public override void ActionDown(Vector3 p) { base.ActionDown(p); calls.Add("down"); }

    public override void ActionStay(Vector3 p) { calls.Add("stay"); }

    public override void ActionUp(Vector3 p) { base.ActionUp(p); calls.Add("up"); }
}

/// <summary>
/// Put on a prefab: tells the last copy made, and counts them.
/// </summary>
public class Made : MonoBehaviour
{
    /// <summary>
    /// Last and Count are static and shared by every instance; Awake sets them, so Last is the most
    /// recently created copy.
    /// </summary>
    public static GameObject Last;
    public static int Count;

    void Awake() { Last = gameObject; Count++; }
}

/// <summary>
/// The mouse at screen points, one frame each.
/// </summary>
public static class Mouse
{
    /// <summary>
    /// Presses at from for one frame, then moves in equal steps to reach to, one frame each. Unless
    /// release is false, it then lifts the button over two more frames. With the default five steps
    /// that is 8 frames, and 160 px moves 32 px a step.
    /// </summary>
    public static void Drag(Vector2 from, Vector2 to, bool release = true, int steps = 5)
    {
        Set(from, true);
        for (int i = 1; i <= steps; i++)
            Set(Vector2.Lerp(from, to, (float)i / steps), true);
        if (release)
            Release(to);
    }

    /// <summary>
    /// Lifts the button and lets a frame pass, as a finger takes before the next press.
    /// </summary>
    public static void Release(Vector2 at)
    {
        Set(at, false);
        Play.Frames(1);
    }

    static void Set(Vector2 at, bool button)
    {
        Input.SetMouse(at, button);
        Play.Frames(1);
    }
}

/*
 * Plays the fourth floor as a player does: House.Start runs the game, visits Floor4 and clears the
 * sound list, so each test sees only the sounds its own taps and drags make. House's lookups all
 * go through Play.Find by name, taps aim at a collider's bounds centre, and the multi-step moves
 * (holding the bucket, dipping and dragging the mop, stacking sand) live in House so that each
 * test reads as one action per line. Angles are compared with Off, which ignores whole turns.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// J52-J61: the fourth floor's house, toys and drip stand, used like a player does.
public class HouseJobTests
{
    [Fact]
    public void J52_TapsOnTheCabinetFridgeAndRoomDoor_OpenThem_ShowWhatIsInside_AndCloseThemAgain()
    {
        // The first button of the floor's SceneData, hidden while the room door is open.
        Transform button = House.Start().buttonLst[0];
        House.Tap("Cabinet", "Fridge", "RoomDoor");
        Assert.True(House.Get<Animation>("RoomDoor").IsPlaying("Open"));
        Play.Wait(0.5f);
        // Three taps give three opening sounds, in the order tapped.
        Assert.Equal(new[] { "DoorOpen", "FridgeOpen", "DoorOpen" }, Play.Sounds);
        Assert.True(House.On("CabinetOpen") && House.On("FridgeOpen") && House.On("Jar") && House.On("Milk") && House.On("Slippers"));
        Assert.False(House.On("CabinetClosed") || House.On("FridgeClosed") || button.gameObject.activeSelf);

        // Tapping the same three again closes them and shows the closed parts and the button
        // again.
        House.Tap("Cabinet", "Fridge", "RoomDoor");
        Play.Wait(0.5f);
        Assert.False(House.On("CabinetOpen") || House.On("FridgeOpen") || House.On("Jar") || House.On("Milk") || House.On("Slippers"));
        Assert.True(House.On("CabinetClosed") && House.On("FridgeClosed") && button.gameObject.activeSelf);
    }

    [Fact]
    public void J53_TapProps_LightShowPlayAndSoundOnATap()
    {
        House.Start();
        House.Tap("Candle", "Lamp", "NoteBook", "ScheduleNote", "Soup", "OperatingLight", "Truck", "TruckLight", "TruckSmoke", "DripMonitor");
        // The ten taps are expected to give these nine sounds in this order.
        Assert.Equal(new[] { "LightClick", "ReserVationPaper", "ReserVationPaper", "ReserVationPaper", "LightClick", "TruckStart", "Siren", "SteamTrain", "Beef" }, Play.Sounds);
        Assert.True(House.On("fire") && House.On("LampOn") && !House.On("LampOff") && House.On("ViewA") && House.On("drawEasel"));
        Assert.True(House.Get<ParticleSystem>("SoupSteam").isPlaying && House.Get<ParticleSystem>("Smoke").isPlaying);
        Assert.True(House.Get<Animation>("OperatingLight").IsPlaying("LightOn") && House.Get<Animation>("Truck").IsPlaying("TruckAnim"));
        Assert.True(House.Get<Animation>("TruckLight").IsPlaying("TruckLightOn") && House.Get<AudioSource>("TruckLight").loop);
        Transform graph = House.T("Graph");
        // Child 3 of the graph is sampled before and after three frames, so the graph must keep
        // moving.
        float y = graph.GetChild(3).position.y;
        Play.Frames(3);
        Assert.Equal(8, graph.childCount);
        Assert.NotEqual(y, graph.GetChild(3).position.y);
    }

    [Fact]
    public void J54_ClockHands_ShowTheTime_AndFollowItEachSecond()
    {
        House.Start();
        House.ShowsTime();
        // Zeroing both hands shows they are driven again within a second, not only set at start.
        House.T("HoursArm").localEulerAngles = House.T("MinutesArm").localEulerAngles = Vector3.zero;
        Play.Wait(1);
        House.ShowsTime();
    }

    [Fact]
    public void J55_ValveTap_RunsTheSinkWaterWithItsLoop_AndTheBubblesFadeOutAndBackIn()
    {
        House.Start();
        SpriteRenderer bubbles = House.Get<SpriteRenderer>("Bubbles");
        AudioSource water = House.Get<AudioSource>("Valve");
        House.Tap("Valve");
        Play.Frames(8);
        Assert.True(House.Get<SinkDae>("Sink").isWaterOn && House.Get<ParticleSystem>("SinkWaterA").isPlaying && water.isPlaying && water.loop);
        Assert.Equal(new[] { "FaucetOpen", "SinkWater" }, Play.Sounds);
        // After eight frames the bubbles are half faded, with the water loop on.
        Assert.Equal(0.5f, bubbles.color.a, 3);

        House.Tap("Valve");
        Play.Frames(10);
        Assert.False(House.Get<SinkDae>("Sink").isWaterOn || House.Get<ParticleSystem>("SinkWaterB").isPlaying || water.isPlaying);
        // Ten frames after closing, the bubbles are back at full alpha.
        Assert.True(bubbles.color.a > 0.99f);
    }

    [Fact]
    public void J56_BucketHeldUnderTheRunningFaucetFills_AndTheMopDippedInItDripsThreeTimesThenDries()
    {
        House.Start();
        House.Tap("Faucet");
        Assert.True(House.Get<Faucet>("Faucet").isWaterOn && House.Get<ParticleSystem>("FaucetWater").isPlaying);
        // Held under the faucet for 20 frames, the bucket's water rises to local y -0.295.
        House.HoldBucketUnderTheFaucet(20);
        Assert.Equal(-0.295f, House.T("BucketWater").localPosition.y, 3);

        Transform mop = House.T("Mop");
        House.Dip();
        // Once dipped, the mop is parented to the bucket and its wet head shows.
        Assert.Equal("Bucket", mop.parent.name);
        Assert.True(House.On("WetHead"));
        Assert.Equal("WaterSplash", Play.Sounds.Last());
        House.DragMop(5);
        // Five drags give four MopDrip sounds, after which the drops are off.
        Assert.Equal(4, Play.Sounds.Count(s => s == "MopDrip"));
        Assert.False(House.Get<ParticleSystem>("MopDrops").isPlaying);
    }

    [Fact]
    public void J57_DusterFlipsAndDustsWhileHeld_AndTheTowelSpraysWhileHeld()
    {
        House.Start();
        Transform image = House.T("DusterImage");
        Vector3 duster = House.T("Duster").position, towel = House.T("Towel").position;
        Play.Press(duster);
        Play.Frames(30);
        // Held for 30 frames, the duster image has flipped to 180 degrees within half a degree; 30
        // frames after release it is back at 0.
        Assert.InRange(House.Off(image.localEulerAngles.z, 180), 0, 0.5f);
        Assert.True(House.Get<ParticleSystem>("Dust").isPlaying && House.Get<AudioSource>("Duster").isPlaying);
        Play.Release(duster);
        Play.Frames(30);
        Assert.InRange(House.Off(image.localEulerAngles.z, 0), 0, 0.5f);
        Assert.False(House.Get<ParticleSystem>("Dust").isPlaying || House.Get<AudioSource>("Duster").isPlaying);

        Play.Press(towel);
        // The spray is checked at once, without waiting a frame, on press and on release.
        Assert.True(House.Get<ParticleSystem>("Spray").isPlaying);
        Play.Release(towel);
        Assert.False(House.Get<ParticleSystem>("Spray").isPlaying);
    }

    [Fact]
    public void J58_TubeToysReleasedOnEachOther_Stack_AndComeOffWhenTaken()
    {
        House.Start();
        Transform a = House.T("TubeA"), b = House.T("TubeB"), c = House.T("TubeC");
        // Over the table, where a fall would pull the stacked toys down.
        Play.Drag(a.position, a.position + new Vector3(0.4f, 3.5f, 0));
        Play.Wait(1);
        Assert.Equal("Table", a.GetComponent<JungryuckMulchae>().GetGroundObject().name);
        Play.Drag(b.position, a.position + new Vector3(0, 0.1f, 0));
        Play.Drag(c.position, a.position + new Vector3(0, 0.15f, 0));
        Play.Wait(1);
        Assert.Same(a, b.parent);
        // Each stacked tube sits at local (0, 0.5, -0.05) on the one below.
        Assert.Equal(new Vector3(0, 0.5f, -0.05f), b.localPosition);
        Assert.Same(b, c.parent);
        Assert.Equal(new Vector3(0, 0.5f, -0.05f), c.localPosition);

        // Grabbed 0.2 below its pivot and taken far away, b takes c with it and leaves a empty.
        Play.Drag(b.position - new Vector3(0, 0.2f, 0), new Vector3(-9, 28.5f, 0));
        Assert.Equal("Floor4", b.parent.name);
        Assert.Same(b, c.parent);
        Assert.Equal(0, a.childCount);
    }

    [Fact]
    public void J59_SandPiecesReleasedOnTheCastle_StackSmallerAndSmaller()
    {
        House.Start();
        Transform[] sand = House.StackSand(3);
        float size = 0.8f;
        // The expected world scale starts at 0.8 and shrinks by 0.8 each piece: 0.8, 0.64, 0.512.
        for (int i = 0; i < 3; i++, size *= 0.8f)
        {
            // The first piece sits on SandBase, each later one on the piece before.
            Assert.Same(i == 0 ? House.T("SandBase") : sand[i - 1], sand[i].parent);
            Assert.Equal(new Vector3(0, 0.6f, -0.05f), sand[i].localPosition);
            Assert.Equal(size, sand[i].lossyScale.x, 4);
        }
        Assert.Equal(3, Play.Sounds.Count(s => s == "Bang"));
    }

    [Fact]
    public void J60_HeldTouchAcrossTheEasel_PaintsAJoinedLineInTheChosenColour()
    {
        House.Start();
        Transform paper = House.T("Easel").Find("paper");
        House.Tap("PaintRed");
        Vector3 a = House.T("Easel").position - Vector3.right;
        // The touch starts one unit left of the easel and moves right in 0.5 steps to 1.5 with the
        // press held.
        Play.Press(a);
        for (int i = 1; i <= 3; i++)
            Play.Move(a + new Vector3(0.5f * i, 0, 0));
        Play.Release(a + new Vector3(1.5f, 0, 0));
        // The held stroke leaves 23 point sprites on the paper, all red.
        Assert.Equal(23, paper.childCount);
        foreach (Transform point in paper)
            Assert.Equal(new Color(1, 0, 0), point.GetComponent<SpriteRenderer>().color);
        // After the stroke, the easel's current colour is expected to be green or yellow.
        Assert.Contains(House.Get<DrawEasel>("Easel").curColor, new[] { new Color(0, 1, 0), new Color(1, 1, 0) });
    }

    [Fact]
    public void J61_ColourBagReleasedByTheDripPackTintsIt_AndADripLineAttaches()
    {
        House.Start();
        RingerPack pack = House.Get<RingerPack>("DripPack");
        // Both items are let go 1.4 below the pack; each is used up, so Play.Find no longer finds
        // it.
        Vector3 below = pack.transform.position - new Vector3(0, 1.4f, 0);
        Play.Drag(House.T("ColorBag").position, below);
        Play.Drag(House.T("DripLine").position, below);
        Assert.Null(Play.Find("ColorBag"));
        Assert.Null(Play.Find("DripLine"));
        // All six drip parts take the bag's colour.
        foreach (Transform part in new[] { pack.ringerA, pack.ringerB, pack.ringerLine, pack.ringerLine_B, pack.ringerLineB, pack.ringerLineB_B })
            Assert.Equal(new Color(1, 0.5f, 0), part.GetComponent<SpriteRenderer>().color);
        Assert.True(House.On("RingerLine") && !House.On("RingerLineB"));
        Assert.Equal(new[] { "RingerPack", "RingerPacKLine" }, Play.Sounds);
    }
}

/// <summary>
/// The fourth floor, visited from the start, and the moves its tests share.
/// </summary>
static class House
{
    public static SceneData Start()
    {
        Play.Start();
        Play.Visit("Floor4");
        Play.Sounds.Clear();
        return Play.Find("Floor4").GetComponent<SceneData>();
    }

    public static Transform T(string name) => Play.Find(name).transform;

    public static T Get<T>(string name) where T : Component => Play.Find(name).GetComponent<T>();

    /// <summary>
    /// activeSelf reads the object's own flag, whatever its parents' state.
    /// </summary>
    public static bool On(string name) => Play.Find(name).activeSelf;

    public static void Tap(params string[] names)
    {
        foreach (string name in names)
        {
            // Taps each name in turn at the centre of its 2D collider's bounds.
            Play.Tap(Get<Collider2D>(name).bounds.center);
        }
    }

    /// <summary>
    /// Wraps the difference into -180..180 and takes its size: Off(359, 0) gives |Repeat(539, 360)
    /// - 180| = |179 - 180| = 1.
    /// </summary>
    public static float Off(float angle, float to) => Mathf.Abs(Mathf.Repeat(angle - to + 180, 360) - 180);

    public static void ShowsTime()
    {
        System.DateTime t = System.DateTime.Now;
        // The hour hand turns 30 degrees an hour, with minutes and seconds as fractions: at
        // 3:30:00 it is (3 + 0.5) * 30 = 105; the minute hand turns 6 degrees a minute and ignores
        // seconds.
        Assert.InRange(Off(T("HoursArm").localEulerAngles.z, (t.Hour % 12 + t.Minute / 60f + t.Second / 3600f) * 30), 0, 0.02f);
        Assert.InRange(Off(T("MinutesArm").localEulerAngles.z, t.Minute * 6), 0, 0.01f);
    }

    public static void HoldBucketUnderTheFaucet(int frames)
    {
        // Presses the bucket, moves it to (-15.5, 29) under the faucet, holds it there for the
        // given frames, then releases at the same point.
        Play.Press(T("Bucket").position);
        Play.Move(new Vector3(-15.5f, 29, 0));
        Play.Frames(frames);
        Play.Release(new Vector3(-15.5f, 29, 0));
    }

    /// <summary>
    /// The mop taken by its stick, its head moved into the bucket, let go there.
    /// </summary>
    public static void Dip()
    {
        // One unit above the mop's pivot, on its stick.
        Vector3 p = T("Mop").position + Vector3.up;
        Play.Press(p);
        // Shifting the held point by bucket minus head brings the head onto the bucket.
        p += T("Bucket").position - T("MopHead").position;
        Play.Move(p);
        Play.Release(p);
    }

    public static void DragMop(int times)
    {
        for (int i = 0; i < times; i++)
        {
            // The position is read again on each pass, since every drag leaves the mop 2 units
            // further right.
            Vector3 p = T("Mop").position + Vector3.up;
            Play.Drag(p, p + new Vector3(2, 0, 0));
        }
    }

    /// <summary>
    /// The first pieces, each released just above the top of the castle.
    /// </summary>
    public static Transform[] StackSand(int count)
    {
        Transform top = T("SandBase");
        Transform[] sand = new Transform[count];
        for (int i = 0; i < count; i++)
        {
            sand[i] = T("Sand" + i);
            // Each piece is let go 0.1 above the one before, and top then moves up to the piece
            // just placed.
            Play.Drag(sand[i].position, top.position + new Vector3(0, 0.1f, 0));
            top = sand[i];
        }
        return sand;
    }
}

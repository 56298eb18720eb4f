/*
 * Builds the fourth floor's things under the level and wires each component's fields to the child
 * objects, clips, particles and sounds it works with, placing them by level x and by heights
 * relative to the floor's y. The small helpers at the end make the repeated shapes: a child
 * switched on or off, an item hidden behind a door, a bag part with a sprite, a touchable square
 * that keeps its place, and a trigger that takes sand pieces. The lookup of "Prefabs" searches the
 * built roots by name, so it depends on the main rig having been built first.
 */
using System.Collections.Generic;
using UnityEngine;

public static partial class SceneBuilder
{
    /// <summary>
    /// The fourth floor, x -19 to 0: on the wall a clock, a cabinet, a fridge, a drip stand with its
    /// monitor and an easel; below them a row of things to tap; on the floor a sink, a faucet, toys,
    /// a sand castle set, cleaning things, a mop and a bucket; on the right the room door.
    /// </summary>
    static partial void BuildHouse(GameObject level, float y)
    {
        // The main rig's holder is inactive, so the graph and easel points created under it stay
        // inactive while the components keep them.
        GameObject prefabs = Find("Prefabs");

        Clock clock = Child(level, "Clock", new Vector3(-18.8f, y + 4.6f, 0)).AddComponent<Clock>();
        // The minutes arm sits at z -0.2, in front of the hours arm at -0.1, which puts it nearer
        // the camera at z -30.
        clock.hoursArm = Child(clock.gameObject, "HoursArm", new Vector3(0, 0, -0.1f)).transform;
        clock.minutesArm = Child(clock.gameObject, "MinutesArm", new Vector3(0, 0, -0.2f)).transform;

        CabinetDoor cabinet = Thing<CabinetDoor>(level, "Cabinet", -17, y + 4.4f, 1.6f, 1.6f);
        cabinet.OnTrs = Shown(cabinet.gameObject, "CabinetOpen", false);
        cabinet.OffTrs = Shown(cabinet.gameObject, "CabinetClosed", true);
        // closedScale repeats the 1.6 by 1.6 passed to Thing; when open, the cabinet narrows to
        // 0.6 and shifts 1.1 to the left, while the fridge below shifts 1.3 to the right.
        cabinet.closedScale = new Vector2(1.6f, 1.6f);
        cabinet.openedOffset = new Vector2(-1.1f, 0);
        cabinet.openedScale = new Vector2(0.6f, 1.6f);
        // The jar comes from Inside, so it starts inactive, 0.2 below the cabinet's centre.
        cabinet.gravityList = new List<Transform> { Inside(level, "Jar", -17, y + 4.2f) };

        Refrigerator fridge = Thing<Refrigerator>(level, "Fridge", -14.4f, y + 4.4f, 2, 2);
        fridge.OnTrs = Shown(fridge.gameObject, "FridgeOpen", false);
        fridge.OffTrs = Shown(fridge.gameObject, "FridgeClosed", true);
        fridge.closedScale = new Vector2(2, 2);
        fridge.openedOffset = new Vector2(1.3f, 0);
        fridge.openedScale = new Vector2(0.6f, 2);
        fridge.interactWithSceneButton = true;
        fridge.gravityList = new List<Transform> { Inside(level, "Milk", -14.4f, y + 4.2f) };

        OpenDoor door = Thing<OpenDoor>(level, "RoomDoor", -1, y + 1.6f, 3.37f, 5.78f);
        // This moves the collider's centre 1.7 to the left of the door's own position, so the
        // touch area lies on the room side.
        door.GetComponent<BoxCollider2D>().offset = new Vector2(-1.7f, 0);
        door.anim = Clips(door.gameObject, 0.5f, "Open", "Close");
        door.gravityList = new List<Transform> { Inside(level, "Slippers", -2.6f, y - 1.4f) };

        // The drip stand: the bag's six parts, its line shown once a drip line is attached.
        RingerPack pack = Thing<RingerPack>(level, "DripPack", -11.5f, y + 4.6f, 1, 1.4f);
        // Only RingerLine starts hidden; the other five parts are visible from the start.
        pack.ringerA = Part(pack, "RingerA", true);
        pack.ringerB = Part(pack, "RingerB", true);
        pack.ringerLine = Part(pack, "RingerLine", false);
        pack.ringerLine_B = Part(pack, "RingerLine_B", true);
        pack.ringerLineB = Part(pack, "RingerLineB", true);
        pack.ringerLineB_B = Part(pack, "RingerLineB_B", true);
        RingerGraph graph = Thing<RingerGraph>(level, "DripMonitor", -9.8f, y + 4.4f, 1.5f, 1);
        graph.linePoint = Child(prefabs, "GraphPoint");
        graph.lineLen = 1.2f;
        graph.pointNum = 8;
        // The root's x of -0.6 is minus half of lineLen 1.2.
        graph.rootTrs = Child(graph.gameObject, "Graph", new Vector3(-0.6f, -0.3f, -0.1f)).transform;

        DrawEasel easel = Thing<DrawEasel>(level, "Easel", -6.8f, y + 4.3f, 2.4f, 2);
        easel.linePoint = Child(prefabs, "EaselPoint");
        // Only the easel's point gets a SpriteRenderer; the schedule board below reuses this same
        // point object.
        easel.linePoint.AddComponent<SpriteRenderer>();
        // The easel's list holds green and yellow, and the palette adds red and blue buttons,
        // giving four colours to choose from.
        easel.colorList = new List<Color> { new Color(0, 1, 0), new Color(1, 1, 0) };
        Child(easel.gameObject, "paper", new Vector3(0, 0, -0.05f));
        GameObject palette = Child(easel.gameObject, "Palette", new Vector3(0, -1.25f, -0.1f));
        Board<EaselSelectColor>(palette, "PaintRed", new Vector3(-0.5f, 0, 0), 0.4f).curColor = new Color(1, 0, 0);
        Board<EaselSelectColor>(palette, "PaintBlue", new Vector3(0.5f, 0, 0), 0.4f).curColor = Color.blue;

        // The row of things to tap.
        float row = y + 2.4f;
        // The candle's flame child starts off; only the returned transform's object is switched,
        // and the candle keeps no field for it.
        Shown(Thing<Candle>(level, "Candle", -18.5f, row, 1, 1).gameObject, "fire", false);
        TherasLamp lamp = Thing<TherasLamp>(level, "Lamp", -17.3f, row, 1, 1);
        Shown(lamp.gameObject, "LampOn", false);
        Shown(lamp.gameObject, "LampOff", true);
        Shown(Thing<NoteBook>(level, "NoteBook", -16.1f, row, 1, 1).gameObject, "ViewA", false);
        WaterSoup soup = Thing<WaterSoup>(level, "Soup", -14.9f, row, 1, 1);
        soup.ptc = Ptc(soup.gameObject, "SoupSteam");
        OperatingLightMachine light = Thing<OperatingLightMachine>(level, "OperatingLight", -13.7f, row, 1, 1);
        light.anim = Clips(light.gameObject, 1, "LightOn");
        // This string must match the clip name added to the Animation just above.
        light.animString = "LightOn";
        light.pushSound = SoriJongryu.LightClick;
        Clips(Thing<Truck>(level, "Truck", -12.5f, row, 1, 1).gameObject, 2, "TruckAnim");
        TruckLight siren = Thing<TruckLight>(level, "TruckLight", -11.3f, row, 1, 1);
        Clips(siren.gameObject, 0.5f, "TruckLightOn", "TruckLightOff");
        siren.gameObject.AddComponent<AudioSource>();
        siren.m_MusicSound = new AudioClip("Siren", 3);
        siren.embulanceLightGrpTrs = Child(siren.gameObject, "SirenLights").transform;
        TruckBackSmoke smoke = Thing<TruckBackSmoke>(level, "TruckSmoke", -10.1f, row, 1, 1);
        smoke.ptc = Ptc(smoke.gameObject, "Smoke");
        // The schedule note shows its drawing board beside it.
        SchedularNote note = Thing<SchedularNote>(level, "ScheduleNote", -8.3f, row, 1, 1);
        // The board is 1.2 square, 1.4 to the right of the note and slightly in front of it. It
        // receives its paper before it is switched off.
        DrawEaselReservation board = Board<DrawEaselReservation>(note.gameObject, "drawEasel", new Vector3(1.4f, 0, -0.1f), 1.2f);
        board.linePoint = easel.linePoint;
        Child(board.gameObject, "paper", new Vector3(0, 0, -0.05f));
        board.gameObject.SetActive(false);

        // On the floor: the sink with its valve, the faucet, things to hang on the drip stand.
        SinkDae sink = Child(level, "Sink", new Vector3(-17.3f, y - 1.4f, 0)).AddComponent<SinkDae>();
        // The bubbles are a child of the sink, 0.3 above it and in front, and they point back to
        // the sink.
        GameObject bubbles = Child(sink.gameObject, "Bubbles", new Vector3(0, 0.3f, -0.1f));
        bubbles.AddComponent<SpriteRenderer>();
        SincDaeBubble bubble = bubbles.AddComponent<SincDaeBubble>();
        bubble.sincdae = sink;
        bubble.bubbleAddTime = 0.05f;
        PantryWaterValve valve = Thing<PantryWaterValve>(level, "Valve", -18.5f, y - 1.6f, 0.8f, 0.8f);
        valve.gameObject.AddComponent<AudioSource>();
        valve.m_MusicSound = new AudioClip("SinkWater", 2);
        // Both water particles are created under the sink rather than under the valve, so they
        // appear at the sink's position.
        valve.ptcA = Ptc(sink.gameObject, "SinkWaterA");
        valve.ptcB = Ptc(sink.gameObject, "SinkWaterB");
        valve.Sincdae = sink;
        Faucet faucet = Thing<Faucet>(level, "Faucet", -15.5f, y + 0.2f, 0.8f, 0.6f);
        faucet.ptc = Ptc(faucet.gameObject, "FaucetWater");
        Item<RingerPackMount>(level, "ColorBag", new Vector3(-18.4f, y - 0.1f, 0)).tgColor = new Color(1, 0.5f, 0);
        Item<RingerLineMount>(level, "DripLine", new Vector3(-17.2f, y - 0.1f, 0));

        // Toys: tube toys that stack, a sand castle base and its pieces.
        foreach (var (name, x) in new[] { ("TubeA", -10.4f), ("TubeB", -9.2f), ("TubeC", -8f) })
        {
            // Each tube gets the "blockToy" layer and an ObjectBottom height of 1; Item has
            // already added that ObjectBottom.
            TubeToy tube = Item<TubeToy>(level, name, new Vector3(x, y - 1.6f, 0));
            tube.gameObject.layer = LayerMask.NameToLayer("blockToy");
            tube.GetComponent<ObjectBottom>().m_Height = 1;
        }
        SandHolder(Thing<SandCastleHolder>(level, "SandBase", -12.2f, y - 1.8f, 1.2f, 0.4f));
        float size = 1;
        // Size is multiplied only after each pass: pieces 0, 1 and 2 get scales 1, 0.8 and 0.64 at
        // x -11, -9.8 and -8.6.
        for (int i = 0; i < 3; i++, size *= 0.8f)
        {
            SandArmsUpMount piece = Item<SandArmsUpMount>(level, "Sand" + i, new Vector3(-11 + 1.2f * i, y - 0.1f, 0));
            piece.tag = "Sand";
            // A set of pieces, each 0.8 the size of the one before.
            piece.transform.localScale = piece.m_ManualInitScale = Vector3.one * size;
            piece.m_UseManualInitScale = true;
            piece.GetComponent<ObjectBottom>().m_Width = 0.6f;
            piece.gameObject.AddComponent<Snapper>();
            // Each piece is both a Snapper and a sand holder. The SandHolder call also makes the
            // piece's own collider from Item a trigger.
            SandHolder(piece.gameObject.AddComponent<SandCastleHolder>());
        }

        // Cleaning: a duster and a towel, then the bucket and its mop.
        SmallMappe duster = Item<SmallMappe>(level, "Duster", new Vector3(-6, y - 1.4f, 0));
        duster.mappeImg = Child(duster.gameObject, "DusterImage").transform;
        duster.dustPtc = Ptc(duster.gameObject, "Dust");
        duster.gameObject.AddComponent<AudioSource>();
        duster.m_MusicSound = new AudioClip("Dusting", 1);
        Towel towel = Item<Towel>(level, "Towel", new Vector3(-5, y - 1.4f, 0));
        towel.ptc = Ptc(towel.gameObject, "Spray");
        Bucket bucket = Thing<Bucket>(level, "Bucket", -13.5f, y - 1.6f, 1.2f, 1);
        bucket.liquidTrs = Child(bucket.gameObject, "BucketWater", new Vector3(0, -0.4f, 0)).transform;
        Mappe mop = Thing<Mappe>(level, "Mop", -7.2f, y, 0.5f, 3);
        mop.headTrs = Child(mop.gameObject, "MopHead", new Vector3(0, -1.3f, 0)).transform;
        // The mop begins with its dry head shown and its wet head hidden; both hang under the
        // head, 1.3 below the mop's centre.
        mop.headDry = Shown(mop.headTrs.gameObject, "DryHead", true);
        mop.headliquid = Shown(mop.headTrs.gameObject, "WetHead", false);
        mop.liquidA = Ptc(mop.headTrs.gameObject, "MopDrops");
        mop.gameObject.AddComponent<AudioSource>();
        mop.m_MusicSound = new AudioClip("MopDrip", 1);
    }

    /// <summary>
    /// The child is placed at its parent's local origin, because Child defaults the position to
    /// zero.
    /// </summary>
    static Transform Shown(GameObject parent, string name, bool active)
    {
        GameObject go = Child(parent, name);
        go.SetActive(active);
        return go.transform;
    }

    /// <summary>
    /// An item kept behind a door: there only while the door is open.
    /// </summary>
    static Transform Inside(GameObject level, string name, float x, float y)
    {
        // The item is built like any draggable thing, then deactivated. The caller puts the
        // returned transform in a door's gravityList.
        GameObject go = Item<JungryuckMulchae>(level, name, new Vector3(x, y, 0)).gameObject;
        go.SetActive(false);
        return go.transform;
    }

    static Transform Part(RingerPack pack, string name, bool active)
    {
        // Like Shown, but the part also gets a SpriteRenderer so that it can be drawn.
        Transform part = Shown(pack.gameObject, name, active);
        part.gameObject.AddComponent<SpriteRenderer>();
        return part;
    }

    /// <summary>
    /// A square part to touch in front of its parent, kept where it was put (not ordered).
    /// </summary>
    static T Board<T>(GameObject parent, string name, Vector3 position, float size) where T : BaneungMulchae
    {
        // The collider is a solid square, not a trigger, and the part sits at the given local
        // position.
        GameObject go = Child(parent, name, position);
        go.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
        T part = go.AddComponent<T>();
        part.m_CanOrder = false;
        return part;
    }

    /// <summary>
    /// The base or a piece of the sand castle: a trigger taking pieces tagged "Sand".
    /// </summary>
    static void SandHolder(SandCastleHolder holder)
    {
        // The holder's object must already have a BoxCollider2D; that collider is turned into a
        // trigger rather than having a new one added.
        holder.GetComponent<BoxCollider2D>().isTrigger = true;
        holder.gameObject.AddComponent<Rigidbody2D>();
        // Only objects tagged "Sand" are listed as snap tags, which matches the tag set on each
        // piece above.
        holder.m_SnapTags.Add("Sand");
    }
}

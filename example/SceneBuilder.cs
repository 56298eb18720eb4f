using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Does the engine's part for the main scene: builds the objects the scripts expect to find and
/// registers a builder for each level. The tests use it too.
/// </summary>
public static partial class SceneBuilder
{
    public static readonly List<GameObject> Roots = new List<GameObject>();

    /// <summary>
    /// A new world: the main rig, awake, and the level builders. The first frame starts it.
    /// </summary>
    public static JungangJojulja Build()
    {
        Engine.Reset();
        // The same run every time: a character falls ill 2 s in (BodyData's rolls).
        UnityEngine.Random.InitState(0);
        Roots.Clear();
        foreach (string name in Enum.GetNames(typeof(SceneList)))
        {
            string level = name;
            Application.RegisterLevel(level, () => BuildLevel(level));
        }

        // Built inactive, so that every field is set before Awake, as a scene file would.
        GameObject main = Root("Main");
        JungangJojulja jj = main.AddComponent<JungangJojulja>();
        GameObject prefabs = Child(main, "Prefabs");

        IpryuckJojulja inputs = Child(main, "Inputs").AddComponent<IpryuckJojulja>();
        for (int i = 0; i < 4; i++)
        {
            inputs.m_MousePos.Add(Vector3.zero);
            inputs.m_CurrentObject.Add(null);
            inputs.down.Add(false);
            inputs.hold.Add(false);
            inputs.up.Add(false);
        }
        jj.m_Inputs = inputs;

        GameObject sounds = Child(main, "Sounds");
        sounds.AddComponent<AudioSource>();
        jj.m_Sounds = sounds.AddComponent<SoriJojulja>();
        string[] soundNames = Enum.GetNames(typeof(SoriJongryu));
        jj.m_Sounds.m_Sounds = new AudioClip[soundNames.Length];
        for (int i = 0; i < soundNames.Length; i++)
            jj.m_Sounds.m_Sounds[i] = new AudioClip(soundNames[i], 0.5f);
        GameObject shot = Child(prefabs, "AudioShot");
        shot.AddComponent<AudioSource>();
        jj.m_Sounds.m_AudioShot = shot;

        jj.m_Particles = Child(main, "Particles").AddComponent<Particles>();
        string[] particleNames = Enum.GetNames(typeof(ParticleJongryu));
        jj.m_Particles.m_Particles = new GameObject[particleNames.Length];
        for (int i = 0; i < particleNames.Length; i++)
        {
            GameObject p = Child(prefabs, particleNames[i]);
            ParticleSystem system = p.AddComponent<ParticleSystem>();
            // Only the cooking steam is made under a parent (Particles.CreateLocalParticle).
            if (i == (int)ParticleJongryu.CookSmoke)
                p.AddComponent<ParticleCook>().ptc = system;
            jj.m_Particles.m_Particles[i] = p;
        }

        jj.m_Zorder = Child(main, "Zorder").AddComponent<Zorder>();
        jj.sceneJojulja = Child(main, "SceneJojulja").AddComponent<SceneJojulja>();
        jj.m_Gravity = Child(main, "Gravity").AddComponent<JungryuckJojulja>();
        jj.m_Gravity.m_LandingSound = new AudioClip("Landing", 0.3f);

        GameObject bgm = Child(main, "Bgm");
        bgm.AddComponent<AudioSource>();
        jj.Bgm = bgm.AddComponent<BgmJojulja>();
        jj.localData = Child(main, "LocalData").AddComponent<LocalDataController>();
        Child(main, "Ads").AddComponent<UnityAdsController>();

        // The camera rig: CamJojulja sits under "Main Camera", beside the fade sprite.
        GameObject rig = Child(main, "CameraRig");
        GameObject camObject = Child(rig, "Main Camera", new Vector3(0, 3.3f, -30));
        camObject.tag = "MainCamera";
        camObject.AddComponent<Camera>();
        jj.m_Camera = Child(camObject, "CamJojulja").AddComponent<CamJojulja>();
        jj.m_Camera.m_SoftOffset = 1f;
        GameObject fade = Child(camObject, "FadeFrontSprite", new Vector3(0, 0, 1));
        fade.AddComponent<SpriteRenderer>().color = Color.black;
        fade.AddComponent<FaderInScene>();

        GameObject selection = Child(main, "CharSelection");
        jj.m_CharSelectionR = selection.AddComponent<CharSelectionJojulja>();
        jj.m_CharSelectionR.m_Camera = Child(selection, "SelectionCamera", new Vector3(0, -100, -30)).AddComponent<Camera>();
        jj.m_CharSelectionR.m_Camera.orthographicSize = 5.9f;
        jj.m_CharSelectionR.m_MaxX = 10;
        PanelCharacter(selection, "PanelKid", -6);
        Juingong locked = PanelCharacter(selection, "LockedKid", -3);
        locked.isLocked = true;
        PlayAdsButton ads = Child(locked.gameObject, "AdsButton", new Vector3(0, 2.6f, -1)).AddComponent<PlayAdsButton>();
        ads.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.6f);
        ads.cNum = 1;
        ads.character = locked;

        // The GUI, in GUI units in front of the camera: along the top, above every floor's things, the
        // weather button with its four weather buttons and the selection panel's button; the
        // ad-unlock timer (hidden below the screen).
        GameObject gui = Child(main, "GUI");
        gui.AddComponent<GuiRoot>();
        WeatherController weather = Child(main, "Weather").AddComponent<WeatherController>();
        weather.buttonSpace = 100;
        Child(weather.gameObject, "RainSound").AddComponent<AudioSource>().clip = new AudioClip("Rain", 5);
        GameObject weatherButton = Button(Child(gui, "Button"), "WeatherButton", new Vector3(500, 300, 0), weather.PushButton);
        Action[] skies = { weather.ToDayTime, weather.ToSunSet, weather.ToNight, weather.ToRainyDay };
        string[] skyNames = { "Day", "Sunset", "Night", "Rain" };
        for (int i = 0; i < skies.Length; i++)
            Button(weatherButton, skyNames[i], new Vector3(0, 0, 1), skies[i]).AddComponent<BoxCollider>().enabled = false;
        Button(gui, "CharSelectionButton", new Vector3(-500, 300, 0), jj.m_CharSelectionR.PushButton);
        Timer timer = Child(gui, "AdsTimer").AddComponent<Timer>();
        timer.timeText = Child(timer.gameObject, "Timer", new Vector3(-515, -432, 0)).AddComponent<UILabel>();
        jj.LeftHideButton = HideButton(main, "LeftHideButton", new Vector3(-800, 600, 0));
        jj.RightHideButton = HideButton(main, "RightHideButton", new Vector3(800, 600, 0));
        jj.CharInitHolder = Child(main, "CharInitHolder").transform;

        GameObject elevator = Child(main, "ElevatorRig");
        jj.Elevator = elevator.AddComponent<Elevator>();
        jj.Elevator.rigHolder = Child(elevator, "RigHolder").transform;
        jj.Elevator.m_CanOrder = false;

        // Over the view, behind the GUI's buttons and in front of the level: it takes the touches
        // of a locked level (a drag on it still scrolls), and its button asks for the rewarded ad.
        jj.SceneLockCover = Child(gui, "LockCover", new Vector3(0, 0, 60));
        jj.SceneLockCover.AddComponent<BoxCollider2D>().size = new Vector2(1280, 720);
        Button(jj.SceneLockCover, "PlayAdButton", new Vector3(0, 0, -60), () => Singleton<UnityAdsController>.Instance.ShowRewardOpenScene());
        jj.SceneLockCover.SetActive(false);
        jj.SecretUI = Child(main, "SecretUI");
        jj.SecretUI.SetActive(false);

        // What BodyData puts on a character, and the Thermometer's readout (bar, then label).
        BGHelper bandages = Child(main, "BGHelper").AddComponent<BGHelper>();
        bandages.BandageHand = Child(prefabs, "BandageHand");
        bandages.BandageFoot = Child(prefabs, "BandageFoot");
        bandages.BandageHead = Child(prefabs, "BandageHead");
        bandages.BandageEye = Child(prefabs, "BandageEye");
        GameObject thermometerUI = Child(prefabs, "ThermometerUI");
        Child(thermometerUI, "Bar");
        Child(thermometerUI, "Label").AddComponent<TextMesh>();

        prefabs.SetActive(false);
        main.SetActive(true);
        return jj;
    }

    /// <summary>
    /// A floor of the house: its SceneData, a background with the sky and the rain, a ground surface
    /// and a few items, the sign to the next floor (in front of the lock cover, as it leaves a locked
    /// level) and the elevator door with the car's floor below it.
    /// Floor i lies 10 units above floor i - 1, as CamJojulja.ChangeFloor moves.
    /// </summary>
    public static void BuildLevel(string levelName)
    {
        int num = (int)Enum.Parse(typeof(SceneList), levelName);
        float y = num * 10;
        GameObject level = Root(levelName);
        SceneData data = level.AddComponent<SceneData>();
        data.levelNum = num;
        data.levelName = levelName;
        data.m_FloorRects = new Rect(-20, y - 2.5f, 40, 8);
        data.bgGrp = Child(level, "BG").transform;
        data.audioClip = new AudioClip(levelName + "Music", 60);
        data.audioVolume = 0.8f;
        data.camStartPosition = SceneData.StartCamPosition.LeftStart;
        data.isNonFreeLevel = num == 2;
        data.isElevatorLevel = true;
        data.buttonLst = new List<Transform>();

        GameObject sky = Child(level, "BGSkyGroup");
        foreach (string part in new[] { "Sky", "Clouds" })
        {
            BackgroundBlending blending = Child(sky, part, new Vector3(0, y + 2, 10)).AddComponent<BackgroundBlending>();
            blending.m_Backgrounds = Array.ConvertAll(new[] { "Day", "Sunset", "Night" }, time => new Sprite { name = part + time });
            blending.gameObject.AddComponent<SpriteRenderer>().sprite = blending.m_Backgrounds[0];
        }
        Child(level, "RainParticle", new Vector3(0, y + 5, 0)).AddComponent<ParticleSystem>().playOnAwake = false;

        GameObject table = Child(level, "Table", new Vector3(-10, y + 1, 0));
        table.layer = LayerMask.NameToLayer("ground");
        table.AddComponent<BoxCollider2D>().size = new Vector2(4, 0.4f);

        if (num == 0)
        {
            Item<JungryuckMulchae>(level, "Cup", new Vector3(-10.5f, y + 1.45f, 0));
            Item<JungryuckMulchae>(level, "Apple", new Vector3(-9, y + 1.45f, 0));
            Item<JungryuckMulchae>(level, "Ball", new Vector3(-4, y - 1, 0));
            BuildToys(level, y);
            BuildCharacterThings(level, BuildCharacter(level, "Kid", new Vector3(-7, y - 1, 0)), y);
            BuildHolders(level, y);
        }
        else if (num == 1)
        {
            BuildKitchen(level, y);
            BuildXray(level, y);
        }
        else if (num == 3)
            BuildHouse(level, y);

        GameObject sign = Child(level, "NextSign", new Vector3(17, y, -26));
        sign.AddComponent<BoxCollider2D>();
        NextSignButton next = sign.AddComponent<NextSignButton>();
        next.sceneName = Enum.GetNames(typeof(SceneList))[(num + 1) % 4];
        next.camStartPosition = SceneData.StartCamPosition.LeftStart;
        next.m_CanOrder = false;
        data.buttonLst.Insert(0, sign.transform);

        GameObject door = Child(level, "ElevatorDoor", new Vector3(14, y, 0));
        BoxCollider2D doorBox = door.AddComponent<BoxCollider2D>();
        doorBox.size = new Vector2(2, 3);
        doorBox.offset = new Vector2(0, 2);
        data.elevaTor = door.AddComponent<Elevator>();
        data.elevaTor.m_CanOrder = false;
        data.buttonLst.Add(door.transform);
        GameObject car = Child(level, "ElevatorFloor", new Vector3(14, y - 1.5f, 0));
        car.layer = LayerMask.NameToLayer("elevator");
        car.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
        car.AddComponent<ElevatorHolder>();

        if (num == 0)
        {
            GameObject secret = Child(level, "SecretButton", new Vector3(17, y + 4.5f, 0));
            secret.AddComponent<BoxCollider2D>();
            secret.AddComponent<SecretButton>().m_CanOrder = false;
        }

        level.SetActive(true);
    }

    // The holders of the first floor, the kitchen of the second and the house of the fourth,
    // each in its own file.
    static partial void BuildHolders(GameObject level, float y);
    static partial void BuildKitchen(GameObject level, float y);
    static partial void BuildHouse(GameObject level, float y);

    /// <summary>
    /// Things that slide on after a fling: a rollerboard, a sliding chair, a tool base and a wheelchair
    /// on the floor, a trail toy on its track above them.
    /// </summary>
    static void BuildToys(GameObject level, float y)
    {
        Item<RollerBoard>(level, "RollerBoard", new Vector3(-15, y - 1.5f, 0)).IsCanSlide = true;
        Item<SlidingChair>(level, "SlidingChair", new Vector3(-13, y - 1, 0)).IsCanSlide = true;
        Item<ToolBase>(level, "ToolBase", new Vector3(-11.5f, y - 1, 0)).IsCanSlide = true;

        WheelChair chair = Item<WheelChair>(level, "WheelChair", new Vector3(-18, y - 1, 0));
        chair.IsCanSlide = true;
        chair.anim = Clips(chair.gameObject, 0.5f, "WheelchairDragging", "WheelchairIdle");

        TrailToy train = Item<TrailToy>(level, "TrailToy", new Vector3(-6, y + 4, 0));
        train.IsCanSlide = true;
        train.m_UseGravity = false;
        train.minX = -7;
        train.maxX = -2;
    }

    /// <summary>
    /// A draggable thing standing on its bottom point, 0.5 below its centre.
    /// </summary>
    public static T Item<T>(GameObject parent, string name, Vector3 position) where T : Component
    {
        GameObject go = Child(parent, name, position);
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<ObjectBottom>().m_Center = new Vector3(0, -0.5f, 0);
        return go.AddComponent<T>();
    }

    /// <summary>
    /// A character standing on its feet at position, 3 tall: head (tinted when ill) with the face and
    /// the mouth, arms "RightArm2"/"LeftArm2" ending in the hand triggers, legs "RightLeg2"/"LeftLeg2"
    /// ending in the foot triggers, and the body trigger. Hands lie beside the body, feet and mouth on it,
    /// just behind the body's collider so that a press there takes the character. Without its
    /// BodyData (ill false) it never falls ill.
    /// </summary>
    public static Juingong BuildCharacter(GameObject level, string name, Vector3 position, bool ill = true)
    {
        GameObject go = Child(level, name, position);
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(1.6f, 3);
        box.offset = new Vector2(0, 1.5f);
        go.AddComponent<ObjectBottom>();
        go.AddComponent<Snapper>();
        Juingong juingong = go.AddComponent<Juingong>();
        go.AddComponent<AudioSource>();
        go.AddComponent<Animator>();
        juingong.m_Voices = new AudioClip[Enum.GetNames(typeof(CharacterFacialExpressions.ExpressionType)).Length];
        juingong.m_Voices[(int)CharacterFacialExpressions.ExpressionType.Smile] = new AudioClip(name + "Laugh", 0.5f);
        juingong.m_Voices[(int)CharacterFacialExpressions.ExpressionType.Mad] = new AudioClip(name + "No", 0.5f);
        juingong.m_Voices[(int)CharacterFacialExpressions.ExpressionType.Frown] = new AudioClip(name + "Cry", 0.5f);

        GameObject head = Child(go, "Head", new Vector3(0, 2.3f, 0.1f));
        head.AddComponent<SpriteRenderer>();
        if (ill)
            go.AddComponent<BodyData>().chead = head.transform;
        GameObject face = Child(head, "Face", new Vector3(0, 0, -0.1f));
        face.AddComponent<SpriteRenderer>();
        juingong.m_Face = face.AddComponent<CharacterFacialExpressions>();
        juingong.m_Face.m_Sprites = new Sprite[juingong.m_Voices.Length];
        for (int i = 0; i < juingong.m_Face.m_Sprites.Length; i++)
            juingong.m_Face.m_Sprites[i] = new Sprite { name = ((CharacterFacialExpressions.ExpressionType)i).ToString() };

        GameObject mouth = Trigger(Child(head, "Mouth", new Vector3(0, -0.6f, 0)), new Vector2(0.6f, 0.4f));
        mouth.AddComponent<MouthOpen>().m_Character = juingong;
        juingong.m_BodyTrigger = Child(go, "Body", new Vector3(0, 1.5f, 0)).AddComponent<JuingongTrigger>();
        // Far enough apart that an item on one hand or foot touches no other.
        Vector2 hand = new Vector2(0.6f, 0.4f), foot = new Vector2(0.4f, 0.3f);
        juingong.handTrigger = Limb<CharacterTriggerHand>(go, "RightArm2", "RightHand", new Vector3(-1.4f, 0.6f, 0.1f), hand, MountType.Hand);
        Limb<CharacterTriggerHand>(go, "LeftArm2", "LeftHand", new Vector3(1.4f, 0.6f, 0.1f), hand, MountType.Hand);
        Limb<CharacterTriggerFoot>(go, "RightLeg2", "RightFoot", new Vector3(-0.45f, 0.2f, 0.1f), foot, MountType.Foot);
        Limb<CharacterTriggerFoot>(go, "LeftLeg2", "LeftFoot", new Vector3(0.45f, 0.2f, 0.1f), foot, MountType.Foot);
        return juingong;
    }

    static T Limb<T>(GameObject body, string limb, string end, Vector3 position, Vector2 size, MountType type) where T : JuingongTrigger
    {
        T trigger = Trigger(Child(Child(body, limb, position), end), size).AddComponent<T>();
        trigger.m_AvailableTypes.Add(type);
        return trigger;
    }

    static GameObject Trigger(GameObject go, Vector2 size)
    {
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.isTrigger = true;
        box.size = size;
        return go;
    }

    /// <summary>
    /// What the character jobs hand to the kid, hanging on the wall above the floor: a row of things
    /// to hold, eat, drink and bandage with, and below it the doctor's things.
    /// </summary>
    static void BuildCharacterThings(GameObject level, Juingong kid, float y)
    {
        Tial pacifier = Held<Tial>(level, "Pacifier", -16.5f, y + 5.2f, MountType.Hand);
        pacifier.tag = "MouthItem";
        pacifier.m_UseMirroring = true;
        pacifier.mouthPosition = new Vector3(0, 0, -0.5f);
        Held<ArmsUpMount>(level, "Toy", -15.3f, y + 5.2f, MountType.Hand).m_UseMirroring = true;
        Held<ArmsUpMount>(level, "Hat", -14.1f, y + 5.2f, MountType.Head);
        GameObject cookie = Item<JungryuckMulchae>(level, "Cookie", new Vector3(-12.9f, y + 5.2f, 0)).gameObject;
        cookie.tag = "Food";
        cookie.AddComponent<ObjectColor>().m_Color = new Color(0.8f, 0.5f, 0.2f);
        GameObject pepper = Item<JungryuckMulchae>(level, "Pepper", new Vector3(-11.7f, y + 5.2f, 0)).gameObject;
        pepper.tag = "Food";
        pepper.AddComponent<CanEatFood>().m_CharactersWontEat.Add(kid);
        GameObject juice = Item<JungryuckMulchae>(level, "JuiceCup", new Vector3(-10.5f, y + 5.2f, 0)).gameObject;
        juice.tag = "Food";
        juice.AddComponent<JuiceCup>();
        Child(Child(juice, "liquid"), "liquid").AddComponent<SpriteRenderer>();
        Held<ArmsUpMount>(level, "Bandage", -9.3f, y + 5.2f, MountType.Hand).gameObject.AddComponent<Bandage>();
        Held<ArmsUpMount>(level, "FootBandage", -8.1f, y + 5.2f, MountType.Foot).gameObject.AddComponent<Bandage>();
        MedicineItem(level, "BandageB", -6.9f, y + 5.2f, MedicineType.BandageB);

        Syringe syringe = Held<Syringe>(level, "Syringe", -16.5f, y + 3.2f, MountType.Hand);
        syringe.ptc = Needle(syringe.gameObject);
        Thermometer thermometer = Held<Thermometer>(level, "Thermometer", -15.3f, y + 3.2f, MountType.Hand);
        Needle(thermometer.gameObject);
        thermometer.thermometerUIObject = Find("ThermometerUI");
        Medicine box = MedicineItem(level, "MedicineBox", -14.1f, y + 3.2f, MedicineType.Box);
        box.tag = "Food";
        box.boxOpenA = new Sprite { name = "BoxHalfOpen" };
        box.boxOpenB = new Sprite { name = "BoxOpen" };
        Medicine potion = MedicineItem(level, "Potion", -12.9f, y + 3.2f, MedicineType.Dieasy);
        potion.tag = "Food";
        potion.portionSprite = new Sprite { name = "PotionEmpty" };
        Medicine healing = MedicineItem(level, "HealingPotion", -11.7f, y + 3.2f, MedicineType.HealingPortion);
        healing.tag = "Food";
        healing.portionSprite = new Sprite { name = "HealingPotionEmpty" };
        Medicine spray = MedicineItem(level, "SprayBottle", -10.5f, y + 3.2f, MedicineType.BottleA);
        spray.bottleASprite = new Sprite { name = "SprayBottleInHand" };
        spray.bottleParticle = spray.gameObject.AddComponent<ParticleSystem>();
        spray.bottleParticle.playOnAwake = false;
    }

    /// <summary>
    /// An item a hand, foot or mouth can hold, held a little in front of it.
    /// </summary>
    static T Held<T>(GameObject level, string name, float x, float y, MountType type) where T : MountRefactor
    {
        T item = Item<T>(level, name, new Vector3(x, y, 0));
        item.m_Type = type;
        item.m_Position = new Vector3(0.2f, 0.1f, -0.5f);
        return item;
    }

    static Medicine MedicineItem(GameObject level, string name, float x, float y, MedicineType type)
    {
        Medicine medicine = Held<Medicine>(level, name, x, y, MountType.Hand);
        medicine.medicineType = type;
        medicine.gameObject.AddComponent<SpriteRenderer>();
        return medicine;
    }

    /// <summary>
    /// The aimed part of a syringe or thermometer (child 0) and its animated needle with the
    /// "syringeAnim" clip; returns the needle's particle.
    /// </summary>
    static ParticleSystem Needle(GameObject tool)
    {
        ParticleSystem ptc = Ptc(Child(tool, "Aim"), "Needle");
        Clips(ptc.gameObject, 1, "syringeAnim");
        return ptc;
    }

    /// <summary>
    /// A character in the selection panel's band, seen by its camera: not ordered into the level
    /// until it is dragged out.
    /// </summary>
    static Juingong PanelCharacter(GameObject panel, string name, float x)
    {
        Juingong character = BuildCharacter(panel, name, new Vector3(x, -105.5f, 0), false);
        character.m_InGUI = true;
        character.EnableOrder(false);
        character.m_CanOrderWhileDragging = false;
        return character;
    }

    static GameObject Button(GameObject parent, string name, Vector3 localPosition, Action onClick)
    {
        GameObject go = Child(parent, name, localPosition);
        go.AddComponent<BoxCollider2D>().size = new Vector2(80, 80);
        go.AddComponent<GuiButton>().onClick = onClick;
        return go;
    }

    /// <summary>
    /// Placeholder clips of one length.
    /// </summary>
    static Animation Clips(GameObject go, float length, params string[] names)
    {
        Animation anim = go.AddComponent<Animation>();
        foreach (string name in names)
            anim.AddClip(new AnimationClip { name = name, length = length }, name);
        return anim;
    }

    static ParticleSystem Ptc(GameObject parent, string name)
    {
        ParticleSystem ptc = Child(parent, name).AddComponent<ParticleSystem>();
        ptc.playOnAwake = false;
        return ptc;
    }

    static ButtonResponser HideButton(GameObject parent, string name, Vector3 position)
    {
        GameObject go = Child(parent, name, position);
        go.AddComponent<TweenPosition>().enabled = false;
        ButtonResponser button = go.AddComponent<ButtonResponser>();
        button.buttonInitPos = position;
        return button;
    }

    static GameObject Root(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        Roots.Add(go);
        return go;
    }

    public static GameObject Child(GameObject parent, string name, Vector3 localPosition = default(Vector3))
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = localPosition;
        return go;
    }

    /// <summary>
    /// The first object of that name in the built world, depth first: the levels, then the main rig
    /// (whose selection panel holds characters made like the levels' ones).
    /// </summary>
    public static GameObject Find(string name)
    {
        for (int i = 1; i <= Roots.Count; i++)
        {
            Transform t = Find(Roots[i % Roots.Count].transform, name);
            if (t != null)
                return t.gameObject;
        }
        return null;
    }

    public static Transform Find(Transform t, string name)
    {
        if (t == null)
            return null;
        if (t.name == name)
            return t;
        foreach (Transform child in t)
        {
            Transform found = Find(child, name);
            if (found != null)
                return found;
        }
        return null;
    }
}

/// <summary>
/// NGUI's root and GUI camera as the stand-in has them: the GUI stays in front of the main camera,
/// 720 GUI units to the screen's height.
/// </summary>
public class GuiRoot : MonoBehaviour
{
    void LateUpdate()
    {
        Camera cam = Camera.main;
        transform.position = cam.transform.position + new Vector3(0, 0, 4);
        transform.localScale = Vector3.one * (2 * cam.orthographicSize / 720);
    }
}

/// <summary>
/// NGUI's button as the scene wires it: a tap runs its handler, unless the game switched its 3-D
/// collider off (as it does the weather buttons').
/// </summary>
public class GuiButton : BaneungMulchae
{
    public Action onClick;

    protected override void Start() { }

    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);
        BoxCollider box = GetComponent<BoxCollider>();
        if (box == null || box.enabled)
            onClick();
    }
}

using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Does the engine's part for the main scene: builds the objects the scripts expect to find and
/// registers a builder for each level. The tests use it too.
/// </summary>
public static class SceneBuilder
{
    public static readonly List<GameObject> Roots = new List<GameObject>();

    /// <summary>
    /// A new world: the main rig, awake, and the level builders. The first frame starts it.
    /// </summary>
    public static JungangJojulja Build()
    {
        Engine.Reset();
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
            ParticleCook cook = p.AddComponent<ParticleCook>();
            cook.ptc = p.AddComponent<ParticleSystem>();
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
        jj.m_CharSelectionR.m_MaxX = 10;

        Child(Child(Child(main, "GUI"), "Button"), "WeatherButton");
        jj.LeftHideButton = HideButton(main, "LeftHideButton", new Vector3(-800, 600, 0));
        jj.RightHideButton = HideButton(main, "RightHideButton", new Vector3(800, 600, 0));
        jj.CharInitHolder = Child(main, "CharInitHolder").transform;

        GameObject elevator = Child(main, "ElevatorRig");
        jj.Elevator = elevator.AddComponent<Elevator>();
        jj.Elevator.rigHolder = Child(elevator, "RigHolder").transform;

        // In front of every level, behind the camera: it takes the touches of a locked level.
        jj.SceneLockCover = Child(main, "LockCover", new Vector3(0, 0, -25));
        jj.SceneLockCover.AddComponent<BoxCollider2D>().size = new Vector2(1000, 1000);
        jj.SceneLockCover.SetActive(false);
        jj.SecretUI = Child(main, "SecretUI");
        jj.SecretUI.SetActive(false);

        prefabs.SetActive(false);
        main.SetActive(true);
        return jj;
    }

    /// <summary>
    /// A floor of the house: its SceneData, a background, a ground surface and a few items.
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

        GameObject table = Child(level, "Table", new Vector3(-10, y + 1, 0));
        table.layer = LayerMask.NameToLayer("ground");
        table.AddComponent<BoxCollider2D>().size = new Vector2(4, 0.4f);

        if (num == 0)
        {
            Item<JungryuckMulchae>(level, "Cup", new Vector3(-10.5f, y + 1.45f, 0));
            Item<JungryuckMulchae>(level, "Apple", new Vector3(-9, y + 1.45f, 0));
            Item<JungryuckMulchae>(level, "Ball", new Vector3(-4, y - 1, 0));
        }

        GameObject sign = Child(level, "NextSign", new Vector3(17, y, 0));
        sign.AddComponent<BoxCollider2D>();
        NextSignButton next = sign.AddComponent<NextSignButton>();
        next.sceneName = Enum.GetNames(typeof(SceneList))[(num + 1) % 4];
        next.camStartPosition = SceneData.StartCamPosition.LeftStart;
        next.m_CanOrder = false;

        level.SetActive(true);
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
    /// The first object of that name in the built world, depth first.
    /// </summary>
    public static GameObject Find(string name)
    {
        foreach (GameObject root in Roots)
        {
            Transform t = Find(root.transform, name);
            if (t != null)
                return t.gameObject;
        }
        return null;
    }

    static Transform Find(Transform t, string name)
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

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Root of the main scene: holds every controller, reached everywhere through _Instance.
/// </summary>
public class JungangJojulja : MonoBehaviour
{
    public static JungangJojulja _Instance;

    public CamJojulja m_Camera;
    public IpryuckJojulja m_Inputs;
    public SoriJojulja m_Sounds;
    public Particles m_Particles;
    public Zorder m_Zorder;
    public SceneJojulja sceneJojulja;
    public JungryuckJojulja m_Gravity;
    public CharSelectionJojulja m_CharSelectionR;
    public BgmJojulja Bgm;
    public Elevator Elevator;

    public ButtonResponser LeftHideButton;
    public ButtonResponser RightHideButton;

    public LocalDataController localData;

    public Transform CharInitHolder;

    public List<PlayAdsButton> PlayAdsButtonList = new List<PlayAdsButton>();

    /// <summary>
    /// Level moves counted toward the next interstitial (see SceneJojulja).
    /// </summary>
    public int AdCounter;

    /// <summary>
    /// Collider in front of the level that catches touches while the level is locked.
    /// </summary>
    public GameObject SceneLockCover;

    public GameObject SecretUI;

    void Awake()
    {
        _Instance = this;

        // The camera goes last: its Init starts the fade-in and reads the screen.
        m_Sounds.Init();
        m_Inputs.Init();
        sceneJojulja.Init();
        m_Zorder.Init();
        m_Gravity.Init();
        m_CharSelectionR.Init();
        Bgm.Init();
        m_Camera.Init();
    }

    void Start()
    {
        sceneJojulja.LoadLevelStart(System.Enum.GetNames(typeof(SceneList))[0]);
    }

    public void LockScene()
    {
        m_Camera.curSceneLocked = true;
        SceneLockCover.SetActive(true);
    }

    public void OpenScene()
    {
        m_Camera.curSceneLocked = false;
        SceneLockCover.SetActive(false);
    }

    /// <summary>
    /// Stops the effect sounds before a level change: the sound source with its one-shots and the
    /// audio shots under it. The music is left to the next level's SceneData.
    /// </summary>
    public void StopAllSounds()
    {
        m_Sounds.GetComponent<AudioSource>().Stop();

        foreach (Transform shot in m_Sounds.transform)
        {
            AudioSource source = shot.GetComponent<AudioSource>();
            if (source != null)
                source.Stop();
        }
    }

    public void SecretUIOpen()
    {
        SecretUI.SetActive(true);
    }
}

/*
 * Keeps track of which additively loaded level is current and switches between levels. It holds
 * one Transform slot per SceneList entry, using the same enum position that the name-to-number
 * helpers return. A button move fades the screen to black, may show an ad, deactivates the old
 * level, activates the new one and fades back in. An elevator move activates the target level
 * first, lets the camera change floor over two seconds, and only then hides the old level.
 * ActivateLevel loads a level by name when its slot is still empty.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneJojulja : MainComponent
{
    /// <summary>
    /// One slot per SceneList value, indexed by enum position. A slot stays null until
    /// SetLevelTransform records that level's root.
    /// </summary>
    public List<Transform> levelTrs;

    public SceneData.StartCamPosition camStartPosition;

    /// <summary>
    /// Stays -1 until SetCurLevelNum matches a name, so anything that indexes with it before a
    /// level loads throws.
    /// </summary>
    public int currentLevelNum = -1;
    public int currentFloor = 1;
    public SceneLoadType curSceneLoadType = SceneLoadType.LoadFromButton;

    public enum SceneLoadType
    {
        LoadFromElevator,
        LoadFromButton
    }
    public void Start()
    {
        // Refills the list on every Start with one null per enum value, so indexes line up with
        // System.Enum.GetNames order.
        levelTrs = new List<Transform>();
        for (int i = 0; i < System.Enum.GetValues(typeof(SceneList)).Length; i++)
            levelTrs.Add(null);
    }
    
    public void LoadLevelStart(string levelName)
    {
        string[] names = System.Enum.GetNames(typeof(SceneList));

        for (int i = 0; i < names.Length; i++)
            if (names[i] == levelName)
            {
                // Loads additively, so scenes already loaded stay loaded. A name not found in
                // SceneList loads nothing and leaves the current level unchanged.
                Application.LoadLevelAdditive(levelName);
                SetCurLevelNum(levelName);
            }
    }

    public void LoadLevel(string levelName)
    {
        string[] names = System.Enum.GetNames(typeof(SceneList));

        for (int i = 0; i < names.Length; i++)
            if (names[i] == levelName)
            {
                Application.LoadLevelAdditive(levelName);
                SetCurLevelNum(levelName);
            }
    }

    /// <summary>
    /// Requires currentLevelNum to be a valid index whose slot has been filled. At -1 the indexer
    /// throws.
    /// </summary>
    public Transform GetCurLevelTransform()
    {
        return levelTrs[currentLevelNum];
    }

    public void SetLevelTransform(string levelName, Transform levelTr)
    {
        string[] names = System.Enum.GetNames(typeof(SceneList));

        for (int i = 0; i < names.Length; i++)
            if (names[i] == levelName)
                this.levelTrs[i] = levelTr;
    }

    /// <summary>
    /// The slot must hold a Transform; a level that was never registered makes this throw.
    /// </summary>
    public void DeactivateLevel(int levelNum)
    {
        levelTrs[levelNum].gameObject.SetActive(false);
    }

    /// <summary>
    /// A registered level is shown again and receives the stored camStartPosition. An empty slot
    /// instead starts an additive load by name, which also makes it the current level.
    /// </summary>
    public void ActivateLevel(int levelNum)
    {
        if (levelTrs[levelNum] != null)
        {
            levelTrs[levelNum].gameObject.SetActive(true);
            levelTrs[levelNum].GetComponent<SceneData>().SetSceneData(camStartPosition);
        }
        else
        {
            LoadLevel(LevelNumToName(levelNum));
        }
    }

    string LevelNumToName(int levelNum)
    {
        string[] names = System.Enum.GetNames(typeof(SceneList));

        return names[levelNum];
    }

    /// <summary>
    /// Returns -1 when no enum name matches. If a name appeared twice, the last match would win.
    /// </summary>
    int NameToLevelNum(string levelName)
    {
        int levelNum = -1;
        string[] names = System.Enum.GetNames(typeof(SceneList));

        for (int i = 0; i < names.Length; i++)
        {
            if (names[i] == levelName)
                levelNum = i;
        }

        return levelNum;
    }

    /// <summary>
    /// Besides recording the index, this writes the same enum index into the camera's
    /// m_CurrentFloor. For example, the third SceneList entry gives 2 to both.
    /// </summary>
    public void SetCurLevelNum(string levelName)
    {
        string[] names = System.Enum.GetNames(typeof(SceneList));

        for (int i = 0; i < names.Length; i++)
        {
            if (names[i] == levelName)
            {
                currentLevelNum = i;
                JungangJojulja._Instance.m_Camera.m_CurrentFloor = i;
            }
        }
    }

    public void MoveNextLevelButton(string sceneName, SceneData.StartCamPosition camStartPosition)
    {
        this.camStartPosition = camStartPosition;
        StartCoroutine(MoveNextLevelButtonCo(sceneName));
    }

    public void MoveNextLevelElevator(string sceneName, bool isUp)
    {
        StartCoroutine(MoveNextLevelElevatorCo(sceneName, isUp));
    }

    /// <summary>
    /// Runs half a second of fade to black before any swap, so the level change happens while the
    /// screen is dark.
    /// </summary>
    IEnumerator MoveNextLevelButtonCo(string levelName)
    {
        curSceneLoadType = SceneLoadType.LoadFromButton;

        JungangJojulja._Instance.m_Camera.transform.parent.Find("FadeFrontSprite").GetComponent<FaderInScene>().FadeToBlack();
        yield return new WaitForSeconds(.5f);

        // Only in ads mode 0 and for scenes IsScenePossible accepts. Each such move raises
        // AdCounter until it equals 2. The move that finds 2 waits a second, shows an ad, resets
        // the counter and preloads the next ad, so starting from 0 the third eligible move shows
        // one.
        if (LocalDataController.Instance.GetAdsMode() == 0 && LocalDataController.Instance.IsScenePossible(levelName))
        {
            if (JungangJojulja._Instance.AdCounter == 2)
            {
                yield return new WaitForSeconds(1f);

                AdmobJojulja.Instance.ShowAd();
                JungangJojulja._Instance.AdCounter = 0;

                AdmobJojulja.Instance.LoadAd();

                yield return new WaitForSeconds(.5f);
            }
            else
            {
                JungangJojulja._Instance.AdCounter++;
            }
        }

        // Deactivates using the old index before ActivateLevel runs. If the target has to be
        // loaded, the load changes currentLevelNum.
        DeactivateLevel(currentLevelNum);
        ActivateLevel(NameToLevelNum(levelName));

        JungangJojulja._Instance.m_Camera.transform.parent.Find("FadeFrontSprite").GetComponent<FaderInScene>().FadeToAlpha();
        yield return new WaitForSeconds(.5f);

        yield return null;
    }

    /// <summary>
    /// Shifts currentFloor by one, up or down, independently of the enum-based level index.
    /// </summary>
    IEnumerator MoveNextLevelElevatorCo(string levelName, bool isUp)
    {
        curSceneLoadType = SceneLoadType.LoadFromElevator;
        currentFloor = currentFloor + (isUp ? 1 : -1);
        float delay = 2f;
        // Captured before ActivateLevel because loading an unregistered level moves
        // currentLevelNum to the new one. Without this copy the new level would be hidden after
        // the delay.
        int lastLevelNum = currentLevelNum;
        ActivateLevel(NameToLevelNum(levelName));

        // Both levels stay active for the two-second camera move, so the old floor remains visible
        // until it ends.
        JungangJojulja._Instance.m_Camera.ChangeFloor(isUp, delay);
        yield return new WaitForSeconds(delay);

        DeactivateLevel(lastLevelNum);

        yield return null;
    }
}

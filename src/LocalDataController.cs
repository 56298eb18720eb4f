using UnityEngine;

/// <summary>
/// What the player has unlocked and the ads mode, kept in PlayerPrefs.
/// </summary>
public class LocalDataController : Singleton<LocalDataController>
{
    /// <summary>
    /// The saved ads mode, 0 unless set. Mode 0 shows interstitials.
    /// </summary>
    public int GetAdsMode()
    {
        return PlayerPrefs.GetInt("AdsMode");
    }

    /// <summary>
    /// A level is open unless its SceneData is a non-free level that was never unlocked. A level
    /// not loaded yet counts as open.
    /// </summary>
    public bool IsScenePossible(string levelName)
    {
        if (PlayerPrefs.GetInt("ScenePossible_" + levelName) == 1)
            return true;

        foreach (Transform level in JungangJojulja._Instance.sceneJojulja.levelTrs)
        {
            if (level == null)
                continue;

            SceneData data = level.GetComponent<SceneData>();
            if (data.levelName == levelName)
                return !data.isNonFreeLevel;
        }
        return true;
    }

    public void SetScenePossible(string levelName)
    {
        PlayerPrefs.SetInt("ScenePossible_" + levelName, 1);
    }

    public void SetCharacterPossible(int characterNum)
    {
        PlayerPrefs.SetInt("CharacterPossible_" + characterNum, 1);
    }
}

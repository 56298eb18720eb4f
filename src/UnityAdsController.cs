/*
 * Plays Unity Ads rewarded videos that unlock either the current scene or a character. Each show
 * registers its own result callback. Only ShowResult.Finished grants the reward; skips and
 * failures do nothing. If the "rewardedVideo" placement is not ready, nothing is shown and no
 * callback ever runs.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsController :Singleton<UnityAdsController> {
	/// <summary>
	/// Holds the button whose character is being unlocked, from the request until a finished view
	/// clears it.
	/// </summary>
	public PlayAdsButton curPlayAds;

    public void ShowRewardOpenScene()
    {
        string id = "rewardedVideo";
        // When the ad is not ready the request is silently dropped.
        if (Advertisement.IsReady(id))
        {
        Advertisement.Show(id,new ShowOptions{ resultCallback = HandleResultOpenScene});
        }
    }

    void HandleResultOpenScene(ShowResult result)
    {
        switch (result)
        {
            // Only a finished view unlocks the scene, saves it under the current level's
            // SceneData.levelName and starts the ad timer. A skip or failure changes nothing.
            case ShowResult.Finished:
                JungangJojulja._Instance.OpenScene();
                string levelName = JungangJojulja._Instance.sceneJojulja.GetCurLevelTransform().GetComponent<SceneData>().levelName;
                LocalDataController.Instance.SetScenePossible(levelName);
                Timer.Instance.TimerOn();
                break;

            case ShowResult.Skipped:
                break;

            case ShowResult.Failed:
                break;
        }
    }

    public void ShowRewardOpenCharacter(PlayAdsButton PlayAds)
    {
        string id = "rewardedVideo";
        // Stored before the readiness check, so it stays set even when no ad plays; a later
        // request overwrites it.
        curPlayAds = PlayAds;
        if (Advertisement.IsReady(id))
        {
            Advertisement.Show(id,new ShowOptions{ resultCallback = HandleResultOpenCharacter});
        }
    }

    void HandleResultOpenCharacter(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                // The unlock is saved by the button's cNum before its GameObject is destroyed.
                // Destroy is deferred to the end of the frame, so curPlayAds.character is still
                // reachable on the next line.
                JungangJojulja._Instance.localData.SetCharacterPossible(curPlayAds.cNum);
                Destroy(curPlayAds.gameObject);
                curPlayAds.character.isLocked = false;
				// Cleared only after a finished view.
				curPlayAds = null;
                break;

            case ShowResult.Skipped:
                break;

            case ShowResult.Failed:
                break;
        }
    }
}

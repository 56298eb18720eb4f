/*
 * Checks the rules the level tests rest on: when AdCounter counts and triggers an ad, which levels
 * lock on arrival, the elevator's lowest floor and its one ride at a time, and the end of the ad
 * timer's window. Each test moves between levels with Play.Visit or taps, then reads counters,
 * lock flags and positions.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The rules the level jobs rest on.
public class LevelRuleTests
{
    [Fact]
    public void AdCounter_OnlyMovesToAnOpenLevelInAdsMode0Count_TheThirdShowsTheAdAndStartsOver()
    {
        JungangJojulja jj = Play.Start();
        Play.Visit("Floor3");
        // The counter is reset on the locked Floor3, so only the visits that follow count.
        jj.AdCounter = 0;
        int ads = AdmobJojulja.Instance.showAdCount;
        // Visits to the open Floor2 count and the visit to the locked Floor3 does not, so these
        // three visits add two.
        foreach (string level in new[] { "Floor2", "Floor3", "Floor2" })
            Play.Visit(level);
        Assert.Equal(2, jj.AdCounter);
        // The third count, on Floor1, shows one ad and resets AdCounter to 0.
        Play.Visit("Floor1");
        Play.Wait(1.5f);
        Assert.Equal((0, ads + 1, 0), (jj.AdCounter, AdmobJojulja.Instance.showAdCount, jj.sceneJojulja.currentLevelNum));
        // With AdsMode set to 1, a visit to an open level no longer counts.
        PlayerPrefs.SetInt("AdsMode", 1);
        Play.Visit("Floor2");
        Assert.Equal(0, jj.AdCounter);
    }

    [Fact]
    public void ScenePossible_ANonFreeLevelLocksOnEveryArrival_ByElevatorToo_InAnyAdsMode()
    {
        // Building the scene without Play.Start lets AdsMode be set to 1 before the game runs its
        // first frames.
        SceneBuilder.Build();
        PlayerPrefs.SetInt("AdsMode", 1);
        Play.Frames(2);
        JungangJojulja jj = JungangJojulja._Instance;
        Play.Visit("Floor3");
        Assert.True(jj.m_Camera.curSceneLocked);
        Assert.False(jj.localData.IsScenePossible("Floor3"));
        Assert.True(jj.localData.IsScenePossible("Floor2"));

        Play.Visit("Floor2");
        Assert.False(jj.m_Camera.curSceneLocked);
        Level.Pan();
        // From Floor2 the elevator tap at (14, 13) rides up to Floor3, which is locked again on
        // arrival.
        Play.Tap(new Vector3(14, 13, 0));
        Play.Wait(2.2f);
        Assert.Equal(2, jj.sceneJojulja.currentLevelNum);
        Assert.True(jj.m_Camera.curSceneLocked && jj.SceneLockCover.activeSelf);
    }

    [Fact]
    public void Elevator_GoesNoLowerThanTheFirstFloor_AndASecondRideWaitsTillTheFirstEnds()
    {
        JungangJojulja jj = Play.Start();
        Level.Pan();
        // A tap at y 1, below the first floor's elevator, starts no ride, because there is no
        // lower floor.
        Play.Tap(new Vector3(14, 1, 0));
        Assert.False(jj.Elevator.isAimIng);
        Play.Tap(new Vector3(14, 3, 0));
        Play.Frames(10);
        // A second tap ten frames into the ride is ignored: the result is still one floor up, not
        // two.
        Play.Tap(new Vector3(14, 3, 0));
        Play.Wait(2.2f);
        Assert.Equal(1, jj.sceneJojulja.currentLevelNum);
        Assert.Equal(13.3f, Camera.main.transform.position.y, 3);
        Assert.Equal(10f, jj.Elevator.transform.position.y, 3);

        // A tap at y 11, below the level-1 elevator at 10, rides back down to level 0 with the
        // camera at 3.3.
        Play.Tap(new Vector3(14, 11, 0));
        Play.Wait(2.2f);
        Assert.Equal(0, jj.sceneJojulja.currentLevelNum);
        Assert.Equal(3.3f, Camera.main.transform.position.y, 3);
    }

    [Fact]
    public void Timer_WhenItsWindowEnds_LocksTheLevelAgainAndHides()
    {
        JungangJojulja jj = Play.Start();
        Play.Visit("Floor3");
        Timer timer = Singleton<Timer>.Instance;
        Level.Ad(true, ShowResult.Finished, "PlayAdButton");
        Play.Wait(1.2f);
        Assert.False(jj.m_Camera.curSceneLocked);
        // Setting AdsTimer 16 minutes back puts it past the 15-minute window, so the next timer
        // check relocks the level and slides the timer back down to -432.
        PlayerPrefs.SetString("AdsTimer", System.DateTime.Now.AddMinutes(-16).ToString());
        Play.Wait(1.8f);
        Assert.True(jj.m_Camera.curSceneLocked && jj.SceneLockCover.activeSelf);
        Assert.Equal(new Vector3(-515, -432, 0), timer.transform.Find("Timer").localPosition);
    }
}

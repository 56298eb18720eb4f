/*
 * Plays the game as a player would and checks what the player sees: level moves by the sign or the
 * elevator, the camera and music after a move, ad-gated unlocks of levels and characters, the ad
 * timer, the weather menu, the secret button and the character panel. Each test starts its own
 * game with Play.Start and acts only through taps, drags and waits. It then reads state on
 * JungangJojulja, AdmobJojulja, PlayerPrefs and objects found in the scene. Level bundles the
 * repeated moves: Pan scrolls right, Sign pans and then taps the sign, Ad taps an ad button with a
 * chosen ready flag and result, and Out drags a character out of the selection panel.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// J09-J12, J14-J17: levels, elevator, locks and ads, and the GUI, driven like a player.
public class LevelJobTests
{
    [Fact]
    public void J09_TappingTheSign_FadesToTheNextLevelAtItsStart_TheThirdMoveShowsAnInterstitial()
    {
        JungangJojulja jj = Play.Start();
        // The ad count is read before any move, so the later asserts measure only the ads shown by
        // this test's moves.
        int ads = AdmobJojulja.Instance.showAdCount;
        SpriteRenderer fade = Play.Find("FadeFrontSprite").GetComponent<SpriteRenderer>();
        Level.Sign();
        // At 0.45 s the fade is still mostly opaque and the level number has not changed, so the
        // switch happens behind the fade and not on the tap itself.
        Play.Wait(0.45f);
        Assert.Contains("ButtonClick", Play.Sounds);
        Assert.True(fade.color.a > 0.8f);
        Assert.Equal(0, jj.sceneJojulja.currentLevelNum);
        // One more second lets the fade clear. By then Floor1 is hidden, the camera sits at the
        // left start at y 13.3 (one level up from 3.3), and Floor2's music plays.
        Play.Wait(1);
        Assert.Equal(0f, fade.color.a);
        Assert.False(Play.Find("Floor1").activeSelf);
        Assert.Equal(new Vector3(Play.LeftStartX, 13.3f, -30), Camera.main.transform.position);
        Assert.Equal("Floor2Music", jj.Bgm.GetComponent<AudioSource>().clip.name);

        // Two more sign moves make three in this test; showAdCount stays the same after the second
        // move and rises by one only after the third.
        Level.Sign();
        Play.Wait(3);
        Assert.Equal(ads, AdmobJojulja.Instance.showAdCount);
        Level.Sign();
        Play.Wait(3);
        // Three moves from level 0 end on level 3.
        Assert.Equal(3, jj.sceneJojulja.currentLevelNum);
        Assert.Equal(ads + 1, AdmobJojulja.Instance.showAdCount);
    }

    [Fact]
    public void J10_ABallDroppedInTheElevatorRidesAFloorUpWithTheCamera_ThenTheOldLevelHides()
    {
        JungangJojulja jj = Play.Start();
        // One frame lets the level set up before the ball is looked up.
        Play.Frames(1);
        GameObject ball = Play.Find("Ball");
        // Carrying the ball to (14, -1) drops it into the elevator, which re-parents it to
        // rigHolder so that it moves with the car.
        Play.CarryRight(ball.transform.position, new Vector3(14, -1, 0));
        Assert.Same(jj.Elevator.rigHolder, ball.transform.parent);

        // A tap at (14, 3), above the first floor's elevator, starts an upward ride; after 1 s the
        // ride is still under way and Floor1 is still shown.
        Play.Tap(new Vector3(14, 3, 0));
        Play.Wait(1);
        Assert.True(jj.Elevator.isAimIng);
        Assert.True(Play.Find("Floor1").activeSelf);
        // At 2.1 s in all the ride is over: level 1, the camera at y 13.3, the ball at y 9 still
        // parented to rigHolder, and curElevatorDoor set to Floor2's elevator.
        Play.Wait(1.1f);
        Assert.False(Play.Find("Floor1").activeSelf);
        Assert.Equal(1, jj.sceneJojulja.currentLevelNum);
        Assert.Equal(13.3f, Camera.main.transform.position.y, 3);
        Assert.Equal(9f, ball.transform.position.y, 3);
        Assert.Same(jj.Elevator.rigHolder, ball.transform.parent);
        Assert.Same(Play.Find("Floor2").GetComponent<SceneData>().elevaTor, jj.Elevator.curElevatorDoor);
    }

    [Fact]
    public void J11_ALockedLevelOpensOnlyAfterAFinishedRewardedAd_AndStaysOpen()
    {
        JungangJojulja jj = Play.Start();
        // Floor3 is locked, so arriving there raises both the lock flag and the cover.
        Play.Visit("Floor3");
        Assert.True(jj.m_Camera.curSceneLocked && jj.SceneLockCover.activeSelf);
        // Three tries that must not unlock: the ad is not ready, the ad is skipped, the ad fails.
        Level.Ad(false, ShowResult.Finished, "PlayAdButton");
        Level.Ad(true, ShowResult.Skipped, "PlayAdButton");
        Level.Ad(true, ShowResult.Failed, "PlayAdButton");
        Assert.True(jj.m_Camera.curSceneLocked && jj.SceneLockCover.activeSelf);

        // Only a ready ad that finishes clears both the lock flag and the cover.
        Level.Ad(true, ShowResult.Finished, "PlayAdButton");
        Assert.False(jj.m_Camera.curSceneLocked || jj.SceneLockCover.activeSelf);
        // Leaving and coming back shows that the unlock lasts past a revisit.
        Play.Visit("Floor4");
        Play.Visit("Floor3");
        Assert.False(jj.m_Camera.curSceneLocked);
    }

    [Fact]
    public void J12_ALockedCharacterWontEat_TillItsAdButtonGetsAFinishedAd()
    {
        Play.Start();
        Play.Wait(1);
        Juingong kid = Play.Find("LockedKid").GetComponent<Juingong>();
        // Out drops the locked character at screen point (960, 500) in the level, so food can be
        // dragged to its mouth.
        Level.Out(kid, new Vector2(960, 500));
        GameObject cookie = Play.Find("Cookie"), pepper = Play.Find("Pepper");
        Vector3 mouth = kid.transform.Find("Head/Mouth").position;
        Play.Drag(cookie.transform.position, mouth);
        Play.Wait(1);
        // Unity's == reports a destroyed object as null, so a non-null cookie means it was not
        // eaten, and no sound starting with Eat was played.
        Assert.True(cookie != null);
        Assert.DoesNotContain(Play.Sounds, s => s.StartsWith("Eat"));

        Level.Ad(false, ShowResult.Finished, "AdsButton");
        Level.Ad(true, ShowResult.Skipped, "AdsButton");
        Assert.True(kid.isLocked);
        // After a finished ad and one frame, the character is unlocked, its AdsButton is gone, and
        // CharacterPossible_1 is stored as 1 in PlayerPrefs.
        Level.Ad(true, ShowResult.Finished, "AdsButton");
        Play.Frames(1);
        Assert.False(kid.isLocked);
        Assert.Null(Play.Find("AdsButton"));
        Assert.Equal(1, PlayerPrefs.GetInt("CharacterPossible_1"));
        // The pepper is destroyed after feeding, which shows that the unlocked character now eats.
        Play.Drag(pepper.transform.position, mouth);
        Play.Wait(1);
        Assert.True(pepper == null);
    }

    [Fact]
    public void J14_TheAdThatOpensALevel_ShowsTheTimer_CountingDownFrom15Minutes()
    {
        Play.Start();
        Play.Visit("Floor3");
        Timer timer = Singleton<Timer>.Instance;
        // A skipped ad leaves the timer at its hidden height of y -432.
        Level.Ad(true, ShowResult.Skipped, "PlayAdButton");
        Play.Wait(1.2f);
        Assert.Equal(new Vector3(-515, -432, 0), timer.transform.Find("Timer").localPosition);
        // A finished ad slides the timer up to y -339 and starts a 15:00 countdown, so after 1.2 s
        // the text begins with 14:5.
        Level.Ad(true, ShowResult.Finished, "PlayAdButton");
        Play.Wait(1.2f);
        Assert.Equal(new Vector3(-515, -339, 0), timer.transform.Find("Timer").localPosition);
        Assert.StartsWith("14:5", timer.timeText.text);
        // The timer works out the time left from the start time stored in AdsTimer, so moving that
        // start ten minutes back leaves about five minutes, shown as 04:5x or 05:0x.
        PlayerPrefs.SetString("AdsTimer", System.DateTime.Now.AddMinutes(-10).ToString());
        Play.Wait(2.1f);
        Assert.Matches("0[45]:[05]", timer.timeText.text);
    }

    [Fact]
    public void J15_TheWeatherButtonFansOut_ItsButtonsSwitchTheSkyAndTheRain_NotOnALockedLevel()
    {
        JungangJojulja jj = Play.Start();
        Play.Wait(1);
        int ads = AdmobJojulja.Instance.showAdRoutineCount;
        Transform button = Play.Find("WeatherButton").transform;
        // The first tap fans the buttons out, with child 2 sliding to x -300, and starts exactly
        // one ad routine.
        Play.Tap(button.position);
        Play.Wait(1.2f);
        Assert.Equal(ads + 1, AdmobJojulja.Instance.showAdRoutineCount);
        Assert.Equal(-300f, button.GetChild(2).localPosition.x, 3);

        SpriteRenderer sky = Play.Find("Sky").GetComponent<SpriteRenderer>();
        // Children 0 to 2 are sky buttons: each tap sets the sky sprite to "Sky" plus that
        // button's name.
        foreach (int i in new[] { 2, 1, 0 })
        {
            Play.Tap(button.GetChild(i).position);
            Assert.Equal("Sky" + button.GetChild(i).name, sky.sprite.name);
        }
        ParticleSystem rain = Play.Find("RainParticle").GetComponent<ParticleSystem>();
        // Child 3 toggles the rain: the particles and the rain sound start together, and a second
        // tap stops both.
        Play.Tap(button.GetChild(3).position);
        Assert.True(rain.isPlaying && Play.Find("RainSound").GetComponent<AudioSource>().isPlaying);
        Play.Tap(button.GetChild(3).position);
        Assert.False(rain.isPlaying || Play.Find("RainSound").GetComponent<AudioSource>().isPlaying);

        // Tapping the main button again folds the fan back to x 0.
        Play.Tap(button.position);
        Play.Wait(1.2f);
        Assert.Equal(0f, button.GetChild(2).localPosition.x, 3);
        // On the locked Floor3 the button does not fan out and no further ad routine starts.
        Play.Visit("Floor3");
        Play.Tap(button.position);
        Play.Wait(1.2f);
        Assert.Equal(0f, button.GetChild(2).localPosition.x, 3);
        Assert.Equal(ads + 1, AdmobJojulja.Instance.showAdRoutineCount);
    }

    [Fact]
    public void J16_TheSecretButton_OpensTheSecretUIWithAClick()
    {
        JungangJojulja jj = Play.Start();
        // Panning to the right end brings the secret button at (17, 4.5) onto the screen.
        Level.Pan();
        Play.Tap(new Vector3(17, 4.5f, 0));
        Assert.True(jj.SecretUI.activeSelf);
        Assert.Equal("ButtonClick", Play.Sounds[Play.Sounds.Count - 1]);
    }

    [Fact]
    public void J17_TheOpenPanelScrollsInTheBand_ACharacterDraggedOutEntersTheLevelUnderTheFinger()
    {
        JungangJojulja jj = Play.Start();
        Play.Wait(1);
        Juingong kid = Play.Find("PanelKid").GetComponent<Juingong>();
        // With release set to false the finger stays down, so the held character can be checked:
        // it is parented to CharInitHolder, and its point 1.3 above the origin lies within one
        // pixel of the finger.
        Level.Out(kid, new Vector2(960, 450), false);
        Assert.Same(jj.CharInitHolder, kid.transform.parent);
        Assert.True(Vector2.Distance(new Vector2(960, 450), Play.Screen(kid.transform.position + new Vector3(0, 1.3f))) < 1);
        Mouse.Release(new Vector2(960, 450));

        // A horizontal drag in the band at screen y 150 scrolls the panel camera to an x between 5
        // and 6.
        Mouse.Drag(new Vector2(1500, 150), new Vector2(1000, 150));
        Assert.InRange(jj.m_CharSelectionR.m_Camera.transform.position.x, 5, 6);
        // Tapping the selection button again closes the panel.
        Play.Tap(Play.Find("CharSelectionButton").transform.position);
        Assert.False(jj.m_CharSelectionR.m_Opened);
    }
}

/// <summary>
/// Player moves shared by the level tests; each one acts on the running JungangJojulja._Instance.
/// </summary>
static class Level
{
    public static void Pan()
    {
        // Two swipes from x 1700 to x 200 at screen y 900, each held for 30 frames before release,
        // reach the level's right end; the final second lets the camera settle.
        for (int i = 0; i < 2; i++)
        {
            Mouse.Drag(new Vector2(1700, 900), new Vector2(200, 900), false);
            Play.Frames(30);
            Mouse.Release(new Vector2(200, 900));
        }
        Play.Wait(1);
    }

    /// <summary>
    /// Scrolls to the level's right end and taps its sign.
    /// </summary>
    public static void Sign()
    {
        Pan();
        // Each level sits 10 units above the previous one, so the sign is at x 17 and y = 10 ×
        // level; on level 2 that is (17, 20, 0).
        Play.Tap(new Vector3(17, JungangJojulja._Instance.sceneJojulja.currentLevelNum * 10, 0));
    }

    /// <summary>
    /// Taps the named ad button with the ad stand-in set so, then leaves it not ready.
    /// </summary>
    public static void Ad(bool ready, ShowResult result, string button)
    {
        Advertisement.SetReady(ready, result);
        Play.Tap(Play.Find(button).transform.position);
        // Resetting to not ready means a later tap in the same test never finds a ready ad left
        // over from this call.
        Advertisement.SetReady(false, ShowResult.Failed);
    }

    /// <summary>
    /// Opens the selection panel and drags the character by its body out of it to a screen point.
    /// </summary>
    public static void Out(Juingong character, Vector2 to, bool release = true)
    {
        // The first tap opens the panel. The panel has its own camera, so the grab point, 1.5
        // units above the character's origin to land on its body, is converted to screen space
        // through that camera.
        Play.Tap(Play.Find("CharSelectionButton").transform.position);
        Camera panel = JungangJojulja._Instance.m_CharSelectionR.m_Camera;
        Mouse.Drag(panel.WorldToScreenPoint(character.transform.position + new Vector3(0, 1.5f)), to, release);
    }
}

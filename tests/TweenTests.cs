/*
 * Checks three tweens frame by frame from a reset engine: a local-y move, an anchored move that
 * waits out a delay and eases, and a colour tween that takes its start from the Image. After 30
 * frames a one-second tween is about halfway, so 60 frames make a second. Each test checks the
 * value partway and at the end, and that the tween stopped or ran its finish callback.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// J08: the project's tweens move over frames with easing and then finish.
public class TweenTests
{
    [Fact]
    public void TweenPositionY_NoOrder_MovesLocalY_ThenDisablesItself()
    {
        Engine.Reset();
        GameObject parent = new GameObject("p");
        parent.transform.position = new Vector3(0, 10, 0);
        GameObject go = new GameObject("g");
        go.transform.SetParent(parent.transform, false);
        TweenPositionY_NoOrder tw = go.AddComponent<TweenPositionY_NoOrder>();
        tw.from = 0;
        tw.to = 2;
        tw.duration = 1;
        Play.Frames(30);
        // After 30 of 60 frames the local y is about halfway, near 1.
        Assert.InRange(go.transform.localPosition.y, 0.9f, 1.1f);
        Play.Frames(31);
        Assert.Equal(2f, go.transform.localPosition.y, 4);
        // The tween sets local y, so the world y adds the parent's 10 to give 12.
        Assert.Equal(12f, go.transform.position.y, 4);
        Assert.False(tw.enabled);
    }

    [Fact]
    public void TweenAnchorPosition_WaitsItsDelay_EasesAndRunsFinished()
    {
        Engine.Reset();
        GameObject go = new GameObject("ui");
        go.AddComponent<RectTransform>();
        // Duration is 1 and delay 0.5, so the first 30 frames are delay and x stays at 0.
        TweenAnchorPosition tw = TweenAnchorPosition.Begin(go, 1, Vector3.zero, new Vector3(100, 0, 0), 0.5f);
        tw.method = UITweener.Method.EaseIn;
        bool finished = false;
        EventDelegate.Set(tw.onFinished, () => finished = true);
        Play.Frames(30);
        Assert.Equal(0f, go.GetComponent<RectTransform>().anchoredPosition3D.x, 3);
        Play.Frames(30);
        // Half way with EaseIn is behind the linear 50.
        Assert.InRange(go.GetComponent<RectTransform>().anchoredPosition3D.x, 20f, 40f);
        Assert.False(finished);
        // The 91 frames run past the delay plus the duration, so x lands on 100 and onFinished has
        // run.
        Play.Frames(31);
        Assert.Equal(100f, go.GetComponent<RectTransform>().anchoredPosition3D.x, 3);
        Assert.True(finished);
    }

    [Fact]
    public void TweenTextColor_StartsFromTheImageColour_AndZeroDurationJumps()
    {
        Engine.Reset();
        GameObject go = new GameObject("label");
        go.AddComponent<Image>().color = Color.black;
        Text text = go.AddComponent<Text>();
        TweenTextColor tw = TweenTextColor.Begin(go, 1, Color.white);
        // The start colour comes from the Image's black, not from the Text.
        Assert.Equal(Color.black, tw.from);
        Play.Frames(30);
        // Halfway from black to white, red is near 0.5.
        Assert.InRange(text.color.r, 0.4f, 0.6f);
        Play.Frames(31);
        // The end colour is also applied to the Image, and the tween then disables itself.
        Assert.Equal(1f, go.GetComponent<Image>().color.r, 4);
        Assert.False(tw.enabled);

        // A zero duration sets the colour at once, without any frames being played.
        TweenTextColor.Begin(go, 0, Color.blue);
        Assert.Equal(Color.blue, text.color);
    }
}

/*
 * Drives the running game through Play, Mouse and Input to check the core rules the other tests
 * lean on: who hears a press and when, where a dropped item comes to rest, how far and how
 * smoothly the camera may pan, and which screen area counts as the GUI band. Each test starts its
 * own session with Play.Start and lets one frame pass, so start-up work is done before the first
 * move.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The rules under J02-J04: press events, gravity, the camera's limits, the GUI band.
public class CoreRuleTests
{
    /// <summary>
    /// Taps at the object's own world position, then runs one frame so the press and release
    /// handlers have run before the caller asserts.
    /// </summary>
    static void Tap(GameObject go)
    {
        Play.Tap(go.transform.position);
        Play.Frames(1);
    }

    [Fact]
    public void PressEvents_RunByPriorityOverACopy_AfterThePressState_UntilRemoved()
    {
        Play.Start();
        Play.Frames(1);
        GameObject ball = Play.Find("Ball"), a = new GameObject("a"), b = new GameObject("b");
        JungryuckMulchae item = ball.GetComponent<JungryuckMulchae>();
        var log = new List<string>();
        // a and a' share the key a with priority 1, b is added with none and the Up entry gets -1;
        // the expected log has b before both priority-1 entries, so order follows priority, not
        // the order of adding.
        item.AddEvent(ActionType.Down, a, () => log.Add("a"), 1);
        // b removes every Down entry keyed by a while the Down list is being run, yet "a" and "a'"
        // still follow it on that same tap, because the run goes over a copy; m_Pressed is already
        // true here.
        item.AddEvent(ActionType.Down, b, () => { log.Add("b" + item.m_Pressed); item.RemoveEvent(ActionType.Down, a); });
        item.AddEvent(ActionType.Down, a, () => log.Add("a'"), 1);
        item.AddEvent(ActionType.Up, b, () => log.Add("up" + item.m_Pressed), -1);

        Tap(ball);
        Assert.Equal(new[] { "bTrue", "a", "a'", "upFalse" }, log);
        log.Clear();
        // From this tap on, both entries keyed by a are gone, and Up still sees m_Pressed false.
        Tap(ball);
        Assert.Equal(new[] { "bTrue", "upFalse" }, log);
        log.Clear();
        item.RemoveAllEvents();
        Tap(ball);
        Assert.Empty(log);
    }

    [Fact]
    public void Gravity_LandsOnTheHighestSurfaceBelowTheBottom_ComesBackDownByItsLiftWithNoneBelow_FallsAtStartWhenAsked()
    {
        Play.Start();
        Play.Frames(1);
        GameObject level = Play.Find("Floor1");
        // The shelf spans x -12..-8 with its top at 3.6; Late, made at (-11, 7) with gravity on at
        // start, is expected to fall onto it at 4.1.
        GameObject shelf = SceneBuilder.Child(level, "Shelf", new Vector3(-10, 3.5f, 0));
        shelf.layer = LayerMask.NameToLayer("ground");
        shelf.AddComponent<BoxCollider2D>().size = new Vector2(4, 0.2f);
        JungryuckMulchae late = SceneBuilder.Item<JungryuckMulchae>(level, "Late", new Vector3(-11, 7, 0));
        late.m_DontUseGravityOnStart = false;

        GameObject apple = Play.Find("Apple"), ball = Play.Find("Ball");
        // The apple is let go over the shelf, yet it is expected on the Table at 1.7: there the
        // shelf is not below its bottom.
        Play.Drag(apple.transform.position, new Vector3(-9, 3.8f, 0));
        Play.Frames(1);
        // With nothing below x -4, the ball is expected to end at the height it was let go, 2,
        // with no ground object.
        Play.Drag(ball.transform.position, new Vector3(-4, 2, 0));
        Play.Wait(1.5f);
        Assert.Equal(4.1f, late.transform.position.y, 3);
        Assert.Same(shelf, late.GetGroundObject());
        Assert.Equal(1.7f, apple.transform.position.y, 3);
        Assert.Equal("Table", apple.GetComponent<JungryuckMulchae>().GetGroundObject().name);
        Assert.Equal(2f, ball.transform.position.y, 3);
        Assert.Null(ball.GetComponent<JungryuckMulchae>().GetGroundObject());
    }

    [Fact]
    public void Camera_OvershootsTheEndBySoftOffsetWhileHeld_EasesBack_AFlingCoastsToAStop_ASlowDragPullsWeakly()
    {
        JungangJojulja jj = Play.Start();
        Play.Frames(1);
        // The last argument, false, keeps the button down, so the camera is held past its left end
        // until Mouse.Release.
        Mouse.Drag(new Vector2(600, 900), new Vector2(1500, 900), false);
        Play.Frames(30);
        Assert.Equal(Play.LeftStartX - jj.m_Camera.m_SoftOffset, Camera.main.transform.position.x, 2);
        Mouse.Release(new Vector2(1500, 900));
        Play.Wait(2);
        Assert.Equal(Play.LeftStartX, Camera.main.transform.position.x, 2);

        // A quick leftward drag, a fling: the camera keeps moving right afterwards, and the checks
        // below compare two five-frame spans of that coast.
        Mouse.Drag(new Vector2(1500, 900), new Vector2(700, 900));
        float x0 = Camera.main.transform.position.x;
        Play.Frames(5);
        float first = Camera.main.transform.position.x - x0;
        Play.Frames(5);
        float second = Camera.main.transform.position.x - x0 - first;
        // The second span must still move (at least 0.01) but by less than 70% of the first, so
        // the fling is slowing down.
        Assert.InRange(second, 0.01f, first * 0.7f);
        Play.Wait(1);
        float stop = Camera.main.transform.position.x;
        Play.Wait(1);
        Assert.Equal(stop, Camera.main.transform.position.x, 4);

        // 100 px (1.09 units) at 1 px a frame: the drag power is the average move, 0.1.
        Mouse.Drag(new Vector2(1100, 900), new Vector2(1000, 900), true, 100);
        float released = Camera.main.transform.position.x;
        Play.Wait(2);
        Assert.InRange(Camera.main.transform.position.x - stop, 0.4f, 0.8f);
        // The coast after this slow drag is released may be at most a tenth of the fling's travel
        // from x0 to stop.
        Assert.InRange(Camera.main.transform.position.x - released, 0, (stop - x0) / 10);
    }

    [Fact]
    public void GuiBand_IsTheBottom30Percent_ForTheMouseTheLatestTouchOrAWorldPoint_AndTakesTouchesWhilePanelIsOpen()
    {
        JungangJojulja jj = Play.Start();
        Play.Frames(1);
        IpryuckJojulja inputs = jj.m_Inputs;
        // The band's top edge lies between mouse y 320 and 330.
        Input.SetMouse(new Vector3(500, 320, 0), false);
        Assert.True(inputs.IsInGUIArea());
        Input.SetMouse(new Vector3(500, 330, 0), false);
        Assert.False(inputs.IsInGUIArea());
        // With two touches, the latest one, at y 500, decides, so the earlier one at y 100 inside
        // the band is ignored.
        Input.SetTouches(new Touch { position = new Vector2(0, 100) }, new Touch { position = new Vector2(0, 500) });
        Assert.False(inputs.IsInGUIArea());
        Input.SetTouches();
        // A world point is tested as given: with the flag false the band edge lies between y -1
        // and 1, with it true between -103 and -101.
        Assert.True(inputs.IsInGUIArea(new Vector3(-4, -1, 0), false));
        Assert.False(inputs.IsInGUIArea(new Vector3(-4, 1, 0), false));
        Assert.True(inputs.IsInGUIArea(new Vector3(0, -103, 0), true));
        Assert.False(inputs.IsInGUIArea(new Vector3(0, -101, 0), true));

        jj.m_CharSelectionR.m_Opened = true;
        GameObject ball = Play.Find("Ball");
        // With the panel open, the band takes this drag ending at y -1: the ball stays at x -4
        // instead of reaching -8, and the camera does not pan.
        Play.Drag(ball.transform.position, new Vector3(-8, -1, 0));
        Assert.Equal(-4f, ball.transform.position.x, 3);
        Assert.Equal(Play.LeftStartX, Camera.main.transform.position.x, 3);
    }
}

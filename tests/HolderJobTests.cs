/*
 * Plays the holder jobs as a player would: items and characters are pressed, dragged and let go
 * over holders, and the tests check the parent, local position, scale, collider, animation and
 * sounds that follow. Holders.Start opens the first floor and, unless told not to, pans the view
 * right with a held drag so the holders are on screen; Holders.Put moves a character by its body
 * and waits for the snap. Play.Sounds gathers the sounds played since start, and several tests
 * compare them in order.
 */
using UnityEngine;
using Xunit;

// J28-J35: the holders of the first floor (x 0..11), reached by panning the view there, and the x-ray
// of the second floor.
public class HolderJobTests
{
    [Fact]
    public void J28_ItemSetInAHolderSnapsAtStart_APressTakesItOut_AndReleasedOverItSnapsBackIn()
    {
        Holders.Start();
        GameObject teddy = Play.Find("Teddy");
        Transform shelf = Play.Find("Shelf").transform;
        // The teddy set in the shelf is already snapped at start, at local (0, 0.3, -0.05).
        Assert.Same(shelf, teddy.transform.parent);
        Assert.Equal(new Vector3(0, 0.3f, -0.05f), teddy.transform.localPosition);

        Vector3 at = teddy.transform.position;
        // A press alone, before any move, reparents the teddy to Floor1.
        Play.Press(at);
        Assert.Equal("Floor1", teddy.transform.parent.name);
        Play.Drag(at, new Vector3(2, 2, 0));
        // Let go back over the shelf; the 0.3 s wait gives the snap time to finish.
        Play.Drag(teddy.transform.position, shelf.position);
        Play.Wait(0.3f);
        Assert.Same(shelf, teddy.transform.parent);
        Assert.Equal(new Vector3(0, 0.3f, -0.05f), teddy.transform.localPosition);
    }

    [Fact]
    public void J29_Wheelchair_SeatsTheKid_IsFlungWithIt_AndTheKidTakenOutIsRestored()
    {
        // No pan here: the wheelchair is in view from the start.
        Juingong kid = Holders.Start(false);
        Transform chair = Play.Find("WheelChair").transform, seat = chair.Find("Seat");
        BoxCollider2D box = kid.GetComponent<BoxCollider2D>();
        Holders.Put(kid, seat.position);
        Assert.Same(seat, kid.transform.parent);
        // Seated, the kid's box offset reads 1.51; taken out, it is back at 1.5.
        Assert.Equal(1.51f, box.offset.y, 3);

        // Grabbed 0.3 below its pivot and flung 3 units right, the chair is expected more than 4
        // units past the grab point after 3 s, with the kid still in the seat.
        Vector3 at = chair.position + new Vector3(0, -0.3f, 0);
        Play.Drag(at, at + new Vector3(3, 0, 0));
        Play.Wait(3);
        Assert.True(chair.position.x > at.x + 4);
        Assert.Same(seat, kid.transform.parent);

        Holders.Put(kid, new Vector3(-10, 2, 0));
        Assert.NotSame(seat, kid.transform.parent);
        Assert.Equal(1.5f, box.offset.y, 3);
    }

    [Fact]
    public void J30_KidLiesOnTheBed_TheBedGoesIntoTheAmbulance_AndComesOutWhenPressed()
    {
        Juingong kid = Holders.Start();
        Transform bed = Play.Find("RollingBed").transform, holder = Play.Find("AmbulanceHolder").transform;
        Holders.Put(kid, bed.Find("BedHolder").position);
        Assert.Same(bed.Find("BedHolder"), kid.transform.parent);
        // Lying on the bed, the kid's collider is expected at size (0.07, 0.02).
        Assert.Equal(new Vector2(0.07f, 0.02f), kid.GetComponent<BoxCollider2D>().size);

        Play.Drag(bed.position + new Vector3(0.8f, 0, 0), new Vector3(9.8f, 4, 0));
        Assert.Same(holder, bed.parent);
        // Inside the ambulance holder the bed is scaled to 0.795 and sits at the holder's origin;
        // taken out, it returns to Floor1 at unit scale with the kid still on it.
        Assert.Equal(new Vector3(0.795f, 0.795f, 0.795f), bed.localScale);
        Assert.Equal(Vector3.zero, bed.localPosition);

        Play.Drag(bed.position + new Vector3(0.5f, 0, 0), new Vector3(5, 0, 0));
        Assert.Equal("Floor1", bed.parent.name);
        Assert.Equal(Vector3.one, bed.localScale);
        Assert.Same(bed.Find("BedHolder"), kid.transform.parent);
    }

    [Fact]
    public void J31_Judy_WobblesHardWhenItsHeadIsTouched_GentlyWhenDropped_AndHoldsTheKid()
    {
        Juingong kid = Holders.Start();
        Judy judy = Play.Find("Judy").GetComponent<Judy>();
        Transform head = Play.Find("JudyHead").transform;
        Play.Tap(head.position);
        Play.Wait(0.2f);
        // After a tap on the head the wobble is expected between 10 and 13 degrees, while the
        // gentler wobble from dropping Judy turns the seated kid only 2 to 4 degrees.
        Assert.InRange(judy.shakingTrs.localEulerAngles.z, 10, 13);

        Holders.Put(kid, judy.characterHolder.position);
        Assert.Same(judy.characterHolder, kid.transform.parent);
        Play.Drag(judy.transform.position + new Vector3(0, -0.3f, 0), new Vector3(1, -1.3f, 0));
        Assert.Contains("Ruller", Play.Sounds);
        Play.Wait(0.2f);
        Assert.InRange(kid.transform.rotation.eulerAngles.z, 2, 4);
    }

    [Fact]
    public void J32_Xray_ShowsTheKidsOrTheAdultsPicture_ThePlateScrollsItWithinLimits_AndGoesOff()
    {
        // The x-ray is on the second floor: the kid rides the elevator up to it.
        Juingong kid = Holders.Start(false);
        // The kid is carried right to the elevator at x 14 and taken up by a tap above it; 2.1 s
        // covers the ride.
        Play.CarryRight(kid.transform.position + new Vector3(0, 1.5f, 0), new Vector3(14, 0.5f, 0));
        Play.Tap(new Vector3(14, 3, 0));
        Play.Wait(2.1f);
        Transform xray = Kitchen.F("Xray").transform, plate = xray.Find("XrayPlate");
        MeshRenderer picture = xray.Find("XrayPicture").GetComponent<MeshRenderer>();
        // The plate starts at y 11.55, before anything is in the holder.
        Assert.Equal(11.55f, plate.position.y, 3);
        Holders.Put(kid, xray.Find("XrayHolder").position);
        Assert.True(xray.GetComponent<Animation>().IsPlaying("XrayOn"));
        Assert.Contains("Shutter", Play.Sounds);
        Assert.Equal("KidXray", picture.sharedMaterial.GetTexture("_MainTex").name);

        // Each pair is a drag target y and the y the plate is held to for the kid: 8 stops at 9.95
        // and 15 at 11.2.
        foreach (var (to, y) in new[] { (8f, 9.95f), (15f, 11.2f) })
        {
            Play.Drag(plate.position, new Vector3(8.5f, to, 0));
            Play.Frames(1);
            Assert.Equal(new Vector3(8.5f, y, 0), plate.position);
            Assert.InRange(picture.sharedMaterial.GetTextureOffset("_MainTex").y, 0.06f, 12.79f);
        }

        // Taking the kid out plays XrayOff; with Dad in, the adult picture has its own top limit,
        // 12.3, with a texture offset of 0.518.
        Holders.Put(kid, new Vector3(3, 12, 0));
        Assert.True(xray.GetComponent<Animation>().IsPlaying("XrayOff"));
        Holders.Put(Kitchen.F("Dad").GetComponent<Juingong>(), xray.Find("XrayHolder").position);
        Assert.Equal("AdultXray", picture.sharedMaterial.GetTexture("_MainTex").name);
        Play.Drag(plate.position, new Vector3(8.5f, 15, 0));
        Play.Frames(1);
        Assert.Equal(12.3f, plate.position.y, 3);
        Assert.Equal(0.518f, picture.sharedMaterial.GetTextureOffset("_MainTex").y, 3);
    }

    [Fact]
    public void J33_KidRidesTheSlide_ThenIsLetGo_ANewSeatAppears_AndTheBallsShake()
    {
        Juingong kid = Holders.Start();
        Transform start = Play.Find("SlideStart").transform;
        GameObject seat = start.GetChild(0).gameObject;
        Holders.Put(kid, seat.transform.position);
        Assert.Same(seat.transform, kid.transform.parent);
        Assert.True(seat.GetComponent<Animation>().IsPlaying("SlidingOn"));

        Play.Wait(1.6f);
        // seat == null uses Unity's overloaded equality, which is true for a destroyed object;
        // Assert.Null would not see that.
        Assert.True(seat == null);
        Assert.Equal("CharInitHolder", kid.transform.parent.name);
        // A fresh seat is made as the slide start's first child for the next ride.
        Assert.Equal("SlideSeat(Clone)", start.GetChild(0).name);
        Assert.True(Play.Find("BallA").GetComponent<Animation>().IsPlaying("BallA_anim"));
        // FindAll keeps the order, so the slide sound must come before the shake.
        Assert.Equal(new[] { "SlidingEffect", "BallShake" }, Play.Sounds.FindAll(s => s == "SlidingEffect" || s == "BallShake"));
    }

    [Fact]
    public void J34_BallPool_ATapShakesTheBalls_AndAKidReleasedOverItShakesThemAgain()
    {
        Juingong kid = Holders.Start();
        Transform pool = Play.Find("BallPool").transform;
        Play.Tap(pool.position);
        Assert.True(pool.Find("BallB").GetComponent<Animation>().IsPlaying("BallB_anim"));
        // Exactly one shake sound so far; the kid let go over the pool adds the second.
        Assert.Single(Play.Sounds, "BallShake");

        Holders.Put(kid, pool.position);
        Assert.Equal(2, Play.Sounds.FindAll(s => s == "BallShake").Count);
    }

    [Fact]
    public void J35_SmallHouse_TakesTheKidIntoItsState_AndTheNextPressTakesItOut()
    {
        Juingong kid = Holders.Start();
        Transform house = Play.Find("SmallHouse").transform;
        Animator animator = kid.GetComponent<Animator>();
        Holders.Put(kid, house.position);
        Assert.Same(house.Find("Inside"), kid.transform.parent);
        Assert.True(animator.GetBool("InHouse"));
        Assert.Equal("InHouse", animator.currentState);

        // Grabbed 2.5 above its pivot, the kid leaves Inside on this drag, and both the animator
        // bool and the state go back.
        Play.Drag(kid.transform.position + new Vector3(0, 2.5f, 0), new Vector3(2, 3, 0));
        Assert.Equal("Floor1", kid.transform.parent.name);
        Assert.False(animator.GetBool("InHouse"));
        Assert.Equal("Idle", animator.currentState);
    }
}

/// <summary>
/// The first floor with the view panned to show the kid and the holders (x -8.5..12.5).
/// </summary>
static class Holders
{
    /// <summary>
    /// Pans by dragging from x 1500 to 450 with the button kept down for 60 frames, then releases;
    /// returns the Kid character either way.
    /// </summary>
    public static Juingong Start(bool pan = true)
    {
        Play.Start();
        Play.Frames(1);
        if (pan)
        {
            Mouse.Drag(new Vector2(1500, 900), new Vector2(450, 900), false);
            Play.Frames(60);
            Mouse.Release(new Vector2(450, 900));
        }
        return Play.Find("Kid").GetComponent<Juingong>();
    }

    /// <summary>
    /// Drags a character by its body so that its feet come just above the point, and releases it.
    /// </summary>
    public static void Put(Juingong character, Vector3 at, Vector3 grab = default(Vector3))
    {
        // Press and release are both offset by body, so the character moves by exactly at minus
        // its position; grab shifts the held point and is zero by default.
        Vector3 body = new Vector3(0, 1.5f, 0) + grab;
        Play.Drag(character.transform.position + body, at + body);
        // The 0.3 s wait lets the snapping started by the release settle before the caller checks.
        Play.Wait(0.3f);
    }
}

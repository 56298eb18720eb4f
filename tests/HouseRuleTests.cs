/*
 * Drives the house scene through the House and Play helpers (taps, drags, presses, pointer moves
 * and timed waits) and checks colliders, active objects, audio sources, animations, particles and
 * transform parents. Every test calls House.Start first and reads played sound names from
 * Play.Sounds. Several checks depend on the order of steps, such as a wait placed between two taps
 * or a toy being moved before another toy is dropped.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules under J52-J61: what each toggle shows and hides, the fill and drip counts, stacking, the easel's points.
public class HouseRuleTests
{
    [Fact]
    public void J52_DoorCollidersSwitchWithTheLook_AndTheRoomDoorHidesTheSceneButtonOnlyAfterItsClip()
    {
        // buttonLst[0] is the scene button. Only the room door's tap hides it, and only once its
        // clip has ended.
        GameObject button = House.Start().buttonLst[0].gameObject;
        BoxCollider2D fridge = House.Get<BoxCollider2D>("Fridge"), door = House.Get<BoxCollider2D>("RoomDoor");
        House.Tap("RoomDoor");
        Assert.Equal(new Vector2(1.58f, 0), door.offset);
        Assert.True(button.activeSelf);
        // The button is still active straight after the tap. Half a second later the clip is done
        // and the button is hidden.
        Play.Wait(0.5f);
        Assert.False(button.activeSelf);

        House.Tap("Fridge");
        Assert.Equal((new Vector2(1.3f, 0), new Vector2(0.6f, 2)), (fridge.offset, fridge.size));
        // A second fridge tap puts its collider back to offset zero and size 2x2. The button stays
        // active because the fridge never touches it.
        House.Tap("Fridge");
        Assert.Equal((Vector2.zero, new Vector2(2, 2)), (fridge.offset, fridge.size));
        Assert.True(button.activeSelf);
        // This is the room door's second tap, so its collider moves from (1.58, 0) to (-1.7, 0)
        // with size 3.37 by 5.78.
        House.Tap("Cabinet", "RoomDoor");
        Assert.Equal((new Vector2(-1.1f, 0), new Vector2(0.6f, 1.6f)), (House.Get<BoxCollider2D>("Cabinet").offset, House.Get<BoxCollider2D>("Cabinet").size));
        Assert.Equal((new Vector2(-1.7f, 0), new Vector2(3.37f, 5.78f)), (door.offset, door.size));
    }

    [Fact]
    public void J53_SecondTapsTurnTheLampNotesSirenAndSmokeOff_TheCandleStaysLit_AndTheTruckReplaysOnlyAfterItsClip()
    {
        House.Start();
        AudioSource siren = House.Get<AudioSource>("TruckLight");
        string[] props = { "Lamp", "NoteBook", "ScheduleNote", "TruckLight", "TruckSmoke", "Candle" };
        // The props are tapped twice in the same order. The first pass turns each one on and the
        // second turns it off, except the candle, whose fire is still on.
        House.Tap(props);
        House.Tap(props);
        Assert.True(!House.On("LampOn") && House.On("LampOff") && !House.On("ViewA") && !House.On("drawEasel") && House.On("fire"));
        // Turning the siren off clears its clip and its loop flag as well as stopping it, so a
        // later tap has nothing left playing.
        Assert.True(House.Get<Animation>("TruckLight").IsPlaying("TruckLightOff") && siren.clip == null && !siren.isPlaying && !siren.loop);
        Assert.False(House.Get<ParticleSystem>("Smoke").isPlaying);

        House.Tap("Truck");
        // The second tap lands one second into the truck clip. TruckStart is counted twice below,
        // once for each of these taps.
        Play.Wait(1);
        House.Tap("Truck");
        Play.Wait(1.1f);
        Assert.False(House.Get<Animation>("Truck").IsPlaying("TruckAnim"));
        Assert.Equal(2, Play.Sounds.Count(s => s == "TruckStart"));
        // With no clip running after the 2.1s of waits, a third tap starts TruckAnim again.
        House.Tap("Truck");
        Assert.True(House.Get<Animation>("Truck").IsPlaying("TruckAnim"));
    }

    [Fact]
    public void J56_BucketFillsOnlyWhileTheFaucetRuns_UpToItsBrim()
    {
        House.Start();
        Transform water = House.T("BucketWater");
        // With the faucet off, ten steps under it leave the water at its starting height of -0.4.
        House.HoldBucketUnderTheFaucet(10);
        Assert.Equal(-0.4f, water.localPosition.y, 4);
        House.Tap("Faucet");
        House.HoldBucketUnderTheFaucet(100);
        // With the water running, 100 steps lift the level only to the brim, between -0.07 and
        // -0.065. Further steps would not raise it any higher.
        Assert.InRange(water.localPosition.y, -0.07f, -0.065f);
        House.Tap("Faucet");
        Assert.False(House.Get<Faucet>("Faucet").isWaterOn || House.Get<ParticleSystem>("FaucetWater").isPlaying);
    }

    [Fact]
    public void J56_MopDippedAgain_KeepsItsDripCount()
    {
        House.Start();
        House.Dip();
        House.DragMop(2);
        // Redipping adds to the count instead of resetting it. The first drag gives 2 drips and
        // the second gives 3, for 5 MopDrip sounds in all.
        House.Dip();
        House.DragMop(3);
        Assert.Equal(5, Play.Sounds.Count(s => s == "MopDrip"));
    }

    [Fact]
    public void J58_ToyReleasedLowOnAStack_GoesOnItsTop_OneOverTwoOnTheFirst_AndOneOverNothingStaysOnTheLevel()
    {
        House.Start();
        Transform a = House.T("TubeA"), b = House.T("TubeB"), c = House.T("TubeC");
        // Lifting C one unit and letting it go over nothing leaves it on the level, with Floor4 as
        // its parent.
        Play.Drag(c.position, c.position + Vector3.up);
        Assert.Equal("Floor4", c.parent.name);
        Play.Drag(b.position, a.position + new Vector3(0, 0.1f, 0));
        // C is released half a unit below A's centre, yet it lands on B, the top of the A-B stack,
        // at local (0, 0.5, -0.05).
        Play.Drag(c.position, a.position - new Vector3(0, 0.5f, 0));
        Assert.Same(b, c.parent);
        Assert.Equal(new Vector3(0, 0.5f, -0.05f), c.localPosition);

        // One released where two free toys overlap goes on the first.
        Play.Drag(c.position, a.position + new Vector3(0.8f, 0, 0));
        // C now lies 0.8 right of A, so B dropped 0.4 right of A overlaps both. B goes onto A, the
        // first, and C stays on Floor4.
        Play.Drag(b.position, a.position + new Vector3(0.4f, 0, 0));
        Assert.Same(a, b.parent);
        Assert.Equal("Floor4", c.parent.name);
    }

    [Fact]
    public void J59_TopPieceTakenOff_GoesBackToItsSize_AndThePieceBelowTakesAnother()
    {
        House.Start();
        Transform[] sand = House.StackSand(2);
        // The grab point is 0.2 above the top piece's centre, so sand[1] is taken. Released away
        // at (-16, 31), its world scale returns to 0.8.
        Play.Drag(sand[1].position + new Vector3(0, 0.2f, 0), new Vector3(-16, 31, 0));
        Assert.Equal("Floor4", sand[1].parent.name);
        Assert.Equal(0.8f, sand[1].lossyScale.x, 4);
        Transform third = House.T("Sand2");
        // Once its top piece is gone, sand[0] takes a new one, Sand2.
        Play.Drag(third.position, sand[0].position + new Vector3(0, 0.1f, 0));
        Assert.Same(sand[0], third.parent);
    }

    [Fact]
    public void J60_EaselPointsJoinEachMoveInTenths_TheLineBreaksOffTheEasel_AndTheNoteBoardKeepsItsColour()
    {
        House.Start();
        Transform paper = House.T("Easel").Find("paper");
        Vector3 a = House.T("Easel").position - Vector3.right;
        // The expected x values are in tenths of a unit from a. The press and the one-unit move
        // give the ends 0 and 10, and 0 through 9 join them. The move up to height 3 leaves the
        // easel and breaks the line, so the point at 1.5 stands alone as 15.
        Play.Press(a);
        Play.Move(a);
        Play.Move(a + Vector3.right);
        Play.Move(a + new Vector3(1, 3, 0));
        Play.Move(a + new Vector3(1.5f, 0, 0));
        Play.Release(a);
        Assert.Equal(new[] { 0, 10, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 15 },
            paper.Cast<Transform>().Select(p => (int)System.MathF.Round((p.position.x - a.x) * 10)));

        House.Tap("ScheduleNote");
        Transform board = House.T("drawEasel");
        // A drag of 0.8 across the note board in 2 steps leaves 12 points on its paper, and its
        // colour stays white.
        Play.Drag(board.position - new Vector3(0.4f, 0, 0), board.position + new Vector3(0.4f, 0, 0), 2);
        Assert.Equal(12, board.Find("paper").childCount);
        Assert.Equal(Color.white, House.Get<DrawEaselReservation>("drawEasel").curColor);
    }

    [Fact]
    public void J61_BagAndLineReleasedAwayFromThePack_ChangeNothing_AndStay()
    {
        House.Start();
        // Each passes by the pack on its way.
        Vector3 below = House.T("DripPack").position - new Vector3(0, 1.4f, 0), away = new Vector3(-12, 31, 0);
        foreach (string name in new[] { "ColorBag", "DripLine" })
        {
            // Each piece is pressed, passed 1.4 below the pack and released at (-12, 31). It still
            // exists afterwards, RingerA stays white and RingerLine stays off.
            Play.Press(House.T(name).position);
            Play.Move(below);
            Play.Move(away);
            Play.Release(away);
            Assert.NotNull(Play.Find(name));
        }
        Assert.Equal(Color.white, House.Get<SpriteRenderer>("RingerA").color);
        Assert.False(House.On("RingerLine"));
    }
}

/*
 * Checks the rules every holder keeps, using the same Holders helpers: which items a holder may
 * take, that it takes only one character at a time, and that the house and pool refuse adults and
 * balloons and react only to what is let go over them.
 */
using UnityEngine;
using Xunit;

// The rules the holders rest on.
public class HolderRuleTests
{
    [Fact]
    public void Snapping_TagsDecideBeforeNames_AndAHolderNeverTakesTheCartItSitsIn()
    {
        // The slot takes the teddy by its tag; the shelf, asking for a name, refuses the tagged cart.
        Holders.Start();
        Transform teddy = Play.Find("Teddy").transform, cart = Play.Find("Cart").transform;
        Transform slot = cart.Find("Basket/Slot"), shelf = Play.Find("Shelf").transform;
        Play.Drag(teddy.position, slot.position);
        Play.Wait(0.3f);
        Assert.Same(slot, teddy.parent);

        Vector3 at = cart.position + new Vector3(0, -0.3f, 0);
        // The cart, carrying the slot, is let go under the shelf's point; it stays on Floor1 and
        // the teddy stays in the slot.
        Play.Drag(at, shelf.position + new Vector3(0, -0.3f, 0));
        Play.Wait(0.3f);
        Assert.Equal("Floor1", cart.parent.name);
        Assert.Same(slot, teddy.parent);

        // The slot's collider comes back on while its own cart is held.
        at = cart.position + new Vector3(0, -0.3f, 0);
        // Press, moves and release are done by hand so the slot's collider can be switched off and
        // back on in the middle of the hold.
        Play.Press(at);
        slot.GetComponent<BoxCollider2D>().enabled = false;
        Play.Move(at);
        slot.GetComponent<BoxCollider2D>().enabled = true;
        Play.Move(at);
        Play.Release(at);
        Play.Wait(0.3f);
        Assert.Equal("Floor1", cart.parent.name);
        // The cart is still on Floor1 where it was let go: the slot does not take its own cart.
        Assert.Equal(at.x, cart.position.x, 3);
    }

    [Fact]
    public void OneCharacterAtATime_TheSecondIsRefused_TillAPressTakesTheFirstOut()
    {
        Juingong kid = Holders.Start(), dad = Play.Find("Dad").GetComponent<Juingong>();
        Transform holder = Play.Find("JudyHolder").transform;
        Holders.Put(kid, holder.position);
        // Put 0.7 to the side of the holder that already has the kid, Dad is refused.
        Holders.Put(dad, holder.position + new Vector3(0.7f, 0, 0));
        Assert.NotSame(holder, dad.transform.parent);
        // Dragged out again, the refused one leaves the holder full.
        Holders.Put(dad, new Vector3(-2, -1, 0), new Vector3(0.4f, 0, 0));
        Holders.Put(dad, holder.position + new Vector3(0.7f, 0, 0));
        Assert.NotSame(holder, dad.transform.parent);

        // The kid is grabbed 0.6 to its left when taken out; only after that does the holder take
        // Dad.
        Holders.Put(kid, new Vector3(-5, -1, 0), new Vector3(-0.6f, 0, 0));
        Assert.NotSame(holder, kid.transform.parent);
        Holders.Put(dad, new Vector3(-2, -1, 0));
        Holders.Put(dad, holder.position);
        Assert.Same(holder, dad.transform.parent);
    }

    [Fact]
    public void HouseAndPool_RefuseAnAdultOrABalloon_AndForgetWhatIsDraggedAway()
    {
        Juingong kid = Holders.Start();
        Transform house = Play.Find("SmallHouse").transform, balloon = Play.Find("Balloon").transform;
        Holders.Put(Play.Find("Dad").GetComponent<Juingong>(), house.position);
        Play.Drag(balloon.position, house.position);
        // Neither Dad nor the balloon ends up Inside.
        Assert.Equal(0, house.Find("Inside").childCount);

        Holders.Put(kid, Play.Find("BallPool").transform.position);
        Holders.Put(kid, new Vector3(-2, -1, 0));
        // Only the release into the pool shakes the balls; dragging the kid out adds no second
        // shake.
        Assert.Single(Play.Sounds, "BallShake");
    }
}

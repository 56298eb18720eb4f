/*
 * Checks the rules under the character jobs with the same Character and Play helpers. A hand takes
 * only some item types, holds one item at a time, mirrors its pose on the left hand, and ignores
 * an item that leaves before release. The mouth refuses some food. Potions and the spray bottle
 * end up in the hand, and bandages go onto limbs. The illness delay stops counting while m_InGUI
 * is set.
 */
using ExpressionType = CharacterFacialExpressions.ExpressionType;
using UnityEngine;
using Xunit;

// The rules the character jobs rest on: what a hand takes, what the mouth refuses, the medicine
// types, bandages on feet, and illness paused in the GUI.
public class CharacterRuleTests
{
    /// <summary>
    /// The hat is not a hand type: released on the hand, it stays under Floor1 and no Pick plays.
    /// The pacifier given after the toy takes the hand's single slot, with its Tial as the mount.
    /// The toy goes back to Floor1, unmounted.
    /// </summary>
    [Fact]
    public void Hand_TakesOnlyItsTypes_AndOneItemAtATime()
    {
        Juingong kid = Character.Start();
        GameObject hat = Play.Find("Hat"), toy = Play.Find("Toy"), pacifier = Play.Find("Pacifier");
        Character.Give("Hat", "RightHand");
        Assert.Equal("Floor1", hat.transform.parent.name);
        Assert.DoesNotContain("Pick", Play.Sounds);

        Character.Give("Toy", "RightHand");
        Character.Give("Pacifier", "RightHand");
        Assert.Same(pacifier.GetComponent<Tial>(), kid.handTrigger.m_MountedObject);
        Assert.Equal("Floor1", toy.transform.parent.name);
        Assert.False(toy.GetComponent<MountRefactor>().m_IsMounted);
    }

    /// <summary>
    /// The left hand mirrors the right-hand pose. The local x offset changes sign, from 0.2 to
    /// -0.2, and the local y rotation goes from 0 to 180 degrees.
    /// </summary>
    [Fact]
    public void Hand_MirroredItem_TakesTheMirroredPoseOnTheLeftHand()
    {
        Character.Start();
        Transform toy = Play.Find("Toy").transform;
        Character.Give("Toy", "RightHand");
        Assert.Equal(new Vector3(0.2f, 0.1f, -0.5f), toy.localPosition);
        Assert.Equal(0f, toy.localEulerAngles.y, 3);

        Play.Drag(toy.position, Character.At("LeftHand"));
        Assert.Equal("LeftHand", toy.parent.name);
        Assert.Equal(new Vector3(-0.2f, 0.1f, -0.5f), toy.localPosition);
        Assert.Equal(180f, toy.localEulerAngles.y, 3);
    }

    /// <summary>
    /// The toy is moved onto the hand for two frames, then 2 units left, and released there. It is
    /// not taken: only the point where it is let go counts.
    /// </summary>
    [Fact]
    public void Hand_ItemLeavingBeforeRelease_IsNotTaken()
    {
        Juingong kid = Character.Start();
        GameObject toy = Play.Find("Toy");
        Play.Press(toy.transform.position);
        Play.Move(Character.At("RightHand"));
        Play.Move(Character.At("RightHand"));
        Play.Move(Character.At("RightHand") + new Vector3(-2, 0, 0));
        Play.Release(Character.At("RightHand") + new Vector3(-2, 0, 0));
        Assert.Null(kid.handTrigger.m_MountedObject);
        Assert.Equal("Floor1", toy.transform.parent.name);
        Assert.DoesNotContain("Pick", Play.Sounds);
    }

    /// <summary>
    /// Held over the mouth for five frames, the pepper draws a Mad face. Released there, it still
    /// exists 0.5 s later, back under Floor1, and EatB never played.
    /// </summary>
    [Fact]
    public void Mouth_FoodTheCharacterWontEat_GetsAMadFace_AndIsNotEaten()
    {
        Juingong kid = Character.Start();
        GameObject pepper = Play.Find("Pepper");
        Play.Press(pepper.transform.position);
        Play.Move(Character.At("Mouth"));
        Play.Frames(5);
        Assert.Equal(ExpressionType.Mad, kid.m_Face.m_Current);
        Play.Release(Character.At("Mouth"));
        Play.Wait(0.5f);
        Assert.True(pepper != null);
        Assert.Equal("Floor1", pepper.transform.parent.name);
        Assert.DoesNotContain("EatB", Play.Sounds);
    }

    /// <summary>
    /// The plain Potion makes the kid ill within 0.5 s. It tints the head (1, 0.6, 0.6, 1),
    /// switches the potion to PotionEmpty, and leaves the potion in the right hand. The
    /// HealingPotion given next heals the kid and takes the hand, which sends the first potion back
    /// to Floor1.
    /// </summary>
    [Fact]
    public void Medicine_DieasyPortionMakesIll_HealingPortionHeals_BothEndInTheHand()
    {
        Juingong kid = Character.Start();
        BodyData body = kid.GetComponent<BodyData>();
        SpriteRenderer head = Play.Find("Head").GetComponent<SpriteRenderer>();
        GameObject potion = Play.Find("Potion"), healing = Play.Find("HealingPotion");
        Character.Give("Potion", "Mouth");
        Play.Wait(0.5f);
        Assert.True(body.isPatient);
        Assert.Equal(new Color(1, 0.6f, 0.6f, 1), head.color);
        Assert.Equal("PotionEmpty", potion.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("RightHand", potion.transform.parent.name);

        Character.Give("HealingPotion", "Mouth");
        Play.Wait(0.5f);
        Assert.False(body.isPatient);
        Assert.Equal(Color.white, head.color);
        Assert.Equal("RightHand", healing.transform.parent.name);
        Assert.Equal("Floor1", potion.transform.parent.name);

        // Taken out of the hand, it is not taken to the mouth again.
        Play.Drag(healing.transform.position, new Vector3(-12, 2, 0));
        Play.Wait(0.5f);
        Assert.Equal("Floor1", healing.transform.parent.name);
    }

    /// <summary>
    /// Mounted on the hand, the SprayBottle is the hand's Medicine. It swaps to the
    /// SprayBottleInHand sprite and starts bottleParticle, which has stopped again 1.1 s later.
    /// </summary>
    [Fact]
    public void Medicine_BottleAInTheHand_ChangesItsLookAndSprays()
    {
        Juingong kid = Character.Start();
        Medicine spray = Play.Find("SprayBottle").GetComponent<Medicine>();
        Character.Give("SprayBottle", "RightHand");
        Assert.Same(spray, kid.handTrigger.m_MountedObject);
        Assert.Equal("SprayBottleInHand", spray.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(spray.bottleParticle.isPlaying);
        Play.Wait(1.1f);
        Assert.False(spray.bottleParticle.isPlaying);
    }

    /// <summary>
    /// FootBandage on the right foot becomes a BandageFoot child of RightLeg2 after one frame, and
    /// the item itself is gone. BandageB on a well kid has no bandage to remove, so the hand holds
    /// it as its Medicine.
    /// </summary>
    [Fact]
    public void Bandage_OnAFootGoesOnTheLeg_AndBandageBWithNothingToHealIsHeld()
    {
        Juingong kid = Character.Start();
        Character.Give("FootBandage", "RightFoot");
        Play.Frames(1);
        Assert.NotNull(Play.Find("RightLeg2").transform.Find("BandageFoot"));
        Assert.Null(Play.Find("FootBandage"));

        Character.Give("BandageB", "RightHand");
        Assert.Same(Play.Find("BandageB").GetComponent<Medicine>(), kid.handTrigger.m_MountedObject);
    }

    /// <summary>
    /// With m_InGUI set for 3 s, the kid stays well. After it is cleared, 1.5 s is not enough and
    /// 2.5 s is. J22 finds the kid ill 2.2 s after the start frame, so the time spent in the GUI
    /// cannot have counted toward the delay in full.
    /// </summary>
    [Fact]
    public void Illness_WaitsWhileTheCharacterIsInTheGui()
    {
        Juingong kid = Character.Start();
        BodyData body = kid.GetComponent<BodyData>();
        kid.m_InGUI = true;
        Play.Wait(3);
        Assert.False(body.isPatient);
        kid.m_InGUI = false;
        Play.Wait(1.5f);
        Assert.False(body.isPatient);
        Play.Wait(1);
        Assert.True(body.isPatient);
    }
}

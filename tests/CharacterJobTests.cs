/*
 * Drives the first-floor kid as a player would, through the Character helpers at the bottom. Each
 * test starts play, then drags or carries items onto a hand, the mouth or another character with
 * Play. It waits a number of simulated seconds or frames. It then checks parents, local poses, the
 * face's m_Current expression, tints and the ordered Play.Sounds list. Character.Start lets one
 * frame pass before it looks the kid up. InKitchen moves to Floor2 and hands back the panel's kid,
 * so the later part of a test runs there.
 */
using ExpressionType = CharacterFacialExpressions.ExpressionType;
using UnityEngine;
using Xunit;

// J18-J27: the kid on the first floor, handed things like a player does. The kid falls ill 2 s in, and so
// does Dad beside it; the panel's kid is fed in the kitchen.
public class CharacterJobTests
{
    /// <summary>
    /// Give drags from the toy's world position to the hand's. Released on the hand, the toy is
    /// reparented under RightHand at exactly (0.2, 0.1, -0.5), and the hand's m_MountedObject
    /// becomes the toy's MountRefactor component.
    /// </summary>
    [Fact]
    public void J18_ItemReleasedOnAHand_IsHeldWithAPickAndASmile_AndItsNextPressLetsItGo()
    {
        Juingong kid = Character.Start();
        GameObject toy = Play.Find("Toy");
        Character.Give("Toy", "RightHand");
        Assert.Equal("RightHand", toy.transform.parent.name);
        Assert.Equal(new Vector3(0.2f, 0.1f, -0.5f), toy.transform.localPosition);
        Assert.Same(toy.GetComponent<MountRefactor>(), kid.handTrigger.m_MountedObject);
        // Play.Sounds keeps every clip since the start, in order, so the music from the level
        // start comes ahead of the pick and the laugh.
        Assert.Equal(new[] { "Floor1Music", "Pick", "KidLaugh" }, Play.Sounds);
        Assert.Equal(ExpressionType.Smile, kid.m_Face.m_Current);

        // A second drag moves the held toy 3 right and 1 up, so it ends away from the hand. The
        // toy goes back under Floor1, and both the hand's mount and the toy's m_IsMounted flag are
        // cleared.
        Play.Drag(toy.transform.position, toy.transform.position + new Vector3(3, 1, 0));
        Assert.Equal("Floor1", toy.transform.parent.name);
        Assert.Null(kid.handTrigger.m_MountedObject);
        Assert.False(toy.GetComponent<MountRefactor>().m_IsMounted);
    }

    /// <summary>
    /// The cookie is pressed and moved onto the mouth in steps rather than given in one drag. That
    /// way the Open face can be checked while the food is still held over the mouth.
    /// </summary>
    [Fact]
    public void J19_FoodReleasedOnTheMouth_IsEaten_WithTheEatFaceInTheFoodsColour()
    {
        Juingong kid = Character.Start();
        GameObject cookie = Play.Find("Cookie");
        Play.Press(cookie.transform.position);
        Play.Move(Character.At("Mouth"));
        Play.Move(Character.At("Mouth"));
        Assert.Equal(ExpressionType.Open, kid.m_Face.m_Current);

        // Release starts the eating at once, with the EatB sound. The cookie is checked with ==
        // null because a destroyed Unity object compares equal to null while the reference itself
        // stays set.
        Play.Release(Character.At("Mouth"));
        Assert.Contains("EatB", Play.Sounds);
        Play.Wait(0.45f);
        Assert.True(cookie == null);
        Assert.Equal(ExpressionType.Eat, kid.m_Face.m_Current);
        // During the Eat face, the face renderer takes the food's colour, here (0.8, 0.5, 0.2).
        // One more second brings the face back to Neutral.
        Assert.Equal(new Color(0.8f, 0.5f, 0.2f), kid.m_Face.m_FaceRenderer.color);
        Play.Wait(1);
        Assert.Equal(ExpressionType.Neutral, kid.m_Face.m_Current);

        // In the kitchen, the snack is the first child under the vending machine's holder, 1.8 s
        // after the button tap. Put at the mouth, it reads as SnackEaten within 0.45 s, yet it
        // ends parented to the kid's hand trigger.
        kid = Character.InKitchen();
        Kitchen.Tap(Kitchen.F("VendingButton"));
        Play.Wait(1.8f);
        GameObject snack = Kitchen.F("VendingMachine").transform.Find("holder").GetChild(0).gameObject;
        Kitchen.Put(snack, kid.transform.Find("Head/Mouth").position);
        Play.Wait(0.45f);
        Assert.Equal("SnackEaten", Kitchen.Look(snack));
        Assert.Same(kid.handTrigger.transform, snack.transform.parent);
    }

    /// <summary>
    /// The cup is taken by its liquid child, whose localScale.y is checked. Held at the mouth for
    /// 30 frames, it drops to about 0.7 (0.68 to 0.72). Assert.Single shows that Drink started only
    /// once over those frames.
    /// </summary>
    [Fact]
    public void J20_CupHeldAtTheMouth_EmptiesStepByStep_AndTheDrinkSoundPlaysOnce()
    {
        Juingong kid = Character.Start();
        Transform liquid = Play.Find("JuiceCup").transform.Find("liquid");
        Play.Press(liquid.position);
        Play.Move(Character.At("Mouth"));
        Play.Frames(30);
        Assert.Equal(ExpressionType.Open, kid.m_Face.m_Current);
        Assert.InRange(liquid.localScale.y, 0.68f, 0.72f);
        Assert.Single(Play.Sounds, "Drink");

        Play.Release(Character.At("Mouth"));
        // After release the scale must stay the same over 10 frames, so the emptying stops as soon
        // as the cup leaves the mouth.
        float left = liquid.localScale.y;
        Play.Frames(10);
        Assert.Equal(left, liquid.localScale.y);

        // InKitchen cleared Play.Sounds, so Single here counts only the bottle's Drink and not the
        // cup's from the first floor.
        kid = Character.InKitchen();
        Kitchen.Carry(Kitchen.F("JuiceBottle"), kid.transform.Find("Head/Mouth").position, Kitchen.Spout);
        Play.Frames(10);
        Assert.Equal(ExpressionType.Open, kid.m_Face.m_Current);
        Assert.Single(Play.Sounds, "Drink");
    }

    /// <summary>
    /// A mouth item is held by the mouth, not the hand. It is parented under Mouth at (0, 0, -0.5),
    /// and the Mouth object's MouthOpen points at the pacifier's Tial. Dragging it to (-12, 3, 0)
    /// puts it back on Floor1 and clears that pointer.
    /// </summary>
    [Fact]
    public void J21_MouthItemReleasedOnTheMouth_IsHeldThere_TillItsNextPress()
    {
        Character.Start();
        GameObject pacifier = Play.Find("Pacifier");
        Character.Give("Pacifier", "Mouth");
        Assert.Equal("Mouth", pacifier.transform.parent.name);
        Assert.Equal(new Vector3(0, 0, -0.5f), pacifier.transform.localPosition);
        Assert.Same(pacifier.GetComponent<Tial>(), Play.Find("Mouth").GetComponent<MouthOpen>().m_MountedObject);

        Play.Drag(pacifier.transform.position, new Vector3(-12, 3, 0));
        Assert.Equal("Floor1", pacifier.transform.parent.name);
        Assert.Null(Play.Find("Mouth").GetComponent<MouthOpen>().m_MountedObject);
    }

    /// <summary>
    /// The two waits bracket the illness delay. At 0.9 s after the start frame the kid is still
    /// well, with a white head. By 2.2 s it is ill: temperature 40, a tinted head, a frown, KidCry,
    /// and a sound whose name starts with the checked prefix.
    /// </summary>
    [Fact]
    public void J22_CharacterFallsIllAfterItsDelay_WithATintAFrownAndASound()
    {
        Juingong kid = Character.Start();
        BodyData body = kid.GetComponent<BodyData>();
        SpriteRenderer head = Play.Find("Head").GetComponent<SpriteRenderer>();
        Play.Wait(0.9f);
        Assert.False(body.isPatient);
        Assert.Equal(Color.white, head.color);

        Play.Wait(1.3f);
        Assert.True(body.isPatient);
        Assert.Equal(40f, body.temperature);
        Assert.NotEqual(Color.white, head.color);
        Assert.Equal(ExpressionType.Frown, kid.m_Face.m_Current);
        Assert.Contains("KidCry", Play.Sounds);
        Assert.Contains(Play.Sounds, s => s.StartsWith("Diesease"));
    }

    /// <summary>
    /// A frame after the drop, the Bandage object is gone and a BandageHand child has appeared
    /// under RightArm2. BandageB on the same hand removes that child and is used up too. The last
    /// part carries FootBandage to Dad's right foot and expects BandageFoot under Dad's RightLeg2.
    /// </summary>
    [Fact]
    public void J23_BandageOnAHand_PutsABandageOnTheArm_AndBandageBHealsIt()
    {
        Juingong kid = Character.Start();
        Transform arm = Play.Find("RightArm2").transform;
        Character.Give("Bandage", "RightHand");
        Play.Frames(1);
        Assert.Null(Play.Find("Bandage"));
        Assert.NotNull(arm.Find("BandageHand"));
        Assert.Contains("Swing", Play.Sounds);
        Assert.Equal(ExpressionType.Frown, kid.m_Face.m_Current);

        Character.Give("BandageB", "RightHand");
        Play.Frames(1);
        Assert.Null(arm.Find("BandageHand"));
        Assert.Null(Play.Find("BandageB"));
        Assert.Contains("Healing", Play.Sounds);
        Assert.Equal(ExpressionType.Smile, kid.m_Face.m_Current);

        Transform dad = Play.Find("Dad").transform;
        Play.CarryRight(Character.At("FootBandage"), dad.Find("RightLeg2/RightFoot").position);
        Play.Frames(1);
        Assert.NotNull(dad.Find("RightLeg2/BandageFoot"));
    }

    /// <summary>
    /// Waiting 2.2 s, past the delay bracketed in J22, leaves the kid ill before the box arrives.
    /// </summary>
    [Fact]
    public void J24_MedicineBox_OpensAtTheMouth_AndHealsTheIllCharacter()
    {
        Juingong kid = Character.Start();
        Play.Wait(2.2f);
        SpriteRenderer box = Play.Find("MedicineBox").GetComponent<SpriteRenderer>();
        Play.Press(box.transform.position);
        Play.Move(Character.At("Mouth"));
        Play.Move(Character.At("Mouth"));
        // Held over the mouth, the box already shows the BoxHalfOpen sprite and has played Bang;
        // it heals only on release.
        Assert.Equal("BoxHalfOpen", box.sprite.name);
        Assert.Contains("Bang", Play.Sounds);

        // Half a second after release, the box is destroyed, the kid is no longer a patient and
        // the head's tint is back to white.
        Play.Release(Character.At("Mouth"));
        Play.Wait(0.5f);
        Assert.True(box == null);
        Assert.False(kid.GetComponent<BodyData>().isPatient);
        Assert.Equal(Color.white, Play.Find("Head").GetComponent<SpriteRenderer>().color);
        Assert.Contains("Healing", Play.Sounds);
    }

    /// <summary>
    /// While the syringe is held at (-7, 1.5, 0), its first child turns away from identity. After
    /// release the kid opens its mouth. The ptc particles are playing by 0.55 s, and the kid is
    /// healed and smiling by 1.05 s. By 1.55 s the syringe is back at its home x and y under
    /// Floor1, with its child's rotation reset.
    /// </summary>
    [Fact]
    public void J25_Syringe_AimsAtTheCharacter_InjectsHealsAndGoesBack()
    {
        Juingong kid = Character.Start();
        Play.Wait(2.2f);
        // A bandage on the ill kid leaves its illness to be healed.
        Character.Give("Bandage", "RightHand");
        GameObject syringe = Play.Find("Syringe");
        Vector3 home = syringe.transform.position;
        Play.Press(home);
        Play.Move(new Vector3(-7, 1.5f, 0));
        Play.Move(new Vector3(-7, 1.5f, 0));
        Assert.NotEqual(Quaternion.identity, syringe.transform.GetChild(0).rotation);

        Play.Release(new Vector3(-7, 1.5f, 0));
        Assert.Equal(ExpressionType.Open, kid.m_Face.m_Current);
        Play.Wait(0.55f);
        Assert.True(syringe.GetComponent<Syringe>().ptc.isPlaying);
        Play.Wait(0.5f);
        Assert.False(kid.GetComponent<BodyData>().isPatient);
        Assert.Equal(ExpressionType.Smile, kid.m_Face.m_Current);
        Play.Wait(0.5f);
        // Only x and y are compared, to 3 decimal places, so z after the return is left unchecked.
        Assert.Equal(home.x, syringe.transform.position.x, 3);
        Assert.Equal(home.y, syringe.transform.position.y, 3);
        Assert.Equal("Floor1", syringe.transform.parent.name);
        Assert.Equal(Quaternion.identity, syringe.transform.GetChild(0).rotation);

        // Taken again while the kid still smiles, it heals Dad, and the kid's smile still ends.
        BodyData dad = Play.Find("Dad").GetComponent<BodyData>();
        Assert.True(dad.isPatient);
        // CarryRight runs from the syringe's home to 1.5 above Dad's position. The 1.05 s wait
        // matches the time the kid's injection took to heal.
        Play.CarryRight(home, dad.transform.position + new Vector3(0, 1.5f, 0));
        Play.Wait(1.05f);
        Assert.False(dad.isPatient);
        Assert.Equal(ExpressionType.Neutral, kid.m_Face.m_Current);
    }

    /// <summary>
    /// Dragged to (-7, 1.5, 0), the thermometer adds a ThermometerUI(Clone) child to the kid. That
    /// child's second child is the TextMesh label and its first is a bar whose localScale.y is
    /// checked. The label counts up from 2ºC at 0.55 s to 40ºC by 1.25 s, when the bar is 4 × 6 / 7
    /// ≈ 3.429 high. 1.5 s later the UI is destroyed and the thermometer is under Floor1, 0.2 above
    /// its home y.
    /// </summary>
    [Fact]
    public void J26_Thermometer_ShowsTheTemperatureCountingUp_ThenGoesBack()
    {
        Juingong kid = Character.Start();
        Play.Wait(2.2f);
        GameObject thermometer = Play.Find("Thermometer");
        Vector3 home = thermometer.transform.position;
        Play.Drag(home, new Vector3(-7, 1.5f, 0));
        Transform ui = kid.transform.Find("ThermometerUI(Clone)");
        Assert.NotNull(ui);
        Play.Wait(0.55f);
        TextMesh label = ui.GetChild(1).GetComponent<TextMesh>();
        Assert.Equal("2ºC", label.text);
        Play.Wait(0.7f);
        Assert.Equal("40ºC", label.text);
        Assert.Equal(4f * 6 / 7, ui.GetChild(0).localScale.y, 3);
        Play.Wait(1.5f);
        Assert.True(ui == null);
        Assert.Equal(home.y + 0.2f, thermometer.transform.position.y, 3);
        Assert.Equal("Floor1", thermometer.transform.parent.name);
    }

    /// <summary>
    /// Pepper in the mouth sets a lasting Mad face, with KidNo. The toy's Smile, with KidLaugh on
    /// the AudioSource, is momentary. After m_MomentTime seconds the face returns to Mad, not
    /// Neutral.
    /// </summary>
    [Fact]
    public void J27_MomentaryFaceSpeaksAndGoesBack_AndTheCharacterTurnsTowardItsTarget()
    {
        Juingong kid = Character.Start();
        Character.Give("Pepper", "Mouth");
        Assert.Equal(ExpressionType.Mad, kid.m_Face.m_Current);
        Assert.Contains("KidNo", Play.Sounds);

        Character.Give("Toy", "RightHand");
        Assert.Equal(ExpressionType.Smile, kid.m_Face.m_Current);
        Assert.Equal("KidLaugh", kid.GetComponent<AudioSource>().clip.name);
        Play.Wait(kid.m_MomentTime);
        Assert.Equal(ExpressionType.Mad, kid.m_Face.m_Current);

        // With local rotation on, the kid reaches a z target of 50° over time. Two frames in,
        // localEulerAngles.z lies between 5 and 45. One second later it equals 50 to one decimal
        // place.
        kid.isUsingLocalRotation = true;
        kid.TargetRotation = new Vector3(0, 0, 50);
        Play.Frames(2);
        Assert.InRange(kid.transform.localEulerAngles.z, 5f, 45f);
        Play.Wait(1);
        Assert.Equal(50f, kid.transform.localEulerAngles.z, 1);
    }
}

/// <summary>
/// The first floor's kid, and items handed to it by dragging.
/// </summary>
static class Character
{
    /// <summary>
    /// Starts play, lets one frame pass, and returns the Juingong component of the object named
    /// Kid.
    /// </summary>
    public static Juingong Start()
    {
        Play.Start();
        Play.Frames(1);
        return Play.Find("Kid").GetComponent<Juingong>();
    }

    /// <summary>
    /// World position of the named object, used as a drag end point.
    /// </summary>
    public static Vector3 At(string name)
    {
        return Play.Find(name).transform.position;
    }

    /// <summary>
    /// One Play.Drag from the item's world position to the target's.
    /// </summary>
    public static void Give(string item, string target)
    {
        Play.Drag(At(item), At(target));
    }

    /// <summary>
    /// Goes to the kitchen, drags the selection panel's kid out into it and closes the panel.
    /// </summary>
    public static Juingong InKitchen()
    {
        Play.Visit("Floor2");
        Juingong kid = Play.Find("PanelKid").GetComponent<Juingong>();
        Level.Out(kid, new Vector2(960, 450));
        Play.Tap(At("CharSelectionButton"));
        // Clearing the list here makes later sound checks, such as J20's Assert.Single, count only
        // sounds made in the kitchen.
        Play.Sounds.Clear();
        return kid;
    }
}

/*
 * Runs second-floor kitchen jobs as a player would, through the Kitchen helpers, which press, move
 * and release the pointer. Carry returns the offset d between the pointer and the object. Callers
 * then move or release at target + d so that the object's own origin sits on the target, and Put
 * is simply Carry followed by that release. Results are read from parents, local positions and
 * scales, sprite names through Look, and the order of sound names in Play.Sounds. Kitchen.Start
 * clears Play.Sounds after the visit, so index 0 is the first sound of the test's own actions.
 */
using UnityEngine;
using Xunit;
using static Kitchen;

// J36-J51: the kitchen of the second floor, worked like a player does.
public class KitchenJobTests
{
    [Fact]
    public void J36_ToastOnTheToaster_CooksAfterThePushClipAnd2s_PopsUp_AndIsTakenOut()
    {
        Start();
        GameObject toast = F("Toast");
        Toaster toaster = F("ToastMachine").GetComponent<Toaster>();
        // Dropped on the toaster, the first toast goes into holderA at local zero.
        Put(toast, toaster.transform.position);
        Assert.Same(toaster.holderA, toast.transform.parent);
        Assert.Equal(Vector3.zero, toast.transform.localPosition);
        Tap(F("ToastLever"));
        Assert.True(toaster.isOn);
        // At 2.4s after the lever the toast is still raw, and at 2.6s it is cooked, which puts the
        // push clip plus 2s between those two times.
        Play.Wait(2.4f);
        Assert.Equal("Toast", Look(toast));
        Play.Wait(0.2f);
        Assert.Equal("CookedToast", Look(toast));
        Assert.False(toaster.isOn);
        // Only the lever-down and pop-up sounds play, in that order.
        Assert.Equal(new[] { "ToaterDown", "ToasterUp" }, Play.Sounds.FindAll(s => s.StartsWith("Toa")));
        // The cooked toast can be carried out. It ends at x -12.5, checked to 3 places.
        Put(toast, new Vector3(-12.5f, 12.5f, 0));
        Assert.Equal(-12.5f, toast.transform.position.x, 3);
    }

    [Fact]
    public void J37_JamOverPlainToast_JamsItOnce_AndSomePressesLeaveJamOnTheTable()
    {
        Start();
        GameObject jam = F("Jam"), toast = F("Toast");
        Transform table = jam.GetComponent<Jam>().GetGroundObject().transform;
        // Twelve presses, 0.3s apart, leave between 1 and 11 marks on the table, so at least one
        // press leaves jam and not every press does.
        for (int i = 0; i < 12; i++)
        {
            Tap(jam);
            Play.Wait(0.3f);
        }
        Assert.InRange(table.childCount, 1, 11);
        // The jam is carried over the toast, nudged 0.1 to the right, then released with its
        // origin on the toast. It jams that toast once, and Toast2 stays bare.
        Vector3 d = Carry(jam, toast.transform.position);
        Play.Move(toast.transform.position + d + Vector3.right * 0.1f);
        Play.Release(toast.transform.position + d);
        Assert.Equal(1, toast.transform.childCount);
        Assert.Equal("ToastJam", Look(toast.transform.GetChild(0).gameObject));
        Assert.Equal(0, F("Toast2").transform.childCount);
    }

    [Fact]
    public void J38_FoodInTheClosedMicrowave_CooksIn2s_WithSteam_ThenTheDoorOpens_AndItIsTakenOut()
    {
        Start();
        MicroWave oven = F("MicroWave").GetComponent<MicroWave>();
        GameObject pizza = F("Pizza");
        // The first tap opens the door and shows OnTrs, and only an open oven takes the pizza.
        Tap(oven.microWaveDoor.gameObject);
        Assert.True(oven.microWaveDoor.OnTrs.gameObject.activeSelf);
        Put(pizza, oven.holder.position);
        Assert.Same(oven.holder, pizza.transform.parent);
        // The press 0.75 left of the door, released at the door, closes it.
        Play.Press(oven.microWaveDoor.transform.position + new Vector3(-0.75f, 0, 0));
        Play.Release(oven.microWaveDoor.transform.position);
        Assert.False(oven.microWaveDoor.isOpen);
        Tap(oven.microButton.gameObject);
        Assert.True(oven.lightImg.gameObject.activeSelf && oven.microButton.btnImg.gameObject.activeSelf);
        Play.Wait(2.1f);
        Assert.False(oven.lightImg.gameObject.activeSelf);
        Assert.True(oven.microWaveDoor.isOpen);
        // The steam is a CookSmoke(Clone) child of the food that carries a ParticleCook.
        Assert.NotNull(pizza.transform.Find("CookSmoke(Clone)").GetComponent<ParticleCook>());
        // Sounds run open, close, cook, then open again when the oven finishes.
        Assert.Equal(new[] { "MicrowaveOpen", "MicrowaveClose", "MicrowaveIng", "MicrowaveOpen" }, Play.Sounds.FindAll(s => s.StartsWith("Micro")));
        // A second cook reuses the steam.
        Play.Tap(oven.microWaveDoor.transform.position + new Vector3(-0.75f, 0, 0));
        Tap(oven.microButton.gameObject);
        Play.Wait(2.1f);
        Assert.Equal(1, pizza.transform.childCount);
        // The food put away from the oven leaves the holder.
        Put(pizza, new Vector3(-3, 12.5f, 0));
        Assert.NotSame(oven.holder, pizza.transform.parent);
    }

    [Fact]
    public void J39_BeansAndTheLidBrewIntoTheJug_ItPoursIntoACup_AndCountsAsInWhenPutBack()
    {
        Start();
        CoffeeMachine machine = F("CoffeeMachine").GetComponent<CoffeeMachine>();
        GameObject jug = F("CoffeeJug");
        Transform liquid = F("CoffeeCup").transform.Find("liquid");
        // The beans only pass over the machine and are released away at (-15, 12), yet isFilled is
        // already true.
        Vector3 d = Carry(F("CoffeeBeans"), machine.transform.position);
        Play.Move(new Vector3(-15, 12, 0));
        Play.Release(new Vector3(-15, 12, 0));
        Assert.True(machine.isFilled);
        // Two taps open and then close the lid, which is why the Microwave sounds come between the
        // bean and brew sounds.
        Tap(machine.gameObject);
        Tap(machine.gameObject);
        Play.Wait(2.8f);
        Assert.False(machine.isFilled);
        Assert.Equal(new[] { "CoffeeBean", "MicrowaveOpen", "MicrowaveClose", "CoffeeMachine", "WaterPouring" }, Play.Sounds.GetRange(0, 5));

        // With the Spout grab the jug is held 0.3 below its origin. Ten frames 0.1 below the cup
        // raise the coffee from the empty level of -0.109 into 0 to 0.02.
        d = Carry(jug, liquid.parent.position - new Vector3(0, 0.1f, 0), Spout);
        Play.Frames(10);
        // The jug is away from its holder, so cupIsIn is false until the jug is put back.
        Assert.False(machine.cupIsIn);
        Assert.InRange(liquid.localPosition.y, 0, 0.02f);
        Play.Move(F("CoffeeHolder").transform.position + d);
        Play.Release(F("CoffeeHolder").transform.position + d);
        Assert.True(machine.cupIsIn);
        Assert.Same(jug.transform.parent, F("CoffeeHolder").transform);
    }

    [Fact]
    public void J40_JuiceBottle_PoursIntoAJuiceCupAndACoffeeCup()
    {
        Start();
        GameObject bottle = F("JuiceBottle");
        Transform juice = F("KitchenJuiceCup").transform, coffee = F("CoffeeCup").transform;
        Vector3 d = Carry(bottle, juice.position - new Vector3(0, 0.1f, 0), Spout);
        // Eighteen frames over the juice cup give a liquid scale of 0.2. Its blue stays under 0.5,
        // showing the juice colour.
        Play.Frames(18);
        Assert.Equal(0.2f, juice.Find("liquid").localScale.y, 2);
        Assert.True(juice.Find("liquid/liquid").GetComponent<SpriteRenderer>().color.b < 0.5f);
        // The move away at (-17, 13) comes between the two cups, and each cup then plays its own
        // WaterPouring.
        Play.Move(new Vector3(-17, 13, 0));
        Play.Move(coffee.position - new Vector3(0, 0.1f, 0) + d);
        Play.Frames(9);
        // Nine frames lift the coffee from -0.109 to -0.009, which is 0.1.
        Assert.Equal(-0.009f, coffee.Find("liquid").localPosition.y, 3);
        Assert.Equal(2, Play.Sounds.FindAll(s => s == "WaterPouring").Count);
    }

    [Fact]
    public void J41_FruitOnTheMixer_MixesItsColour_AndTheMixerPoursIntoAJuiceCup()
    {
        Start();
        MixerMachine mixer = F("Mixer").GetComponent<MixerMachine>();
        Animator animator = mixer.GetComponent<Animator>();
        GameObject fruit = F("Strawberry");
        Put(fruit, mixer.transform.position);
        // After one frame the strawberry is destroyed and its red has become the mixer's colour.
        // Unity's == null holds for destroyed objects.
        Play.Frames(1);
        Assert.True(fruit == null);
        Assert.Equal(new Color(1, 0, 0), mixer.curColor);
        Assert.True(animator.GetBool("mixing"));
        Assert.Contains("Mixing", Play.Sounds);
        Play.Wait(1.1f);
        // Mixing stops within 1.1s.
        Assert.False(animator.GetBool("mixing"));

        Transform cup = F("KitchenJuiceCup").transform;
        Carry(mixer.gameObject, cup.position - new Vector3(0, 0.1f, 0), Spout);
        // Eight frames give 0.1 scale, with green under 0.9 from the red mix. Releasing ends the
        // flowing flag a frame later.
        Play.Frames(8);
        Assert.True(animator.GetBool("flowing"));
        Assert.Equal(0.1f, cup.Find("liquid").localScale.y, 2);
        Assert.True(cup.Find("liquid/liquid").GetComponent<SpriteRenderer>().color.g < 0.9f);
        Play.Release(cup.position);
        Play.Frames(1);
        Assert.False(animator.GetBool("flowing"));
    }

    [Fact]
    public void J42_VendingButton_BlinksTheLight_ThenDropsAnItem()
    {
        Start();
        Transform machine = F("VendingMachine").transform;
        Tap(F("VendingButton"));
        Assert.Contains("AtmBeep", Play.Sounds);
        // The tap plays the beep and sets Light to alpha 0 at once.
        Assert.Equal(0f, F("Light").GetComponent<SpriteRenderer>().color.a);
        // At 0.9s the button's On light is lit and nothing has dropped. At 1.8s a snack sits under
        // the holder at scale 1.3 and y -0.6, and VendingDrop is the last sound.
        Play.Wait(0.9f);
        Assert.Equal(1f, machine.Find("ButtonOnImg/On").GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(0, machine.Find("holder").childCount);
        Play.Wait(0.9f);
        Transform snack = machine.Find("holder").GetChild(0);
        Assert.NotNull(snack.GetComponent<VendingEatItem>());
        Assert.Equal(new Vector3(1.3f, 1.3f, 1.3f), snack.localScale);
        Assert.Equal(-0.6f, snack.localPosition.y, 3);
        Assert.Equal("VendingDrop", Play.Sounds[Play.Sounds.Count - 1]);
    }

    [Fact]
    public void J43_CoffeeVendingButton_GivesACupThatFills()
    {
        Start();
        Transform holder = F("CoffeeVendingMachine").transform.Find("holder");
        Tap(F("CoffeeButton"));
        // The cup appears in the holder as soon as the button is tapped. Its liquid rises from
        // 0.167 to 0.218 within 1.4s.
        Transform liquid = holder.GetChild(0).Find("liquid");
        Assert.Equal(0.167f, liquid.localPosition.y, 3);
        Play.Wait(1.4f);
        Assert.Equal(0.218f, liquid.localPosition.y, 3);
        Assert.Equal(new[] { "WaterpurifrierBeep", "CoffeeMachine" }, Play.Sounds.GetRange(0, 2));
    }

    [Fact]
    public void J44_WaterCupTaken_BringsTheNext_AndFillsInTheHolderWhileTheWaterRuns()
    {
        Start();
        Waterpurifrier purifier = F("Waterpurifrier").GetComponent<Waterpurifrier>();
        Transform cupHolder = purifier.transform.Find("cupHolder"), holder = F("WaterHolder").transform;
        GameObject cup = F("WaterCup");
        Put(cup, holder.position);
        // Once the cup is taken, cupHolder's first child is a fresh cup.
        Assert.NotSame(cup.transform, cupHolder.GetChild(0));
        Assert.Same(holder, cup.transform.parent);
        // At 1.1s the water light is on and the cup is full at scale 1. At 2.1s the light is off
        // again.
        Play.Wait(1.1f);
        Assert.True(purifier.waterLitSprite.enabled);
        Assert.Equal(1f, cup.transform.Find("liquid").localScale.y, 3);
        Play.Wait(1);
        Assert.False(purifier.waterLitSprite.enabled);
        Assert.Equal(new[] { "Tap", "WaterpurifrierBeep", "CoffeeMachine", "Bubble" }, Play.Sounds.GetRange(0, 4));
    }

    [Fact]
    public void J45_PiecesOnABun_StackUpAndStay_TheBunGrowsOnFirstPick_TheCupChangesLook()
    {
        Start();
        GameObject bun = F("Bun"), patty = F("Patty"), cheese = F("Cheese");
        Put(patty, bun.transform.position);
        Put(cheese, bun.transform.position);
        // Each piece stacks 0.25 above the last and 0.05 nearer, so the patty sits at 0.5 and the
        // cheese at (0, 0.75, -0.05). The bun's collider grows to height 1.2.
        Assert.Equal(new Vector3(0, 0.5f, 0), patty.transform.localPosition);
        Assert.Equal(new Vector3(0, 0.75f, -0.05f), cheese.transform.localPosition);
        Assert.Same(bun.transform.Find("childHolder"), cheese.transform.parent);
        Assert.True(bun.transform.Find("spriteImg").gameObject.activeSelf);
        Assert.True(bun.transform.Find("spriteImg/A").gameObject.activeSelf);
        Assert.Equal(1.2f, bun.GetComponent<BoxCollider2D>().size.y, 3);
        // A piece dragged off the bun stays where it is, at local (0, 0.5, 0).
        Put(patty, patty.transform.position + new Vector3(2, 0, 0));
        Assert.Equal(new Vector3(0, 0.5f, 0), patty.transform.localPosition);

        Tap(bun);
        // Both taps leave the bun at scale 1.2, so only the first tap grows it.
        Tap(bun);
        Assert.Equal(1.2f, bun.transform.localScale.x, 3);
        GameObject cup = F("BurgerCup");
        Tap(cup);
        Assert.False(cup.GetComponent<SpriteRenderer>().enabled);
        Assert.True(cup.transform.Find("spriteImg/A").gameObject.activeSelf);
    }

    [Fact]
    public void J46_FoodOnAPickedPlate_Stays_AndThePlateOnTheDishwasherIsWashedAway()
    {
        Start();
        GameObject plate = F("Plate"), food = F("Sandwich");
        // Made is attached to the ClothesWear particle of JungangJojulja._Instance and its Count
        // is reset, so the drop below must show exactly one.
        JungangJojulja._Instance.m_Particles.m_Particles[(int)ParticleJongryu.ClothesWear].AddComponent<Made>();
        Made.Count = 0;
        // The plate is picked first, which unlocks it. The food, held over it for 5 frames and
        // released, goes under foods with its collider off.
        Tap(plate);
        Vector3 d = Carry(food, plate.transform.position);
        Play.Frames(5);
        Play.Release(plate.transform.position + d);
        Assert.Equal(1, Made.Count);
        Assert.Same(plate.transform.Find("foods"), food.transform.parent);
        Assert.False(food.GetComponent<BoxCollider2D>().enabled);
        Put(plate, F("Dishwasher").transform.position);
        Assert.Contains("Dishing", Play.Sounds);
        // The plate still exists at 1.9s and is destroyed together with its food by 2.1s.
        Play.Wait(1.9f);
        Assert.True(plate != null);
        Play.Wait(0.2f);
        Assert.True(plate == null && food == null);
    }

    [Fact]
    public void J47_TappingStockedFood_TakesOneOut_UntilNoneIsLeft()
    {
        Start();
        Transform shelf = F("Shelf").transform, slot = F("Slot").transform;
        GameObject first = F("Donut");
        // The first donut taken out sits on Floor2 with the sprite Donut1, and shelf child 1 is
        // hidden.
        Put(first, new Vector3(-4.3f, 12, 0));
        Assert.Same(F("Floor2").transform, first.transform.parent);
        Assert.Equal("Donut1", Look(first));
        Assert.False(shelf.GetChild(1).gameObject.activeSelf);
        // The next donut waits in the slot with its renderer off. Taken out, it shows Donut0 and
        // hides shelf child 0.
        GameObject second = slot.GetChild(0).gameObject;
        Assert.False(second.GetComponent<SpriteRenderer>().enabled);
        Put(second, new Vector3(-3, 12, 0));
        Assert.Equal("Donut0", Look(second));
        Assert.False(shelf.GetChild(0).gameObject.activeSelf);
        GameObject none = slot.GetChild(0).gameObject;
        // With none left, the slot's item ignores a tap and stays there, unseen.
        Tap(none);
        Assert.Same(slot, none.transform.parent);
        Assert.False(none.GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void J48_GrabbingAnItem_LeavesAnInvisibleCopyInItsPlace()
    {
        Start();
        Transform basket = F("FruitBasket").transform;
        GameObject orange = F("Orange");
        Put(orange, new Vector3(-2.8f, 12, 0));
        Assert.Equal(2, basket.childCount);
        GameObject copy = basket.GetChild(1).gameObject;
        // The copy matches the basket's position in x and y, and z is left out of the comparison.
        Assert.Equal(basket.position, copy.transform.position - new Vector3(0, 0, copy.transform.position.z - basket.position.z));
        Assert.False(copy.GetComponent<SpriteRenderer>().enabled);
        // Moving the orange again adds no second copy, whereas grabbing the copy makes it visible
        // and adds a new one, for 3 in all.
        Put(orange, new Vector3(-1.8f, 12, 0));
        Assert.Equal(2, basket.childCount);
        Put(copy, new Vector3(-3.8f, 12, 0));
        Assert.True(copy.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(3, basket.childCount);
        // The eleventh grabbed one takes the place of the oldest, the orange.
        for (int i = 0; i < 9; i++)
            Put(basket.GetChild(basket.childCount - 1).gameObject, new Vector3(-3.8f + 0.2f * i, 11, 0));
        Play.Frames(1);
        Assert.True(orange == null && copy != null);
        Assert.Equal(11, basket.childCount);
    }

    [Fact]
    public void J49_BreadOnASauceGetsItsTopping_TheToolOverADessertPutsOrangeOnIt()
    {
        Start();
        GameObject bread = F("StickBread"), cake = F("Cake");
        // The bread turns to butter, then choco, and the orange topping held 0.3 above the cake
        // changes it too. Each of the three toppings plays one Bang.
        Put(bread, F("ButterSauce").transform.position);
        Assert.Equal("ButterBread", Look(bread));
        Put(bread, F("ChocoSauce").transform.position);
        Assert.Equal("ChocoBread", Look(bread));
        Put(F("OrangeTopping"), cake.transform.position + new Vector3(0, 0.3f, 0));
        Assert.Equal("OrangeCake", Look(cake));
        Assert.Equal(3, Play.Sounds.FindAll(s => s == "Bang").Count);
    }

    [Fact]
    public void J50_TakingANapkinBringsTheNext_AndATapOnThePaperMachinePrints()
    {
        Start();
        Transform holder = F("WallNapkain").transform.Find("holder");
        GameObject napkin = F("Napkin");
        Put(napkin, new Vector3(-18, 12.5f, 0));
        // The taken napkin moves to Floor2 and the holder refills to one. A second put of the same
        // napkin adds none.
        Assert.Same(F("Floor2").transform, napkin.transform.parent);
        Assert.Equal(1, holder.childCount);
        Put(napkin, new Vector3(-17, 12.5f, 0));
        Assert.Equal(1, holder.childCount);

        PaperMachine printer = F("PaperMachine").GetComponent<PaperMachine>();
        Tap(printer.gameObject);
        Assert.Contains("Printer", Play.Sounds);
        // The print runs for about 5s, then PrintAnimOff plays and the paper sits at y -0.71.
        Assert.True(printer.anim.IsPlaying("PrintAnim"));
        Play.Wait(5.1f);
        Assert.True(printer.anim.IsPlaying("PrintAnimOff"));
        Assert.Equal(-0.71f, printer.transform.Find("holder").GetChild(0).localPosition.y, 3);
    }

    [Fact]
    public void J51_ItemReleasedOnTheTrash_GoesAwayAfter2s_WithItsSound()
    {
        Start();
        GameObject toast = F("Toast"), jam = F("Jam");
        Vector3 trash = F("Trash").transform.position;
        // The jam passes over the trash but is released 2 to the right of it, so it plays no sound
        // and survives.
        Vector3 d = Carry(jam, trash);
        Play.Move(trash + d + new Vector3(2, 0, 0));
        Play.Release(trash + d + new Vector3(2, 0, 0));
        Put(toast, trash);
        Assert.Equal(new[] { "Trash" }, Play.Sounds.FindAll(s => s == "Trash"));
        // The toast is gone only after 2s: it exists at 1.9s and not at 2.1s.
        Play.Wait(1.9f);
        Assert.True(toast != null);
        Play.Wait(0.2f);
        Assert.True(toast == null && jam != null);
    }
}

/// <summary>
/// Pointer helpers scoped to Floor2. Carry and Put work in the pointer plane at z 0.
/// </summary>
static class Kitchen
{
    // Jugs are held by their body, below the spout their pouring ray starts from.
    public static readonly Vector3 Spout = new Vector3(0, -0.3f, 0);

    public static void Start()
    {
        Play.Start();
        Play.Visit("Floor2");
        // Cleared after the visit, so sounds from the visit itself are never counted.
        Play.Sounds.Clear();
    }

    // On the second floor only: other floors may use the same names.
    public static GameObject F(string name) => SceneBuilder.Find(Play.Find("Floor2").transform, name)?.gameObject;

    /// <summary>
    /// Throws if go has no SpriteRenderer or no sprite.
    /// </summary>
    public static string Look(GameObject go) => go.GetComponent<SpriteRenderer>().sprite.name;

    public static void Tap(GameObject go) => Play.Tap(go.transform.position);

    /// <summary>
    /// Presses go (grab from its position) and carries it to to; returns the pointer's offset from it.
    /// </summary>
    public static Vector3 Carry(GameObject go, Vector3 to, Vector3 grab = default)
    {
        // For example, with the Spout grab and go at (2, 3, 1), at is (2, 2.7, 0) and d is (0,
        // -0.3, 0). Moving to to + d then puts go's origin on to.
        Vector3 at = go.transform.position + grab;
        at.z = 0;
        Play.Press(at);
        // d is taken after the press, and its z is zeroed so that depth never shifts the targets.
        Vector3 d = at - go.transform.position;
        d.z = 0;
        Play.Move(to + d);
        Play.Move(to + d);
        return d;
    }

    public static void Put(GameObject go, Vector3 to, Vector3 grab = default)
    {
        // Releasing at to + d drops go with its origin on to.
        Play.Release(to + Carry(go, to, grab));
    }
}

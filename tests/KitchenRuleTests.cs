/*
 * Checks the kitchen's refusals and limits through the same Floor2 helpers: full toaster slots, a
 * microwave with its door closed, a brew without beans, a pourer that is not over a cup, hotdog
 * stacking and a plate that has not been picked.
 */
using UnityEngine;
using Xunit;
using static Kitchen;

// The rules the kitchen jobs rest on: slot order, a closed door, beans first, pouring over a cup
// only, stack spacing, locked plates.
public class KitchenRuleTests
{
    [Fact]
    public void Toaster_FillsSlotAThenB_TakesNoThird_AndTheLeverAgainPopsEarly()
    {
        Start();
        Toaster toaster = F("ToastMachine").GetComponent<Toaster>();
        GameObject b = F("Toast2"), c = F("Toast3");
        Put(F("Toast"), toaster.transform.position);
        Put(b, toaster.transform.position);
        // Slots fill A then B, so the third toast finds neither free.
        Put(c, toaster.transform.position);
        Assert.Same(toaster.holderB, b.transform.parent);
        Assert.NotSame(toaster.holderA, c.transform.parent);
        Assert.NotSame(toaster.holderB, c.transform.parent);
        Tap(F("ToastLever"));
        Play.Wait(0.5f);
        // A second lever tap at 0.5s cooks and pops the toast early. No second pop follows, so
        // ToasterUp is heard exactly once.
        Tap(F("ToastLever"));
        Assert.Equal("CookedToast", Look(b));
        Assert.False(toaster.isOn);
        Play.Wait(2.5f);
        Assert.Single(Play.Sounds, "ToasterUp");
    }

    [Fact]
    public void Microwave_RunsOnlyWithTheDoorClosed_AndTakesFoodOnlyWhenOpen()
    {
        Start();
        MicroWave oven = F("MicroWave").GetComponent<MicroWave>();
        GameObject pizza = F("Pizza");
        // The closed oven refuses the pizza.
        Put(pizza, oven.holder.position);
        Assert.NotSame(oven.holder, pizza.transform.parent);
        Tap(oven.microWaveDoor.gameObject);
        // The door tap opens it, and an open oven does not run: no light and no cook sound.
        Tap(oven.microButton.gameObject);
        Assert.False(oven.lightImg.gameObject.activeSelf);
        Assert.DoesNotContain("MicrowaveIng", Play.Sounds);
    }

    [Fact]
    public void CoffeeMachine_BrewsNothingWithoutBeans()
    {
        Start();
        CoffeeMachine machine = F("CoffeeMachine").GetComponent<CoffeeMachine>();
        Transform liquid = F("CoffeeCup").transform.Find("liquid");
        Tap(machine.gameObject);
        Tap(machine.gameObject);
        Play.Wait(2.8f);
        // The machine still plays its sound, but the jug pours nothing, and the liquid stays at
        // -0.109.
        Assert.Contains("CoffeeMachine", Play.Sounds);
        Carry(F("CoffeeJug"), liquid.parent.position - new Vector3(0, 0.1f, 0), Spout);
        Play.Frames(10);
        Assert.Equal(-0.109f, liquid.localPosition.y, 3);
    }

    [Fact]
    public void Pourers_PourOnlyWhileOverACup()
    {
        Start();
        Transform cup = F("KitchenJuiceCup").transform, bottle = F("JuiceBottle").transform;
        // Held one unit above the cup, the bottle stays upright and pours nothing.
        Vector3 d = Carry(bottle.gameObject, cup.position + new Vector3(0, 1, 0), Spout);
        Play.Frames(10);
        Assert.Equal(0f, cup.Find("liquid").localScale.y);
        Assert.Equal(0f, bottle.localEulerAngles.z, 3);
        Play.Move(cup.position - new Vector3(0, 0.1f, 0) + d);
        Play.Frames(10);
        // Held 0.1 below the cup, it tilts between 30 and 40 degrees.
        Assert.InRange(bottle.localEulerAngles.z, 30, 40);
        Play.Release(cup.position + d);

        float level = cup.Find("liquid").localScale.y;
        GameObject mixer = F("Mixer");
        // A mixer held above the cup does not flow, and the level stays where the bottle left it.
        Carry(mixer, cup.position + new Vector3(0, 1, 0), Spout);
        Play.Frames(10);
        Assert.False(mixer.GetComponent<Animator>().GetBool("flowing"));
        Assert.Equal(level, cup.Find("liquid").localScale.y);
    }

    [Fact]
    public void Burger_HotdogPiecesStack007Apart()
    {
        Start();
        GameObject bun = F("HotdogBun"), sausage = F("Sausage"), patty = F("Patty");
        Put(sausage, bun.transform.position);
        Put(patty, bun.transform.position);
        // Hotdog pieces stack 0.07 apart and 0.05 further back each time, unlike a bun's 0.25
        // step.
        Assert.Equal(new Vector3(0, 0.5f, 0.05f), sausage.transform.localPosition);
        Assert.Equal(new Vector3(0, 0.57f, 0.1f), patty.transform.localPosition);
    }

    [Fact]
    public void Plates_AreLockedUntilPicked()
    {
        Start();
        GameObject plate = F("Plate"), food = F("Sandwich");
        // The food stays off the unpicked plate and keeps its collider on.
        Put(food, plate.transform.position);
        Assert.NotSame(plate.transform.Find("foods"), food.transform.parent);
        Assert.True(food.GetComponent<BoxCollider2D>().enabled);
    }
}

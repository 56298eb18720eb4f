/*
 * Builds the kitchen in code: BuildKitchen makes one holder for the placed things and one
 * switched-off holder for templates, then Wall, Cooking and Tableware fill them at fixed x
 * positions and at heights relative to y. Small helpers give objects their usual shape: Thing
 * sizes the collider and puts ObjectBottom at its lower edge, Cup, WaterCup, VendingCup, Pourer
 * and Bun add standard children, and Clips makes named animation clips. Components are linked by
 * setting their fields right after they are made, so each target (a template, machine or holder)
 * is built before the field that points at it. Every sprite is a new Sprite object carrying only a
 * name.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The kitchen of the second floor (x -19..-1 of it, all in the first view): machines on the wall,
/// the toaster by the table, food and tools on three rows below. Prefabs lie in an inactive holder.
/// </summary>
public static partial class SceneBuilder
{
    static partial void BuildKitchen(GameObject level, float y)
    {
        GameObject things = Child(level, "Kitchen");
        GameObject prefabs = Child(level, "KitchenPrefabs");
        // Turned off before anything is built under it, so no template wakes here, because a
        // component added under an inactive object does not wake; each template keeps its own
        // active flag on, so a copy made by Instantiate under an active parent starts active.
        prefabs.SetActive(false);
        Wall(things, prefabs, y);
        Cooking(things, prefabs, y);
        Tableware(things, y);
    }

    /// <summary>
    /// A small thing (w by h, 0.6 by default) standing on its bottom edge.
    /// </summary>
    static T Thing<T>(GameObject parent, string name, float x, float y, float w = 0.6f, float h = 0.6f) where T : Component
    {
        // Item is expected to leave a BoxCollider2D and an ObjectBottom on the new object, since
        // both are set here without a null check.
        T t = Item<T>(parent, name, new Vector3(x, y, 0));
        t.GetComponent<BoxCollider2D>().size = new Vector2(w, h);
        // Half the height below the pivot, which is the collider's lower edge only while its
        // offset is zero: h 0.4 gives -0.2. The coffee jug and Pourer shift the offset and set
        // m_Center again.
        t.GetComponent<ObjectBottom>().m_Center = new Vector3(0, -h / 2, 0);
        return t;
    }

    /// <summary>
    /// Each call adds a renderer with its own new Sprite that carries only the given name, so two
    /// renderers with the same name never share a sprite.
    /// </summary>
    static SpriteRenderer Sprite(GameObject go, string sprite)
    {
        SpriteRenderer r = go.AddComponent<SpriteRenderer>();
        r.sprite = new Sprite { name = sprite };
        return r;
    }

    /// <summary>
    /// Each tuple becomes a clip of that name and length, added under the same name so it can be
    /// played by name; a non-null ev puts an event naming ev at time 0, so ("ToasterPush", 0.5f,
    /// "SetOn") gives a half-second clip that calls SetOn as it starts.
    /// </summary>
    static Animation Clips(GameObject go, params (string name, float length, string ev)[] clips)
    {
        Animation anim = go.AddComponent<Animation>();
        foreach (var c in clips)
        {
            AnimationClip clip = new AnimationClip { name = c.name, length = c.length };
            if (c.ev != null)
                clip.AddEvent(0, c.ev);
            anim.AddClip(clip, c.name);
        }
        return anim;
    }

    // A thing that takes no touch, standing on its bottom point.
    static T Fixed<T>(GameObject parent, string name, float x, float y) where T : Component
    {
        // Unlike Thing, it skips Item and sets no collider size, and ObjectBottom keeps its
        // default center.
        GameObject go = Child(parent, name, new Vector3(x, y, 0));
        go.AddComponent<ObjectBottom>();
        return go.AddComponent<T>();
    }

    // A cup with a "liquid" child scaled by its fill, tinted through liquid/liquid.
    static GameObject Cup<T>(GameObject parent, string name, float x, float y) where T : Component
    {
        GameObject cup = Thing<T>(parent, name, x, y).gameObject;
        cup.AddComponent<JuiceCup>();
        GameObject liquid = Child(cup, "liquid");
        // A y scale of 0 starts the cup empty; the sprite sits on the inner child, so only this
        // outer one is scaled.
        liquid.transform.localScale = new Vector3(1, 0, 1);
        Sprite(Child(liquid, "liquid"), "Liquid");
        return cup;
    }

    // Dispensers and machines on the wall, each started by a tap or a grab.
    static void Wall(GameObject things, GameObject prefabs, float y)
    {
        WallNapkain napkins = Fixed<WallNapkain>(things, "WallNapkain", -18.3f, y + 4.3f);
        // One napkin is on show in the holder from the start, and a second, separate one in the
        // prefabs holder is the dispenser's template.
        Thing<Napkain>(Child(napkins.gameObject, "holder", new Vector3(0, -0.2f, 0)), "Napkin", 0, 0, 0.5f, 0.4f);
        napkins.napkainObj = Thing<Napkain>(prefabs, "Napkin", 0, 0, 0.5f, 0.4f).gameObject;

        PaperMachine paper = Thing<PaperMachine>(things, "PaperMachine", -16.5f, y + 4.5f, 1, 0.5f);
        Child(paper.gameObject, "holder", new Vector3(0, -0.4f, 0));
        paper.anim = Clips(paper.gameObject, ("PrintAnim", 5, null), ("PrintAnimOff", 0.5f, null));
        paper.napkainObj = Thing<ArmsUpMount>(prefabs, "Paper", 0, 0, 0.5f, 0.6f).gameObject;

        VendingMachine vending = Fixed<VendingMachine>(things, "VendingMachine", -14, y + 4.3f);
        Child(vending.gameObject, "holder", new Vector3(0, -0.4f, 0));
        GameObject lit = Child(vending.gameObject, "ButtonOnImg");
        Sprite(Child(lit, "On"), "ButtonOn").color = new Color(1, 1, 1, 0);
        // At local (0.6, 0.3) under Buttons, with a 0.3 square collider, so its ObjectBottom sits
        // 0.15 below its pivot.
        VendingMachineButton button = Thing<VendingMachineButton>(Child(vending.gameObject, "Buttons"), "VendingButton", 0.6f, 0.3f, 0.3f, 0.3f);
        button.lightObj = Child(vending.gameObject, "Light", new Vector3(0, 0.6f, 0));
        Sprite(button.lightObj, "Light");
        VendingEatItem snack = Thing<VendingEatItem>(prefabs, "Snack", 0, 0, 0.4f, 0.4f);
        snack.tag = "Food";
        Sprite(snack.gameObject, "Snack");
        snack.EatedSprite = new Sprite { name = "SnackEaten" };
        // emitObj points at the snack template in prefabs, which is built just above, so the field
        // is never left empty.
        button.emitObj = snack.gameObject;

        CoffeeVendingMachine coffee = Fixed<CoffeeVendingMachine>(things, "CoffeeVendingMachine", -11.5f, y + 4.3f);
        Child(coffee.gameObject, "holder", new Vector3(0, -0.4f, 0));
        // VendingCup builds the template in prefabs before the button's emitObj is set to it.
        Thing<CoffeeVendingMachineButton>(Child(coffee.gameObject, "Buttons"), "CoffeeButton", 0.6f, 0.3f, 0.3f, 0.3f).emitObj =
            VendingCup(prefabs);

        Waterpurifrier purifier = Child(things, "Waterpurifrier", new Vector3(-9, y + 4.3f, 0)).AddComponent<Waterpurifrier>();
        purifier.bubbleTrs = Child(purifier.gameObject, "Bubbles").transform;
        purifier.waterSprite = Sprite(Child(purifier.gameObject, "Water"), "Water");
        purifier.waterLitSprite = Sprite(Child(purifier.gameObject, "WaterLight"), "WaterLight");
        purifier.waterLitSprite.enabled = false;
        WaterCup(Child(purifier.gameObject, "cupHolder", new Vector3(0, -0.5f, 0)), 0);
        // As with the napkins, one cup is on show in cupHolder, and a separate one in prefabs is
        // the purifier's cupObj.
        purifier.cupObj = WaterCup(prefabs, 0);
        Holder<WaterpurifrierHolder>(purifier.gameObject, "WaterHolder", new Vector3(1.4f, -0.8f, 0), Vector2.one, "WaterCup").waterpurifrier = purifier;
    }

    static GameObject VendingCup(GameObject prefabs)
    {
        GameObject cup = Thing<JungryuckMulchae>(prefabs, "VendingCoffee", 0, 0, 0.4f, 0.5f).gameObject;
        cup.tag = "Cup";
        cup.AddComponent<VendingCoffeCup>().liquid = Child(cup, "liquid", new Vector3(0, 0.167f, 0)).transform;
        return cup;
    }

    static GameObject WaterCup(GameObject parent, float x)
    {
        // A Snapper first: the holder takes it on release before the cup would fall.
        GameObject cup = Cup<Snapper>(parent, "WaterCup", x, 0);
        cup.AddComponent<WaterCup>();
        cup.tag = "WaterCup";
        // Transform.Find with a plain name looks only at direct children, so this is the scaled
        // outer liquid made by Cup, not liquid/liquid, which holds the sprite.
        cup.GetComponent<WaterCup>().liquidTrs = cup.transform.Find("liquid");
        cup.GetComponent<WaterCup>().frontImgTrs = Child(cup, "front", new Vector3(0, 0, -0.01f)).transform;
        return cup;
    }

    // The toaster and jam by the table, the coffee machine, the mixer and the microwave.
    static void Cooking(GameObject things, GameObject prefabs, float y)
    {
        // Made with Child and AddComponent instead of Thing or Fixed, like the microwave, so no
        // ObjectBottom is added here.
        GameObject machine = Child(things, "ToastMachine", new Vector3(-14, y + 1.6f, 0));
        machine.AddComponent<BoxCollider2D>().size = new Vector2(1, 0.6f);
        Toaster toaster = machine.AddComponent<Toaster>();
        // The slots and the microwave's holder lie in front of their machine, so a press takes what is in them.
        toaster.holderA = Child(machine, "holderA", new Vector3(-0.2f, 0.3f, -0.1f)).transform;
        toaster.holderB = Child(machine, "holderB", new Vector3(0.2f, 0.3f, -0.1f)).transform;
        // The push clip switches the toaster on and the pull clip off, through their events.
        toaster.anim = Clips(machine, ("ToasterPush", 0.5f, "SetOn"), ("ToasterPull", 0.5f, "SetOff"));
        Thing<ToastLever>(things, "ToastLever", -13.2f, y + 1.6f, 0.3f, 0.4f).toaster = toaster;
        // Three toasts 0.8 apart, at x -11.6, -10.8 and -10, each with its own raw sprite and
        // cooked sprite.
        foreach (var (name, x) in new[] { ("Toast", -11.6f), ("Toast2", -10.8f), ("Toast3", -10f) })
        {
            Toast toast = Thing<Toast>(things, name, x, y + 1.5f);
            toast.gameObject.layer = LayerMask.NameToLayer("tool");
            Sprite(toast.gameObject, "Toast");
            toast.cookedToast = new Sprite { name = "CookedToast" };
        }
        Jam jam = Thing<Jam>(things, "Jam", -8.8f, y + 1.5f);
        // The jam blob is made under prefabs, so it stays inactive there as the toastJam template.
        jam.toastJam = Child(prefabs, "JamBlob");
        jam.toastJam.AddComponent<SpriteRenderer>();
        jam.toastJamSprite = new Sprite { name = "ToastJam" };
        jam.spriteLst = new List<Sprite> { new Sprite { name = "JamA" }, new Sprite { name = "JamB" } };

        CoffeeMachine coffee = Thing<CoffeeMachine>(things, "CoffeeMachine", -18, y + 2, 1, 0.5f);
        coffee.coffeeWonduTrs = Child(coffee.gameObject, "Beans").transform;
        coffee.particleEmitPos = Child(coffee.gameObject, "BeanParticle").transform;
        coffee.anim = Clips(coffee.gameObject, ("CoffeMachineOpen", 0.5f, null), ("CoffeMachineClose", 0.5f, null), ("CoffeMachineUsing", 1, null));
        // Null is passed as the last argument here, and the snap name CoffeeJug is set on
        // m_SnapName just after.
        CoffeeHolder coffeeHolder = Holder<CoffeeHolder>(coffee.gameObject, "CoffeeHolder", new Vector3(0, -0.8f, 0), new Vector2(0.6f, 0.6f), null);
        coffeeHolder.Cm = coffee;
        coffeeHolder.m_SnapName = "CoffeeJug";
        // Held by its body below the spout, so a ray from the spout finds the cup beneath.
        Snapper jug = Thing<Snapper>(things, "CoffeeJug", -18, y + 1.2f, 0.5f, 0.5f);
        jug.GetComponent<BoxCollider2D>().offset = new Vector2(0, -0.3f);
        // The collider was moved down 0.3, so its lower edge is at -0.3 - 0.5/2 = -0.55, not the
        // -0.25 that Thing set.
        jug.GetComponent<ObjectBottom>().m_Center = new Vector3(0, -0.55f, 0);
        CoffeeMachineCup cup = jug.gameObject.AddComponent<CoffeeMachineCup>();
        cup.Cm = coffee;
        cup.liquidColor = new Color(0.4f, 0.2f, 0.1f);
        cup.liquidTrs = Child(jug.gameObject, "liquid").transform;
        cup.liquidTrs.gameObject.AddComponent<SpriteRenderer>();
        // The jug's y + 1.2 equals the machine's y + 2 plus the -0.8 given for the holder, and the
        // holder is given the jug itself, not a template.
        coffeeHolder.m_SnapObject = jug;
        Thing<CoffeeBeanPack>(things, "CoffeeBeans", -16.5f, y + 1.5f);

        MixerMachine mixer = Pourer<MixerMachine>(things, "Mixer", -7, "mixerMachineLiquid", y);
        mixer.gameObject.AddComponent<Animator>();
        MixerFruits fruit = Thing<ArmsUpMount>(things, "Strawberry", -6, y + 1.5f, 0.4f, 0.4f).gameObject.AddComponent<MixerFruits>();
        fruit.color = new Color(1, 0, 0);

        GameObject oven = Child(things, "MicroWave", new Vector3(-4.5f, y + 4, 0));
        oven.AddComponent<BoxCollider2D>().size = new Vector2(1.6f, 1);
        MicroWave microwave = oven.AddComponent<MicroWave>();
        microwave.lightImg = Child(oven, "Light").transform;
        // The light, the open-door look and the button's lit image all start hidden, so the
        // microwave starts off and closed.
        microwave.lightImg.gameObject.SetActive(false);
        microwave.holder = Child(oven, "holder", new Vector3(-0.2f, -0.3f, -0.1f)).transform;
        MicrowaveDoor door = Thing<MicrowaveDoor>(oven, "MicrowaveDoor", -0.2f, 0, 1.2f, 0.9f);
        door.OnTrs = Child(door.gameObject, "Open").transform;
        door.OffTrs = Child(door.gameObject, "Closed").transform;
        door.OnTrs.gameObject.SetActive(false);
        // closedScale equals the 1.2 by 0.9 collider that Thing gave the door.
        door.closedScale = new Vector2(1.2f, 0.9f);
        door.openedOffset = new Vector2(-0.75f, 0);
        door.openedScale = new Vector2(0.3f, 0.9f);
        door.gravityList = new List<Transform>();
        microwave.microWaveDoor = door;
        microwave.microButton = Thing<MicroWaveButton>(oven, "MicroWaveButton", 0.6f, 0, 0.3f, 0.3f);
        microwave.microButton.microwave = microwave;
        microwave.microButton.btnImg = Child(microwave.microButton.gameObject, "Lit").transform;
        microwave.microButton.btnImg.gameObject.SetActive(false);
        Thing<ArmsUpMount>(things, "Pizza", -2.3f, y + 1.5f, 0.5f, 0.3f).gameObject.AddComponent<PantryFood>();
    }

    // A jug-like thing held by its body below the spout, with its liquid child.
    static T Pourer<T>(GameObject things, string name, float x, string liquid, float y) where T : Component
    {
        JungryuckMulchae body = Thing<JungryuckMulchae>(things, name, x, y + 1.8f, 0.5f, 0.5f);
        body.GetComponent<BoxCollider2D>().offset = new Vector2(0, -0.3f);
        // Same numbers as the coffee jug: an offset of -0.3 less half of 0.5 gives -0.55.
        body.GetComponent<ObjectBottom>().m_Center = new Vector3(0, -0.55f, 0);
        Child(body.gameObject, liquid).AddComponent<SpriteRenderer>();
        // T goes on the same object as the JungryuckMulchae body, and the T, not the body, is
        // returned.
        return body.gameObject.AddComponent<T>();
    }

    // Cups, bottle, burgers, plates, stock, copies, toppings and the trash. What the mouth eats or drinks
    // carries the tag of MouthOpen's branch for it: "Food" or "Coffee", or "Cup" for the drinks that
    // only its stay branch knows (a "Food" one would be eaten on release).
    static void Tableware(GameObject things, float y)
    {
        Cup<ArmsUpMount>(things, "KitchenJuiceCup", -18.5f, y - 1.7f).tag = "Food";
        CoffeeCup coffeeCup = Thing<JungryuckMulchae>(things, "CoffeeCup", -17.3f, y - 1.7f).gameObject.AddComponent<CoffeeCup>();
        coffeeCup.tag = "Coffee";
        coffeeCup.liquid = Child(coffeeCup.gameObject, "liquid", new Vector3(0, -0.109f, 0)).transform;
        coffeeCup.liquid.gameObject.AddComponent<SpriteRenderer>();
        // Pourer adds 1.8, so y - 3.5 puts the bottle at y - 1.7, the row of the cups beside it.
        JuiceBottle bottle = Pourer<JuiceBottle>(things, "JuiceBottle", -16, "juiceLiquid", y - 3.5f);
        bottle.liquidColor = new Color(1, 0.6f, 0);
        bottle.tag = "Food";
        IceCoffeeCup ice = Thing<JungryuckMulchae>(things, "IceCoffeeCup", -1.7f, y - 1.7f).gameObject.AddComponent<IceCoffeeCup>();
        ice.tag = "Cup";
        ice.liquid = Child(ice.gameObject, "liquid", new Vector3(0, 0.109f, 0)).transform;

        // Bun subtracts 1.7, so passing y puts the buns on the y - 1.7 row too.
        Bun(things, "Bun", -14.5f, y, false);
        // Snappers before their mounts, so that a piece or food is fixed before it would fall.
        foreach (var (name, x) in new[] { ("Patty", -13.4f), ("Cheese", -12.6f), ("Sausage", -10.5f) })
        {
            GameObject piece = Thing<BurgerSnapper>(things, name, x, y - 1.7f, 0.5f, 0.3f).gameObject;
            piece.AddComponent<ArmsUpMount>();
            Sprite(piece, name);
        }
        // Only the hotdog bun passes true; the flag given for BurgerCup is not used, because Bun
        // picks BurgerCup by name.
        Bun(things, "HotdogBun", -11.5f, y, true);
        Bun(things, "BurgerCup", -9.5f, y, false);

        Dishes plate = Thing<Dishes>(things, "Plate", -8.3f, y - 1.7f, 0.9f, 0.3f);
        plate.tag = "Food";
        // The plate and the dishwasher are the only things this file gives a Rigidbody2D.
        plate.gameObject.AddComponent<Rigidbody2D>();
        plate.gameObject.AddComponent<DishesHolder>();
        Child(plate.gameObject, "foods");
        Thing<DishesSnapper>(things, "Sandwich", -7.2f, y - 1.7f, 0.5f, 0.3f).gameObject.AddComponent<ArmsUpMount>();
        DishingMachine washer = Thing<DishingMachine>(things, "Dishwasher", -5.8f, y - 1.4f, 1.2f, 1);
        washer.gameObject.AddComponent<Rigidbody2D>();
        Child(washer.gameObject, "dishingMachineTrail", new Vector3(-6, 0.3f, 0));

        GameObject stock = Child(things, "Stock", new Vector3(-4.3f, y - 1.7f, 0));
        stock.AddComponent<RestaurantFoodLimiter>();
        GameObject shelf = Child(stock, "Shelf");
        // Two shelf sprites, each one step 0.1 to the right and 0.01 deeper: Donut1 sits at (0.1,
        // 0, 0.01).
        for (int i = 0; i < 2; i++)
            Sprite(Child(shelf, "Donut" + i, new Vector3(0.1f * i, 0, 0.01f * i)), "Donut" + i);
        RestaurantFoodGenerator donut = Thing<JungryuckMulchae>(Child(stock, "Slot"), "Donut", 0, 0, 0.5f, 0.5f).gameObject.AddComponent<RestaurantFoodGenerator>();
        // Matches the 0.5 by 0.5 collider that Thing just gave the donut.
        donut.initColScale = new Vector2(0.5f, 0.5f);
        donut.useInstanceSprite = true;
        donut.gameObject.AddComponent<SpriteRenderer>().enabled = false;

        GameObject basket = Child(things, "FruitBasket", new Vector3(-2.8f, y - 1.7f, 0));
        basket.AddComponent<ObjectInstanceLimiter>();
        GameObject orange = Thing<JungryuckMulchae>(basket, "Orange", 0, 0, 0.4f, 0.4f).gameObject;
        Sprite(orange, "Orange");
        orange.AddComponent<ObjectInstanceCreator>();

        StickBread bread = Thing<ArmsUpMount>(things, "StickBread", -18.5f, y, 0.3f, 0.6f).gameObject.AddComponent<StickBread>();
        Sprite(bread.gameObject, "StickBread");
        bread.choco = new Sprite { name = "ChocoBread" };
        bread.butter = new Sprite { name = "ButterBread" };
        Sauce(things, "ButterSauce", -17.5f, y).butter = true;
        Sauce(things, "ChocoSauce", -16.5f, y).choco = true;
        PillingJumoney topping = Thing<ArmsUpMount>(things, "OrangeTopping", -15.3f, y, 0.3f, 0.6f).gameObject.AddComponent<PillingJumoney>();
        topping.orange = true;
        // The point child is at -0.3, the lower edge of the 0.6-tall topping, where its
        // ObjectBottom also sits.
        Child(topping.gameObject, "point", new Vector3(0, -0.3f, 0));
        GameObject cake = Child(things, "Cake", new Vector3(-14.2f, y, 0));
        cake.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.4f);
        PillingDessert dessert = cake.AddComponent<PillingDessert>();
        Sprite(cake, "Cake");
        dessert.orange = new Sprite { name = "OrangeCake" };
        dessert.strawBerry = new Sprite { name = "StrawberryCake" };

        Trash trash = Thing<Trash>(things, "Trash", -2.5f, y, 0.8f, 0.8f);
        trash.GetComponent<BoxCollider2D>().isTrigger = true;
    }

    static StickBreadSauce Sauce(GameObject things, string name, float x, float y)
    {
        GameObject go = Child(things, name, new Vector3(x, y, 0));
        go.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        return go.AddComponent<StickBreadSauce>();
    }

    // A bun (or cup) that takes pieces on its child holder, with its look under spriteImg.
    static void Bun(GameObject things, string name, float x, float y, bool hotdog)
    {
        GameObject go = Thing<ArmsUpMount>(things, name, x, y - 1.7f, 0.8f, 0.4f).gameObject;
        go.AddComponent<SpriteRenderer>();
        // The component is chosen by name, not by hotdog: only the name "BurgerCup" gives a
        // BurgerCup, and any other name gives a BurgerHolder.
        if (name == "BurgerCup")
            go.AddComponent<BurgerCup>();
        else
            go.AddComponent<BurgerHolder>().isHotdog = hotdog;
        Child(go, "childHolder");
        GameObject look = Child(go, "spriteImg");
        // For "Bun" and "HotdogBun", spriteImg is off with A on under it; for "BurgerCup",
        // spriteImg is on but A and B are both off.
        Child(look, "A").SetActive(name != "BurgerCup");
        Child(look, "B").SetActive(false);
        look.SetActive(name == "BurgerCup");
    }
}

using UnityEngine;

/// <summary>
/// The holders of the first floor (x 0..11): a toy shelf and a toy cart, the wheelchair's seat, Judy,
/// a rolling bed and an ambulance, a slide into a ball pool, a small house, and an adult; and the
/// x-ray with an adult of its own on the second floor. Characters carry the tag "Character"; the kid
/// is a child.
/// </summary>
public static partial class SceneBuilder
{
    static partial void BuildHolders(GameObject level, float y)
    {
        Juingong kid = level.transform.Find("Kid").GetComponent<Juingong>();
        kid.tag = "Character";
        kid.isChild = true;
        BuildCharacter(level, "Dad", new Vector3(11, y - 1, 0)).tag = "Character";

        // A shelf that takes the teddy (by name) and has it from the start, and a cart whose basket takes any toy (by tag).
        GameObject teddy = Item<JungryuckMulchae>(level, "Teddy", new Vector3(0.5f, y + 4, 0)).gameObject;
        teddy.tag = "Toy";
        teddy.AddComponent<Snapper>().m_Offset = new Vector3(0, 0.3f, 0);
        SnapperHolder shelf = Holder<SnapperHolder>(level, "Shelf", new Vector3(0.5f, y + 4, 0), new Vector2(1, 1), null);
        shelf.m_SnapName = "Teddy";
        shelf.m_SnapObject = teddy.GetComponent<Snapper>();
        GameObject cart = Item<JungryuckMulchae>(level, "Cart", new Vector3(0.5f, y + 1, 0)).gameObject;
        cart.tag = "Toy";
        cart.AddComponent<Snapper>();
        Holder<SnapperHolder>(Child(cart, "Basket", new Vector3(0, 0.2f, 0)), "Slot", Vector3.zero, new Vector2(0.6f, 0.4f), "Toy");

        // The wheelchair's seat, behind the chair so that a press on the chair takes the chair.
        WheelChair chair = level.transform.Find("WheelChair").GetComponent<WheelChair>();
        Holder<WheelChairSnapper>(chair.gameObject, "Seat", new Vector3(0, 0.2f, 0.4f), new Vector2(1, 0.6f), "Character").wheelChair = chair;

        // Judy wobbles from "Shaking" down; touching its head shakes it hard.
        Judy judy = Item<Judy>(level, "Judy", new Vector3(2.5f, y - 1, 0));
        judy.shakingTrs = Child(judy.gameObject, "Shaking", new Vector3(0, -0.5f, 0)).transform;
        GameObject head = Child(judy.shakingTrs.gameObject, "JudyHead", new Vector3(0, 1.6f, -0.1f));
        head.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 0.8f);
        JudyHead judyHead = head.AddComponent<JudyHead>();
        judyHead.judy = judy;
        judyHead.m_CanOrder = false;
        JudySnapper judySeat = Holder<JudySnapper>(judy.shakingTrs.gameObject, "JudyHolder", new Vector3(0, 0.5f, 0.4f), new Vector2(1, 1), "Character");
        judySeat.judy = judy;
        judy.characterHolder = judySeat.transform;

        // A rolling bed, and the ambulance it goes into.
        RollingBed bed = Item<RollingBed>(level, "RollingBed", new Vector3(5, y - 1.5f, 0));
        bed.GetComponent<BoxCollider2D>().size = new Vector2(2.4f, 1);
        bed.IsCanSlide = true;
        bed.characterHolder = Holder<RollingBedSnapper>(bed.gameObject, "BedHolder", new Vector3(0, 0.5f, 0.4f), new Vector2(2, 0.6f), "Character").transform;
        bed.characterHolder.GetComponent<RollingBedSnapper>().rollingBed = bed;
        GameObject ambulance = Child(level, "Ambulance", new Vector3(10, y + 5, 0));
        Child(ambulance, "EmbulanceArea").AddComponent<BoxCollider2D>().size = new Vector2(2.5f, 1.5f);
        bed.ambulanceHolder = Child(ambulance, "AmbulanceHolder", new Vector3(0, 0, -0.5f)).transform;

        // The ball pool, and the slide into it: a seat waits at the top, and a new one comes after each ride.
        Pool pool = Trigger(Child(level, "BallPool", new Vector3(8, y - 1.8f, 0)), new Vector2(2.5f, 1)).AddComponent<Pool>();
        pool.m_CanOrder = false;
        pool.animA = Clips(Child(pool.gameObject, "BallA"), 1, "BallA_anim");
        pool.animB = Clips(Child(pool.gameObject, "BallB"), 1, "BallB_anim");
        Sliding slide = Child(level, "Slide", new Vector3(9.5f, y + 1, 0)).AddComponent<Sliding>();
        slide.Pool = pool;
        slide.m_CanOrder = false;
        slide.slidingStartHolder = Child(slide.gameObject, "SlideStart", new Vector3(0, 1, 0)).transform;
        GameObject prefabs = Child(level, "HolderPrefabs");
        prefabs.SetActive(false);
        slide.SlidingPrefab = SlideSeat(prefabs.transform);
        SlideSeat(slide.slidingStartHolder).GetComponent<SlidingSnapper>().sliding = slide;

        // A small house a child or a toy goes into, but no balloon.
        SmallHouse house = Trigger(Child(level, "SmallHouse", new Vector3(4.5f, y + 3, 0)), new Vector2(1.6f, 1.6f)).AddComponent<SmallHouse>();
        house.holderPos = Child(house.gameObject, "Inside", new Vector3(0, -0.6f, 0.2f)).transform;
        house.m_StateName = "InHouse";
        Held<ArmsUpMount>(level, "Balloon", 2.5f, y + 4.5f, MountType.Hand).gameObject.AddComponent<Balloon>();
    }

    /// <summary>
    /// The x-ray and an adult for its adult picture (one that never falls ill), on the second floor:
    /// XrayControlPlan's limits are world heights there (maxY 11.2 for a child, 12.3 for an adult,
    /// inside the floor's 7.5..15.5). A character in its holder lights the picture; the plate beside it
    /// scrolls it. The plate's local y -1.6..0.75 (the adult picture's range) lies at minY y - 0.05 to
    /// maxY y + 2.3, so the kid's (up to 11.2) stays within its own range too; before a picture the plate
    /// keeps the inspector's maxY.
    /// </summary>
    static void BuildXray(GameObject level, float y)
    {
        BuildCharacter(level, "Dad", new Vector3(11, y - 1, 0), false).tag = "Character";
        GameObject xray = Child(level, "Xray", new Vector3(7, y + 1.55f, 0));
        Animation xrayAnim = Clips(xray, 0.5f, "XrayOn", "XrayOff");
        XrayControlPlan plate = Item<XrayControlPlan>(xray, "XrayPlate", new Vector3(1.5f, 0, 0));
        plate.m_UseGravity = false;
        plate.m_CanOrder = false;
        plate.minY = y - 0.05f;
        plate.maxY = y + 2.3f;
        plate.anim = xrayAnim;
        plate.xrayPlan = Child(xray, "XrayPicture", new Vector3(0, 0, 0.2f));
        plate.xrayPlan.AddComponent<MeshRenderer>();
        plate.adultTex = new Texture { name = "AdultXray" };
        plate.kidsTex = new Texture { name = "KidXray" };
        Holder<XraySnapper>(xray, "XrayHolder", new Vector3(0, -1.4f, 0.4f), new Vector2(1, 1), "Character").Xcon = plate;
    }

    static T Holder<T>(GameObject parent, string name, Vector3 position, Vector2 size, string tag) where T : SnapperHolder
    {
        GameObject go = Trigger(Child(parent, name, position), size);
        go.AddComponent<Rigidbody2D>();
        T holder = go.AddComponent<T>();
        if (tag != null)
            holder.m_SnapTags.Add(tag);
        holder.m_CanOrder = false;
        return holder;
    }

    static GameObject SlideSeat(Transform parent)
    {
        GameObject seat = Trigger(Child(parent.gameObject, "SlideSeat"), new Vector2(1, 1));
        AnimationClip clip = new AnimationClip { name = "SlidingOn", length = 1.5f };
        clip.AddEvent(clip.length, "FinishAnim");
        seat.AddComponent<Animation>().AddClip(clip, clip.name);
        seat.AddComponent<SlidingSnapper>();
        return seat;
    }
}

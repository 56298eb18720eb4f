using UnityEngine;

public class DishesSnapper : BaneungMulchae
{
    private bool isOnDishes = false;
    private Transform tgTrs;
    /// <summary>
    /// While dragged within 0.3 of an unlocked plate, registers a release action that puts the food
    /// on it; leaving every plate removes that action.
    /// </summary>
    public override void ActionStay(Vector3 mousePosition)
    {
        base.ActionStay(mousePosition);
        Ray TPRay = new Ray(transform.position, new Vector3(0, 0, -1));
        var collider = Physics2D.CircleCastAll(transform.position, 0.3f, Vector2.zero, 0);
        int cNum = 0;
        for (int i = 0; i < collider.Length; i++)
        {
            if (collider[i].transform.GetComponent<DishesHolder>() != null)
            {
                // A locked plate in range ends the whole check, leaving any earlier registration
                // in place.
                if (!collider[i].transform.GetComponent<DishesHolder>().isUnlocked)
                {
                    return;
                }
                cNum++;
                tgTrs = collider[i].transform;
                isOnDishes = true;
                var mount = transform.GetComponent<ArmsUpMount>();
                AddEvent(ActionType.Up, gameObject, () =>
                {
                    JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, transform.position + new Vector3(0, 0, -0.2f), 2f);
                    RemoveAllEvents();
                    mount.m_UseGravity = false;
                    mount.m_CanDrag = false;
                    transform.parent = tgTrs.transform.Find("foods");
                    // The food is already reparented, so the count includes it: the first food
                    // gets 0.2 lower Z than the plate, each later one 0.1 more.
                    float offset = ((tgTrs.transform.Find("foods").childCount + 1) * 0.1f);
                    Vector3 v = new Vector3(transform.position.x, transform.position.y, tgTrs.GetComponent<DishesHolder>().transform.position.z - offset);
                    transform.position = v;
                    // Mount and collider are turned off so the food stays on the plate and can't
                    // be picked again.
                    mount.enabled = false;
                    GetComponent<BoxCollider2D>().enabled = false;
                }
                , 1);
            }
        }
        if (cNum == 0)
        {
            RemoveEvent(ActionType.Up, gameObject);
            isOnDishes = false;
            tgTrs = null;
            transform.GetComponent<ArmsUpMount>().m_UseGravity = true;
        }
    }
}

/*
 * Food that can be dropped onto an unlocked plate. While the food is dragged, it looks for
 * DishesHolder plates around it and registers a release event that attaches it to the plate's
 * foods child. When no plate is near, that event is removed and gravity is restored.
 */
using UnityEngine;

public class DishesSnapper : BaneungMulchae
{
    private bool isOnDishes = false;
    private Transform targetPlate;
    public override void ActionStay(Vector3 mousePosition)
    {
        base.ActionStay(mousePosition);
        Ray TPRay = new Ray(transform.position, new Vector3(0, 0, -1));
        var hits = Physics2D.CircleCastAll(transform.position, 0.3f, Vector2.zero, 0);
        int plateCount = 0;
        for (int i = 0; i < hits.Length; i++)
        {
            if (hits[i].transform.GetComponent<DishesHolder>() != null)
            {
                // A locked plate ends the tick at once, which also skips the no-plate cleanup
                // below.
                if (!hits[i].transform.GetComponent<DishesHolder>().isUnlocked)
                {
                    return;
                }
                plateCount++;
                // With several plates in range, the last one found becomes the target.
                targetPlate = hits[i].transform;
                isOnDishes = true;
                var mount = transform.GetComponent<ArmsUpMount>();
                AddEvent(ActionType.Up, gameObject, () =>
                {
                    JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, transform.position + new Vector3(0, 0, -0.2f), 2f);
                    RemoveAllEvents();
                    mount.m_UseGravity = false;
                    mount.m_CanDrag = false;
                    transform.parent = targetPlate.transform.Find("foods");
                    // The food is already a child of foods here, so the first item gets (1 + 1) *
                    // 0.1 = 0.2 below the plate's z and the next gets 0.3, stacking each item
                    // further toward negative z.
                    float offset = ((targetPlate.transform.Find("foods").childCount + 1) * 0.1f);
                    transform.position = new Vector3(transform.position.x, transform.position.y, targetPlate.GetComponent<DishesHolder>().transform.position.z - offset);
                    mount.enabled = false;
                    GetComponent<BoxCollider2D>().enabled = false;
                }
                , 1);
            }
        }
        if (plateCount == 0)
        {
            RemoveEvent(ActionType.Up, gameObject);
            isOnDishes = false;
            targetPlate = null;
            transform.GetComponent<ArmsUpMount>().m_UseGravity = true;
        }
    }
}

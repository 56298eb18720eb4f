/*
 * Lets a held item fill any CoffeeMachine it is dragged over. Each drag tick probes a small circle
 * around the item, fills any empty machine it finds and tilts the item while a machine is in
 * range. Update tilts the item back upright whenever the last drag tick found no machine.
 */
using UnityEngine;

public class CoffeeBeanPack : ArmsUpMount
{
    bool isStaying = false;

    public override void ActionUp(Vector3 mousePosition)
    {
        base.ActionUp(mousePosition);
    }

    public override void ActionStay(Vector3 mousePosition)
    {
        base.ActionStay(mousePosition);
        // The circle has a radius of 0.25 world units around the pack, and every collider inside
        // it is checked, not just the first.
        var colliders = Physics2D.OverlapCircleAll(transform.position, 0.25f);
        // Cleared on each tick so that Update starts returning the pack upright as soon as no
        // machine is under it.
        isStaying = false;
        for (int i = 0; i < colliders.Length; i++)
        {
            if (colliders != null)
            {
                if (colliders[i].GetComponent<CoffeeMachine>() != null)
                {
                    // FillWondu sets isFilled, so an empty machine gets one particle burst and one
                    // fill rather than one per frame.
                    if (!colliders[i].GetComponent<CoffeeMachine>().isFilled)
                    {
                        JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, colliders[i].GetComponent<CoffeeMachine>().particleEmitPos.position, 2);
                        colliders[i].GetComponent<CoffeeMachine>().FillWondu();
                    }
                    isStaying = true;
                    transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, 40), Time.deltaTime * 20);
                }
            }

        }
    }
    public virtual void Update()
    {
        if (!isStaying)
        {
            transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles, new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, 0), Time.deltaTime * 20);
        }
    }
}

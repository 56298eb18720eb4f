/*
 * A draggable stick bread that, on release, looks for StickBreadSauce objects within 0.25 units of
 * itself and takes a new sprite from them. Each sauce found plays a sound and a particle burst.
 */
using UnityEngine;

public class StickBread : BaneungMulchae {

    public Sprite choco;
    public Sprite butter;

    public void PillingChoco()
    {
        GetComponent<SpriteRenderer>().sprite = choco;
    }

    public void PillingButter()
    {
        GetComponent<SpriteRenderer>().sprite = butter;
    }

    public override void ActionUp(Vector3 mousePosition)
    {
        base.ActionUp(mousePosition);

        Collider2D[] hits = Physics2D.OverlapCircleAll(transform.position, 0.25f);

        for (int i = 0; i < hits.Length; i++)
        {
            if (hits != null && hits[i].GetComponent<StickBreadSauce>()!=null)
            {
                JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Bang);
                JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, this.transform.position, 2f);

                // Only the butter flag is read. A sauce without it, even one with neither flag
                // set, gives the chocolate sprite. When several sauces overlap, the last hit in
                // the array decides the sprite.
                if (hits[i].GetComponent<StickBreadSauce>().butter)
                    PillingButter();
                else
                    PillingChoco();
            }
        }
    }
}

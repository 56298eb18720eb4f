/*
 * A draggable burger piece that, when released over a BurgerHolder, stacks itself on top of that
 * holder's existing pieces. ActionUp takes the first holder within 0.5 units and reveals the
 * holder's spriteImg on first use. It then places the piece at a height set by the holder's child
 * count and moves the holder's spriteImg/A above it. Hotdog holders use a smaller step and
 * positive z, other holders a larger step and negative z. Once attached, the piece turns off its
 * own dragging and collider.
 */
using UnityEngine;

public class BurgerSnapper : BaneungMulchae {
    public Vector3 snappedScale;
    public bool    changeSprite;

    public override void ActionDown(Vector3 mousePosition) {
        base.ActionDown(mousePosition);
        // With changeSprite set, each grab swaps the renderer for child spriteImg/A; unlike
        // BurgerCup there is no first-grab check.
        if (changeSprite) {
            base.transform.GetComponent<SpriteRenderer>().enabled = false;
            base.transform.Find("spriteImg").Find("A").gameObject.SetActive(true);
        }
    }

    public override void ActionUp(Vector3 mousePosition) {
        base.ActionUp(mousePosition);
        Collider2D[] colliders = Physics2D.OverlapCircleAll(base.transform.position, 0.5f);
        for (int index = 0; index < colliders.Length; index++) {
            if ((colliders != null) && (colliders[index].GetComponent<BurgerHolder>() != null)) {
                float y = 0f;
                Transform holder = colliders[index].transform;

                // The first piece snapped onto a holder hides the holder's plain renderer and
                // shows its spriteImg.
                if (!holder.transform.Find("spriteImg").gameObject.activeSelf) {
                    holder.GetComponent<SpriteRenderer>().enabled = false;
                    holder.transform.Find("spriteImg").gameObject.SetActive(true);
                }

                if (holder.GetComponent<BurgerHolder>().isHotdog) {
                    Debug.Log("dddd");
                    // childNum is read before reparenting, so it excludes this piece. The loop
                    // adds 0.07 per existing piece, so three pieces give y = 0.21.
                    int childNum = holder.GetComponent<BurgerHolder>().childHolder.childCount;
                    for (int i = 0; i < childNum; i++) {
                        y += 0.07f;
                    }

                    // Holders already on a dish keep their collider size.
                    if (!holder.GetComponent<BurgerHolder>().isOnDish) {
                        holder.GetComponent<BurgerHolder>().ColliderReSize();
                    }
                    // With the snapper, ArmsUpMount and collider disabled, this piece can no
                    // longer be dragged or be found by later overlap checks.
                    GetComponent<BurgerSnapper>().enabled = false;
                    GetComponent<ArmsUpMount>().enabled = false;
                    GetComponent<BoxCollider2D>().enabled = false;
                    transform.SetParent(holder.GetComponent<BurgerHolder>().childHolder);
                    
                    transform.localPosition = new Vector3(0f, y, 0f);
                    transform.localScale    = Vector3.one*0.8333f;
                    // A zero-duration tween to y plus ObjectBottom.m_Width, with z set to
                    // (childNum+1)*0.05; the first piece gets 0.05, and each later piece sits 0.05
                    // higher in z.
                    TweenPosition.Begin(transform.gameObject, 0f, Vector3.zero + new Vector3(0f, y + GetComponent<ObjectBottom>().m_Width, (childNum+1) * 0.05f));
                    // The holder's A sprite moves to the same height at twice the piece's z.
                    holder.transform.Find("spriteImg").Find("A").localPosition = new Vector3(0f, y + GetComponent<ObjectBottom>().m_Width, (childNum+1) * 0.1f);

                    JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, base.transform.position + new Vector3(0, 0, -4), 2f);
                }
                else {
                    // Burger stacks step 0.25 per existing piece, so two pieces give y = 0.5.
                    int childNum = holder.GetComponent<BurgerHolder>().childHolder.childCount;
                    for (int i = 0; i < childNum; i++) {
                        y += 0.25f;
                    }

                    if (!holder.GetComponent<BurgerHolder>().isOnDish) {
                        holder.GetComponent<BurgerHolder>().ColliderReSize();
                    }
                    GetComponent<BurgerSnapper>().enabled = false;
                    GetComponent<ArmsUpMount>().enabled = false;
                    GetComponent<BoxCollider2D>().enabled = false;
                    transform.SetParent(holder.GetComponent<BurgerHolder>().childHolder);

                    transform.localPosition = new Vector3(0f, y, 0f);
                    transform.localScale    = Vector3.one*0.8333f;
                    // Here z is childNum*-0.05, starting at 0 for the first piece and falling 0.05
                    // per piece, the opposite direction to the hotdog branch.
                    TweenPosition.Begin(transform.gameObject, 0f, Vector3.zero + new Vector3(0f, y + GetComponent<ObjectBottom>().m_Width, (childNum) * -0.05f));
                    // The A sprite goes 0.25 above the new piece, one z step beyond it.
                    holder.transform.Find("spriteImg").Find("A").localPosition = new Vector3(0f, y + GetComponent<ObjectBottom>().m_Width + 0.25f, (childNum + 1) * -0.05f);

                    JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, base.transform.position + new Vector3(0, 0, -4), 2f);
                }
                // Only the first holder found is used.
                break;
            }
        }
    }
}

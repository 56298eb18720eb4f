/*
 * Catches a pressed Juingong that carries a Snapper. While the character hovers over the trigger
 * it is tilted, and on release it is parented here and the SlidingOn animation plays. FinishAnim
 * returns the character to CharInitHolder with ordering and gravity restored. It then asks the
 * owning Sliding to spawn a replacement and play its Pool animation, and destroys this object, so
 * each instance carries one ride.
 */
using UnityEngine;

public class SlidingSnapper : MonoBehaviour
{
    Animation anim;
    public Sliding sliding;

    public Juingong curJuingong;

    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animation>();
    }


    protected void OnTriggerEnter2D(Collider2D c)
    {
        Snapper s = c.GetComponent<Snapper>();

        if (s == null || !s.m_Pressed)
            return;

        if (c.GetComponent<Juingong>() == null)
            return;
        AddSnappEvent(s);
    }

    protected virtual void OnTriggerStay2D(Collider2D c)
    {
        Snapper s = c.GetComponent<Snapper>();

        if (s == null || !s.m_Pressed)
            return;

        if (c.GetComponent<Juingong>() == null)
            return;

        // Keeps the hovering character tilted 50 degrees about z in local space. OnTriggerExit2D
        // sets it back to zero.
        c.GetComponent<Juingong>().isUsingLocalRotation = true;
        c.GetComponent<Juingong>().TargetRotation = new Vector3(0, 0, 50);

    }

    protected virtual void OnTriggerExit2D(Collider2D c)
    {
        Snapper s = c.GetComponent<Snapper>();

        if (s == null || !s.m_Pressed)
            return;

        if (c.GetComponent<Juingong>() == null)
            return;

        c.GetComponent<Juingong>().isUsingLocalRotation = false;
        c.GetComponent<Juingong>().TargetRotation = Vector3.zero;

        RemoveSnapDelegate(s);
    }

    protected virtual void AddSnappEvent(Snapper go)
    {
        // The handler is keyed by this object, so the exit path and FinishAnim remove exactly this
        // registration and leave the character's other handlers in place.
        go.AddEvent(ActionType.Up, this.gameObject, () =>
        {
            curJuingong = go.GetComponent<Juingong>();

            curJuingong.m_CanOrder = false;
            curJuingong.m_UseGravity = false;
            // Zeroes the local position and rotation so the character sits on this object's origin
            // and moves with whatever SlidingOn animates.
            go.transform.parent = this.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            curJuingong.isUsingLocalRotation = false;

            curJuingong.transform.localRotation = Quaternion.identity;
            anim.Play("SlidingOn");

            JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.SlidingEffect);
        }
        );
    }

    protected virtual void RemoveSnapDelegate(Snapper go)
    {
        go.RemoveEvent(ActionType.Up, this.gameObject);
    }

    public void FinishAnim()
    {
        // Without a linked Sliding nothing is released, respawned or destroyed, and the character
        // stays parented here.
        if (sliding != null)
        {
            curJuingong.GetComponent<Snapper>().RemoveEvent(ActionType.Up, this.gameObject);
            curJuingong.transform.parent = JungangJojulja._Instance.CharInitHolder;
            curJuingong.m_CanOrder = true;
            curJuingong.m_UseGravity = true;
            sliding.GenerateSlidingHolder();
            sliding.Pool.DoAnimA();
            Destroy(gameObject);
        }

    }
}

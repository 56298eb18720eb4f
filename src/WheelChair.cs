/*
 * A draggable wheelchair that plays its dragging animation and a metal sound when pressed, and its
 * idle animation and another sound when released. OffCharacter and OnCharacter raise a seated
 * Juingong's BoxCollider2D offset and later lower it again by the same amount: 0.01 for a child,
 * 0.03 otherwise. The seated character is tracked in currentJuingong in between.
 */
using UnityEngine;

public class WheelChair : BwhalsungMulchae {

    public bool isInCharacter;
    public Juingong currentJuingong;
    public Animation anim;
    
    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);

        anim.Play("WheelchairDragging");
        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.TouchMetal);
    }

    public override void ActionUp(Vector3 mousePosition)
    {
        base.ActionUp(mousePosition);

        anim.Play("WheelchairIdle");
        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.TouchUpWheelChair);
    }

    public void OffCharacter(Juingong juingong)
    {
        // Overwrites any previous occupant. Calling it twice without OnCharacter raises the offset
        // twice.
        currentJuingong = juingong;
        Vector2 prevOffset = juingong.GetComponent<BoxCollider2D>().offset;
        // Example: an adult whose collider offset y is 0.2 ends up at 0.23.
        currentJuingong.GetComponent<BoxCollider2D>().offset = new Vector2(prevOffset.x, prevOffset.y + (currentJuingong.isChild ? 0.01f : 0.03f));
    }

    public void OnCharacter()
    {
        // With nobody seated, nothing changes.
        if(currentJuingong != null)
        {
            Vector2 prevOffset = currentJuingong.GetComponent<BoxCollider2D>().offset;
            // Subtracts the same amount that was added, chosen by isChild at this moment, then
            // clears the seat.
            currentJuingong.GetComponent<BoxCollider2D>().offset = new Vector2(prevOffset.x, prevOffset.y - (currentJuingong.isChild ? 0.01f : 0.03f));
            currentJuingong = null;
        }
    }

}

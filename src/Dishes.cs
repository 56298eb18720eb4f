/*
 * A mountable dish that refuses to mount onto a trigger whose first child is a DishesHolder,
 * unless the dish is one itself. Otherwise it mounts, mirroring for the left hand, and turns its
 * colliders off.
 */
using UnityEngine;

public class Dishes : ArmsUpMount
{
    public bool isFixed = false;
    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);
    }
    public override void ApplyMountVisual(JuingongTrigger ct)
    {
        if (ct.transform.childCount != 0 && ct.transform.GetChild(0).GetComponent<DishesHolder>() != null && GetComponent<DishesHolder>() == null)
        {
            // Returning leaves m_Trigger and m_IsMounted unchanged, so the dish stays unmounted.
            return;
        }
        else
        {
            // Mirroring flips a left-hand mount: with m_Position (0.3, 0.1, 0) and a z rotation of
            // 20, the dish sits at (-0.3, 0.1, 0) turned to -20.
            if (ct.name == "LeftHand" && m_UseMirroring)
            {
                m_Trigger = ct;
                m_IsMounted = true;
                transform.localEulerAngles = new Vector3(m_Rotation.x, m_Rotation.y, -m_Rotation.z);
                transform.localPosition = new Vector3(m_Position.x * -1f, m_Position.y, m_Position.z);
            }
            else if (ct.name == "RightHand" && m_UseMirroring)
            {
                m_Trigger = ct;
                m_IsMounted = true;
                transform.localEulerAngles = m_Rotation;
                transform.localPosition = new Vector3(m_Position.x, m_Position.y, m_Position.z);
            }
            else
            {
                m_Trigger = ct;
                m_IsMounted = true;
                transform.localEulerAngles = m_Rotation;
                transform.localPosition = new Vector3(m_Position.x, m_Position.y, m_Position.z);
            }
            EnableColliders(false);
        }
    }

}

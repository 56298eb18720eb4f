/*
 * A mountable item that chooses its local pose from the trigger's name. With mirroring on, a left
 * hand gets the configured pose flipped and a right hand gets it unchanged. A Mouth trigger uses
 * mouthRotation and mouthPosition, and any other case uses the default pose. Every branch records
 * the trigger and marks the item mounted before colliders are disabled.
 */
using UnityEngine;

public class Tial : ArmsUpMount {


    public Vector3 mouthRotation;
    public Vector3 mouthPosition;


    public override void ApplyMountVisual(JuingongTrigger ct)
    {
        if (ct.name == "LeftHand" && m_UseMirroring)
        {
            m_Trigger = ct;
            m_IsMounted = true;
            // Mirrors the pose across the hand's x: the y rotation gains 180° and the x position
            // is negated. For example, m_Position (0.1, 0.2, 0) becomes (-0.1, 0.2, 0).
            gameObject.transform.localEulerAngles = new Vector3(m_Rotation.x, m_Rotation.y + 180, m_Rotation.z);
            gameObject.transform.localPosition = new Vector3(m_Position.x * -1, m_Position.y, m_Position.z);

        }

        else if (ct.name == "RightHand" && m_UseMirroring)
        {
            m_Trigger = ct;
            m_IsMounted = true;
            gameObject.transform.localEulerAngles = m_Rotation;
            gameObject.transform.localPosition = new Vector3(m_Position.x, m_Position.y, m_Position.z);
        }

        else if (ct.name == "Mouth")
        {
            m_Trigger = ct;
            m_IsMounted = true;
            gameObject.transform.localEulerAngles = new Vector3(mouthRotation.x, mouthRotation.y, mouthRotation.z);
            gameObject.transform.localPosition = new Vector3(mouthPosition.x, mouthPosition.y, mouthPosition.z);

        }

        else
        {
            // Either hand also lands here when m_UseMirroring is off, and then gets the unflipped
            // pose.
            m_Trigger = ct;
            m_IsMounted = true;
            gameObject.transform.localEulerAngles = m_Rotation;
            gameObject.transform.localPosition = new Vector3(m_Position.x, m_Position.y, m_Position.z);
        }

        EnableColliders(false);
    }

}

/*
 * A cup that, on its first press while still in the dispenser, asks the Waterpurifrier on its
 * grandparent for a replacement cup. That same first press resets its liquid and front images to
 * their starting positions. Every press moves it under the camera's floor objects. When mounted on
 * a hand trigger, it applies the stored rotation and position, mirrored for "LeftHand" when
 * m_UseMirroring is set. It also sets the sign of both images' local z so their layering suits
 * that side. All of this relies on the local positions captured in Start.
 */
using UnityEngine;

public class WaterCup : ArmsUpMount {
    Waterpurifrier waterpurifrier;
    public Transform liquidTrs;
    public Transform frontImgTrs;
    public Vector3 liquidTrsInitPos;
    public Vector3 frontImgTrsInitPos;
    /// <summary>
    /// True until the first press, so only the first pickup emits a replacement cup.
    /// </summary>
    public bool isAtWallNapkain = true;
    protected override void Start()
    {
        base.Start();
        // Captured once; later resets and the mirrored z values are all derived from these.
        liquidTrsInitPos = liquidTrs.transform.localPosition;
        frontImgTrsInitPos = frontImgTrs.transform.localPosition;
    }
    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);
        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Tap);

        if (isAtWallNapkain)
        {
            // The grandparent must hold a Waterpurifrier.
            waterpurifrier = gameObject.transform.parent.parent.GetComponent<Waterpurifrier>();
            waterpurifrier.EmitCup();
            isAtWallNapkain = false;
            liquidTrs.localPosition = liquidTrsInitPos;
            frontImgTrs.localPosition = frontImgTrsInitPos;
        }

        transform.SetParent(JungangJojulja._Instance.m_Camera.m_FloorObjects.transform);
    }

    public override void ApplyMountVisual(JuingongTrigger ct)
    {
        // Left hand with mirroring: the cup turns 180° in y, its x is negated, and both images
        // take the negated starting z. For example, a starting z of 0.01 becomes -0.01.
        if (ct.name == "LeftHand" && m_UseMirroring)
        {
            m_Trigger = ct;
            m_IsMounted = true;

            // 반댓방향 Z값을 줄때 적용.
            transform.localEulerAngles = new Vector3(m_Rotation.x, m_Rotation.y + 180, m_Rotation.z);
            transform.localPosition = new Vector3(m_Position.x * -1, m_Position.y, m_Position.z);
            liquidTrs.localPosition = new Vector3(liquidTrs.localPosition.x, liquidTrs.localPosition.y, -liquidTrsInitPos.z);
            frontImgTrs.localPosition = new Vector3(frontImgTrs.localPosition.x, frontImgTrs.localPosition.y, -frontImgTrsInitPos.z);
        }
        else if(ct.name == "RightHand" && m_UseMirroring)
        {
            m_Trigger = ct;
            m_IsMounted = true;

            transform.localEulerAngles = m_Rotation;
            transform.localPosition = new Vector3(m_Position.x, m_Position.y, m_Position.z);
            liquidTrs.localPosition = new Vector3(liquidTrs.localPosition.x, liquidTrs.localPosition.y, liquidTrsInitPos.z);
            frontImgTrs.localPosition = new Vector3(frontImgTrs.localPosition.x, frontImgTrs.localPosition.y, frontImgTrsInitPos.z);
        }
        else
        {
            m_Trigger = ct;
            m_IsMounted = true;

            transform.localEulerAngles = m_Rotation;
            transform.localPosition = new Vector3(m_Position.x, m_Position.y, m_Position.z);
            liquidTrs.localPosition = new Vector3(liquidTrs.localPosition.x, liquidTrs.localPosition.y, -liquidTrsInitPos.z);
            frontImgTrs.localPosition = new Vector3(frontImgTrs.localPosition.x, frontImgTrs.localPosition.y, -frontImgTrsInitPos.z);
        }

        // Colliders are switched off while the cup is mounted.
        EnableColliders(false);
    }

}

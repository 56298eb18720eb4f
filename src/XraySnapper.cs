/*
 * Snap target that switches the x-ray on when an object is placed in it and off when the object is
 * removed. SnapDelegate records the snap and calls MoveToHolder, and this class's override of
 * MoveToHolder starts xrayOn with the held object's isChild flag.
 */
using UnityEngine;

public class XraySnapper : AnimationSnapper
{
    public XrayControlPlan Xcon;
    protected override void MoveToHolder(GameObject g, Vector3 offset = new Vector3(), bool withSound = true)
    {
        base.MoveToHolder(g, offset, withSound);

        // Reads Juingong without a null check, so the snapped object is expected to carry one.
        Xcon.xrayOn(g.GetComponent<Juingong>().isChild); 

    }

    protected override void RemoveSnapDelegate(Snapper go)
    {
        base.RemoveSnapDelegate(go);
        Xcon.xrayOff();
    }

    protected override void SnapDelegate(Snapper go, bool withsound = true)
    {
        // Turns off gravity and ordering so the held object stays where the holder puts it.
        go.GetComponent<JungryuckMulchae>().EnableGravity(false);
        go.EnableOrder(false);
        m_HoldingObject = true;

        // Stays zero, so the holder offset is just the object's offset plus this snapper's.
        Vector3 scale = Vector3.zero;


        MoveToHolder(go.gameObject, go.m_Offset + m_MyOffset + scale, withsound);
        m_SnapObject = go;
        // The back-reference and curSnapperHolder link the object to this holder.
        m_SnapObject.m_Parent = this;
        if (go.GetComponent<Juingong>() != null)
            go.GetComponent<Juingong>().curSnapperHolder = this;
    }
}

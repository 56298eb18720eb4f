/*
 * A draggable tool that adds sounds after the base handling: TouchMetal on press and
 * TouchUpWheelChair on release.
 */
using UnityEngine;

public class ToolBase : BwhalsungMulchae
{

    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);

        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.TouchMetal);
    }

    public override void ActionUp(Vector3 mousePosition)
    {
        base.ActionUp(mousePosition);

        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.TouchUpWheelChair);
    }
}

/*
 * Clicking it sets curColor on the DrawEasel found on its grandparent, which must exist.
 */
using UnityEngine;

public class EaselSelectColor : BaneungMulchae
{
    public Color curColor;

    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);
        gameObject.transform.parent.parent.GetComponent<DrawEasel>().curColor = curColor;
    }

}

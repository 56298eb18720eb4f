/*
 * Each press calls the toaster's DoCook when its isOn flag is false, and PullUp otherwise.
 */
using UnityEngine;

public class ToastLever : BaneungMulchae
{

    public Toaster toaster;
    
    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);

        if (!toaster.isOn)
            toaster.DoCook();

        else
            toaster.PullUp();
}
}

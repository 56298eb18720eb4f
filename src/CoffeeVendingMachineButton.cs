/*
 * Clicking it asks the CoffeeVendingMachine on its grandparent to dispense emitObj, so that
 * grandparent must carry one.
 */
using UnityEngine;

public class CoffeeVendingMachineButton : BaneungMulchae
{
    public GameObject emitObj;
    protected override void Start()
    {
        base.Start();
    }
    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);
        gameObject.transform.parent.parent.GetComponent<CoffeeVendingMachine>().EmitObject(emitObj);
    }
}

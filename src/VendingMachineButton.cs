/*
 * A button press asks the VendingMachine on this button's grandparent to dispense emitObj,
 * blinking lightObj, and plays a beep.
 */
using UnityEngine;

public class VendingMachineButton : BaneungMulchae {
    public GameObject emitObj;
    public GameObject lightObj;

    protected override void Start()
    {
        base.Start();
    }

    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionUp(mousePosition);
        // Requires the grandparent to carry a VendingMachine; the beep plays right away while the
        // dispensing sequence runs over time.
        gameObject.transform.parent.parent.GetComponent<VendingMachine>().EmitObject(emitObj, lightObj);
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.AtmBeep);
	}
}

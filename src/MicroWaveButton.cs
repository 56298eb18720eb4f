/*
 * Pressing the button forwards to MicroWave.DoMicrowave, which ignores it while the door is open
 * or a cycle is running.
 */
using UnityEngine;

public class MicroWaveButton : BaneungMulchae 
{
	public MicroWave microwave;
	public Transform btnImg;
	public override void ActionDown (Vector3 mousePosition)
	{
		base.ActionDown (mousePosition);
		microwave.DoMicrowave();
	}
}

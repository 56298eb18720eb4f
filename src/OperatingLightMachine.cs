/*
 * Each press plays the configured clip on anim and the chosen push sound, after the base handling.
 */
using UnityEngine;

public class OperatingLightMachine : BaneungMulchae {

	public Animation anim;
	public string animString;
	public SoriJongryu pushSound;

	public override void ActionDown (Vector3 mousePosition)
	{
		base.ActionDown (mousePosition);
		anim.Play (animString);
		JungangJojulja._Instance.m_Sounds.PlayOneShot(pushSound);
	}
}

/*
 * Plays SkateBoardOff on press and SkateBoardOn on release, on top of the base BwhalsungMulchae
 * handling.
 */
using UnityEngine;

public class RollerBoard : BwhalsungMulchae
{
	public override void ActionDown(Vector3 mousePosition)
	{
		base.ActionDown(mousePosition);
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.SkateBoardOff);
	}

	public override void ActionUp(Vector3 mousePosition)
	{
		base.ActionUp(mousePosition);
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.SkateBoardOn);
	}
}

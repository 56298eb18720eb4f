/*
 * Dragged item that, when released near a RingerPack, plays a sound, recolours that pack to
 * tgColor and destroys itself. Released anywhere else, it stays.
 */
using System;
using UnityEngine;

public class RingerPackMount : ArmsUpMount
{
	public Color tgColor;

	private RingerPack curRingerPack;

	public override void ActionStay(Vector3 mousePosition)
	{
		base.ActionStay(mousePosition);
		// Overlap of radius 1. The last pack hit is remembered, until a frame away from any pack.
		RaycastHit2D[] hits = Physics2D.CircleCastAll(base.transform.position, 1f, Vector2.zero, 20f);
		// The pack is reset before each scan, so only a pack near the latest drag position can be
		// chosen.
		this.curRingerPack = null;
		for (int i = 0; i < hits.Length; i++)
		{
			if (hits[i].collider.transform.GetComponent<RingerPack>() != null)
			{
				this.curRingerPack = hits[i].collider.transform.GetComponent<RingerPack>();
			}
		}
	}

	public override void ActionUp(Vector3 mousePosition)
	{
		base.ActionUp(mousePosition);
		if (this.curRingerPack != null)
		{
			JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.RingerPack);
			this.curRingerPack.ChangeColor(this.tgColor);
			// Destroying the item means each one recolours a single pack.
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}

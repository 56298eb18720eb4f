using System;
using UnityEngine;

/// <summary>
/// A dragged drip line that attaches to a RingerPack it is released near.
/// </summary>
public class RingerLineMount : ArmsUpMount
{
	private RingerPack curRingerPack;

	public override void ActionStay(Vector3 mousePosition)
	{
		base.ActionStay(mousePosition);
		// With zero direction this behaves as an overlap test of radius 1. If several packs are
		// hit, the last one found wins; with none, no pack is kept.
		RaycastHit2D[] hits = Physics2D.CircleCastAll(base.transform.position, 1f, Vector2.zero, 20f);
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
		// curRingerPack is the pack near the line on the last drag frame.
		if (this.curRingerPack != null)
		{
			JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.RingerPacKLine);
			this.curRingerPack.ringerLine.gameObject.SetActive(true);
			this.curRingerPack.ringerLineB.gameObject.SetActive(false);
			// The dragged line is consumed, since a visible line on the pack takes its place.
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}

/*
 * A tool that leaves jam sprites. A press has about a one-in-four chance of dropping a random jam
 * sprite onto a ground object on layer 22. While held, it puts one jam sprite on each bare Toast
 * found on the "tool" layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Jam : ArmsUpMount
{
	public override void ActionDown(Vector3 mousePosition)
	{
		base.ActionDown(mousePosition);
		// The float Range includes its ends, so values up to 0.25 pass, about a quarter of
		// presses.
		if (global::UnityEngine.Random.Range(0f, 1f) > 0.25f)
		{
			return;
		}
		if (this.GetGroundObject() != null)
		{
			GameObject groundObject = this.GetGroundObject();
			if (groundObject.layer == 22)
			{
				GameObject jamBlob = UnityEngine.Object.Instantiate<GameObject>(this.toastJam);
				jamBlob.transform.position = base.transform.position + new Vector3(0f, -0.2f, 0f);
				jamBlob.transform.localScale = Vector3.one * 0.74f;
				// Passing true keeps the world position and scale already set while parenting to
				// the ground.
				jamBlob.transform.SetParent(groundObject.transform, true);
				jamBlob.GetComponent<SpriteRenderer>().sprite = this.spriteLst[global::UnityEngine.Random.Range(0, this.spriteLst.Count)];
			}
		}
	}

	public override void ActionStay(Vector3 mousePosition)
	{
		base.ActionStay(mousePosition);
		Vector2 direction = Vector3.back;
		int layerMask = 1 << LayerMask.NameToLayer("tool");
		foreach (RaycastHit2D hit in Physics2D.RaycastAll(base.transform.position, direction, 5f, layerMask))
		{
			// The new blob becomes a child, so childCount rises and each toast gets jam only once.
			if (hit.collider.GetComponent<Toast>() != null && hit.collider.transform.childCount == 0)
			{
				JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, hit.collider.transform.position + new Vector3(0f, 0f, -0.2f), 2f);
				GameObject jamBlob = UnityEngine.Object.Instantiate<GameObject>(this.toastJam);
				jamBlob.transform.parent = hit.collider.transform;
				jamBlob.transform.localPosition = Vector3.zero + new Vector3(0f, 0f, -0.1f);
				jamBlob.transform.localScale = Vector3.one * 0.74f;
				jamBlob.GetComponent<SpriteRenderer>().sprite = this.toastJamSprite;
			}
		}
	}

	public Sprite toastJamSprite;

	public List<Sprite> spriteLst;

	public GameObject toastJam;
}

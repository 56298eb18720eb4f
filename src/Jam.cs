using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A jam jar that leaves jam on toast it is pressed over or dragged across.
/// </summary>
public class Jam : ArmsUpMount
{
	public Jam()
	{
	}

	public override void ActionDown(Vector3 mousePosition)
	{
		base.ActionDown(mousePosition);
		// Only about one press in four drops a jam blob.
		if (global::UnityEngine.Random.Range(0f, 1f) > 0.25f)
		{
			return;
		}
		if (this.GetGroundObject() != null)
		{
			GameObject groundObject = this.GetGroundObject();
			// Layer 22 is the ground layer that gets a jam blob; the blob is parented to that
			// object so it moves with it.
			if (groundObject.layer == 22)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.toastJam);
				gameObject.transform.position = base.transform.position + new Vector3(0f, -0.2f, 0f);
				gameObject.transform.localScale = Vector3.one * 0.74f;
				gameObject.transform.SetParent(groundObject.transform, true);
				gameObject.GetComponent<SpriteRenderer>().sprite = this.spriteLst[global::UnityEngine.Random.Range(0, this.spriteLst.Count)];
			}
		}
	}

	public override void ActionStay(Vector3 mousePosition)
	{
		base.ActionStay(mousePosition);
		Vector2 direction = Vector3.back;
		int layerMask = 1 << LayerMask.NameToLayer("tool");
		foreach (RaycastHit2D raycastHit2D in Physics2D.RaycastAll(base.transform.position, direction, 5f, layerMask))
		{
			// A toast with no children has no jam yet, so each slice gets jam only once, on the
			// first frame the jar passes over it.
			if (raycastHit2D.collider.GetComponent<Toast>() != null && raycastHit2D.collider.transform.childCount == 0)
			{
				JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, raycastHit2D.collider.transform.position + new Vector3(0f, 0f, -0.2f), 2f);
				GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.toastJam);
				gameObject.transform.parent = raycastHit2D.collider.transform;
				gameObject.transform.localPosition = Vector3.zero + new Vector3(0f, 0f, -0.1f);
				gameObject.transform.localScale = Vector3.one * 0.74f;
				gameObject.GetComponent<SpriteRenderer>().sprite = this.toastJamSprite;
			}
		}
	}

	public Sprite toastJamSprite;

	public List<Sprite> spriteLst;

	public GameObject toastJam;
}

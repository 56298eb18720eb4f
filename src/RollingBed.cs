/*
 * Bed that can be dragged into an ambulance. During a drag it looks each frame for a collider
 * named "EmbulanceArea" within radius 1 and turns gravity off while over one. Releasing there
 * parents it to ambulanceHolder at a fixed scale. Pressing it while it is inside moves it back to
 * the floor objects with gravity and sliding on. It also shrinks the collider of a character
 * snapped onto it and restores it when the character leaves.
 */
using UnityEngine;

public class RollingBed : BwhalsungMulchae
{
	private bool isPossible;

	public Transform ambulanceHolder;

	public Transform characterHolder;

	public bool isInCharacter;

	public Juingong currentJuingong;

	private Vector2 originOffset;

	private Vector2 originSize;

	/// <summary>
	/// Local scale inside the ambulance holder; outside, the bed goes back to Vector3.one.
	/// </summary>
	private float initScale = 0.795f;

	public override void ActionUp(Vector3 mousePosition)
	{
		base.ActionUp(mousePosition);
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.TouchUpWheelChair);
		if (this.isPossible)
		{
			this.PutInAmbulance();
		}
	}

	public override void ActionDown(Vector3 mousePosition)
	{
		base.ActionDown(mousePosition);
		this.characterHolder.transform.localPosition = new Vector3(this.characterHolder.transform.localPosition.x, this.characterHolder.transform.localPosition.y, 0.4f);
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.TouchMetal);
		// Only a bed currently in the ambulance is taken out; otherwise its parent is left alone.
		if (base.transform.parent == this.ambulanceHolder)
		{
			base.transform.parent = JungangJojulja._Instance.m_Camera.m_FloorObjects.transform;
			base.transform.localScale = Vector3.one;
			this.IsCanSlide = true;
			this.m_UseGravity = true;
		}
	}

	public override void ActionStay(Vector3 mousePosition)
	{
		base.ActionStay(mousePosition);
		this.isPossible = false;
		this.m_UseGravity = true;
		// A zero direction and distance make this an overlap test. isPossible ends true if any hit
		// has exactly that name.
		RaycastHit2D[] hits = Physics2D.CircleCastAll(base.transform.position, 1f, Vector2.zero, 0f);
		for (int i = 0; i < hits.Length; i++)
		{
			if (hits[i].collider.transform.name == "EmbulanceArea")
			{
				this.isPossible = true;
				this.m_UseGravity = false;
			}
		}
	}

	private void PutInAmbulance()
	{
		// Zeroing drag velocity and turning sliding off keeps the bed at the holder's origin.
		this.DragVel = 0f;
		this.isPossible = false;
		this.IsCanSlide = false;
		base.transform.parent = this.ambulanceHolder;
		base.transform.localScale = new Vector3(this.initScale, this.initScale, this.initScale);
		base.transform.localPosition = Vector3.zero;
	}

	protected override void Update()
	{
		base.Update();
	}

	public void OffCharacter(Juingong juingong)
	{
		this.currentJuingong = juingong;
		this.characterHolder.transform.localPosition = new Vector3(this.characterHolder.transform.localPosition.x, this.characterHolder.transform.localPosition.y, 0.4f);
		// RollingBedSnapper calls this only while currentJuingong is null, so the saved offset and
		// size are the character's own before shrinking to 0.07 by 0.02.
		this.originOffset = this.currentJuingong.GetComponent<BoxCollider2D>().offset;
		this.originSize = this.currentJuingong.GetComponent<BoxCollider2D>().size;
		this.currentJuingong.GetComponent<BoxCollider2D>().size = new Vector2(0.07f, 0.02f);
		this.currentJuingong.GetComponent<BoxCollider2D>().offset = new Vector2(0f, 0.01f);
	}

	public void OnCharacter()
	{
		// After the first restore currentJuingong is null, so further calls change nothing.
		if (this.currentJuingong != null)
		{
			this.currentJuingong.GetComponent<BoxCollider2D>().size = this.originSize;
			this.currentJuingong.GetComponent<BoxCollider2D>().offset = this.originOffset;
			this.currentJuingong = null;
		}
	}
}

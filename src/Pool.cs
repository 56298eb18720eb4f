/*
 * A pool that plays both ball animations and a shake sound when tapped. It does the same when a
 * pressed Juingong or ArmsUpMount dragged into its trigger is released there.
 */
using UnityEngine;

public class Pool : BaneungMulchae
{
	public Animation animA;

	public Animation animB;

	public Transform holderPos;

	public override void ActionDown(Vector3 mousePosition)
	{
		base.ActionDown(mousePosition);
		this.DoAnimA();
	}

	public void DoAnimA()
	{
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.BallShake);
		this.animA.Play("BallA_anim");
		this.animB.Play("BallB_anim");
	}

	protected void OnTriggerEnter2D(Collider2D c)
	{
		// Only colliders with ArmsUpMount or Juingong pass. They must also be held (m_Pressed), so
		// objects that fall or slide in untouched are ignored.
		if (c.GetComponent<ArmsUpMount>() == null && c.GetComponent<Juingong>() == null)
		{
			return;
		}
		EdongMulchae movable = c.GetComponent<EdongMulchae>();
		if (movable == null || !movable.m_Pressed)
		{
			return;
		}
		this.AddSnappEvent(movable);
	}

	protected virtual void OnTriggerExit2D(Collider2D c)
	{
		if (c.GetComponent<ArmsUpMount>() == null && c.GetComponent<Juingong>() == null)
		{
			return;
		}
		EdongMulchae movable = c.GetComponent<EdongMulchae>();
		if (movable == null || !movable.m_Pressed)
		{
			return;
		}
		this.RemoveSnapDelegate(movable);
	}

	protected virtual void AddSnappEvent(EdongMulchae go)
	{
		// The callback is keyed by the dragged object's gameObject, which is the key
		// RemoveSnapDelegate uses to remove it.
		go.AddEvent(ActionType.Up, go.gameObject, delegate
		{
			this.DoAnimA();
		}, 1f);
	}

	protected virtual void RemoveSnapDelegate(EdongMulchae go)
	{
		// Leaving the trigger while still held drops the callback, so a release outside the pool
		// plays nothing.
		go.RemoveEvent(ActionType.Up, go.gameObject);
		go.RemoveEvent(ActionType.Down, go.gameObject);
	}
}

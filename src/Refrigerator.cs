/*
 * Toggles a fridge between open and closed on each press. It swaps the OnTrs and OffTrs visuals
 * and reshapes the BoxCollider2D to the stored open or closed offset and size. It shows every
 * transform in gravityList while open and hides them while closed. When interactWithSceneButton is
 * set, the first button of the current level's SceneData is hidden while open and shown again on
 * close.
 */
using System.Collections.Generic;
using UnityEngine;

public class Refrigerator : BaneungMulchae
{
	public Transform OnTrs;

	public Transform OffTrs;

	/// <summary>
	/// Starts false, so the first press opens the fridge.
	/// </summary>
	private bool isOpen;

	public Vector2 closedOffset;

	public Vector2 closedScale;

	public Vector2 openedOffset;

	public Vector2 openedScale;

	public bool interactWithSceneButton;

	public List<Transform> gravityList;

	public override void ActionDown(Vector3 mousePosition)
	{
		base.ActionDown(mousePosition);
		if (this.isOpen)
		{
			JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.FridgeClose);
			this.OnTrs.gameObject.SetActive(false);
			this.OffTrs.gameObject.SetActive(true);
			this.isOpen = false;
			// The touch area switches to the closed shape, with both values taken from the
			// inspector.
			base.GetComponent<BoxCollider2D>().offset = this.closedOffset;
			base.GetComponent<BoxCollider2D>().size = this.closedScale;
			if (this.interactWithSceneButton)
			{
				// buttonLst must have at least one entry, or index 0 throws.
				JungangJojulja._Instance.sceneJojulja.GetCurLevelTransform().GetComponent<SceneData>().buttonLst[0].gameObject.SetActive(true);
			}
			// An empty list leaves nothing to toggle.
			if (this.gravityList.Count > 0)
			{
				for (int i = 0; i < this.gravityList.Count; i++)
				{
					this.gravityList[i].gameObject.SetActive(false);
				}
			}
		}
		else
		{
			JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.FridgeOpen);
			this.OnTrs.gameObject.SetActive(true);
			this.OffTrs.gameObject.SetActive(false);
			this.isOpen = true;
			// The touch area switches to the open shape.
			base.GetComponent<BoxCollider2D>().offset = this.openedOffset;
			base.GetComponent<BoxCollider2D>().size = this.openedScale;
			if (this.interactWithSceneButton)
			{
				JungangJojulja._Instance.sceneJojulja.GetCurLevelTransform().GetComponent<SceneData>().buttonLst[0].gameObject.SetActive(false);
			}
			if (this.gravityList.Count > 0)
			{
				for (int j = 0; j < this.gravityList.Count; j++)
				{
					this.gravityList[j].gameObject.SetActive(true);
				}
			}
		}
	}
}

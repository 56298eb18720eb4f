/*
 * Food item taken from a stock on press. It uses one piece of the RestaurantFoodLimiter two
 * parents up and leaves a hidden, non-draggable clone of itself at the start position as the next
 * item. It then turns itself on with gravity inside the current level.
 */
using System;
using UnityEngine;

public class RestaurantFoodGenerator : BaneungMulchae
{
	/// <summary>
	/// Clones are moved to initPos right after Instantiate, so their own Start records the same
	/// position.
	/// </summary>
	private Vector3 initPos;

	public bool isIceCofffee;

	public bool isJuice;

	public bool useInstanceSprite;

	public Vector2 initColScale = new Vector2(1f, 1f);

	public void Start()
	{
		this.initPos = base.transform.localPosition;
	}

	public override void ActionDown(Vector3 mousePosition)
	{
		base.ActionDown(mousePosition);
		this.CreateInstance(mousePosition);
	}

	protected virtual void CreateInstance(Vector3 mousePosition)
	{
		// Once the stock is empty, presses do nothing and this item stays where it is.
		if (base.transform.parent.parent.GetComponent<RestaurantFoodLimiter>().IsAllUsed())
		{
			return;
		}
		// Restores the collider to initColScale ((1,1) by default) and shows the sprite, since
		// this object may be a hidden clone.
		base.GetComponent<BoxCollider2D>().size = this.initColScale;
		base.GetComponent<SpriteRenderer>().enabled = true;
		if (this.useInstanceSprite)
		{
			// With useInstanceSprite the item takes the sprite of the stock piece being hidden;
			// null is not possible here because IsAllUsed was checked.
			Sprite sprite = base.transform.parent.parent.GetComponent<RestaurantFoodLimiter>().UseReturnSprite();
			base.transform.GetComponent<SpriteRenderer>().sprite = sprite;
		}
		else
		{
			base.transform.parent.parent.GetComponent<RestaurantFoodLimiter>().Use();
		}
		// The clone is made before this object is reparented, gets gravity or is disabled, so it
		// keeps the stock parent and an enabled component.
		GameObject copy = UnityEngine.Object.Instantiate(base.gameObject, base.gameObject.transform.position, base.gameObject.transform.rotation);
		copy.name = base.gameObject.name;
		copy.transform.SetParent(base.gameObject.transform.parent);
		copy.transform.localScale = base.gameObject.transform.localScale;
		copy.transform.localPosition = this.initPos;
		copy.transform.GetComponent<SpriteRenderer>().enabled = false;
		copy.GetComponent<JungryuckMulchae>().m_IsDraggable = false;
		// Ice coffee shows its first two children and juice only the first, so these objects need
		// that many children with a SpriteRenderer.
		if (this.isIceCofffee)
		{
			base.GetComponent<SpriteRenderer>().enabled = true;
			base.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
			base.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = true;
		}
		if (this.isJuice)
		{
			base.GetComponent<SpriteRenderer>().enabled = true;
			base.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
		}
		base.GetComponent<JungryuckMulchae>().EnableGravity(true);
		// Reparenting takes the item out of the stock hierarchy into the current level before the
		// component is disabled.
		base.transform.parent = JungangJojulja._Instance.sceneJojulja.GetCurLevelTransform();
		base.enabled = false;
	}
}

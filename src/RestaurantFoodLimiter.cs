/*
 * Counts the pieces under the first child and hides them one by one from the last index down,
 * optionally returning the hidden piece's sprite. With three pieces, calls hide child 2, then 1,
 * then 0. After that IsAllUsed is true, Use does nothing and UseReturnSprite returns null.
 */
using UnityEngine;

public class RestaurantFoodLimiter : MonoBehaviour
{
	private int foodCount;

	private void Start()
	{
		// The count is taken once in Start, so pieces added later are not counted.
		this.foodCount = base.transform.GetChild(0).childCount;
	}

	public void Use()
	{
		if (this.foodCount == 0)
		{
			return;
		}
		base.transform.GetChild(0).GetChild(this.foodCount - 1).gameObject.SetActive(false);
		this.foodCount--;
	}

	public Sprite UseReturnSprite()
	{
		if (this.foodCount == 0)
		{
			return null;
		}
		Sprite sprite = base.transform.GetChild(0).GetChild(this.foodCount - 1).gameObject.GetComponent<SpriteRenderer>().sprite;
		base.transform.GetChild(0).GetChild(this.foodCount - 1).gameObject.SetActive(false);
		this.foodCount--;
		return sprite;
	}

	public bool IsAllUsed()
	{
		if (this.foodCount == 0)
		{
			return true;
		}
		return false;
	}
}

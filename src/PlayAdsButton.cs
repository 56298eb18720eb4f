/*
 * Registers itself in JungangJojulja's PlayAdsButtonList on Start and, when pressed, asks
 * UnityAdsController to show the rewarded ad for opening a character, passing itself along.
 */
using UnityEngine;

public class PlayAdsButton : BaneungMulchae
{
	public int cNum;

	public Juingong character;

	public void Start()
	{
		JungangJojulja._Instance.PlayAdsButtonList.Add(this);
	}

	public override void ActionDown(Vector3 mousePosition)
	{
		base.ActionDown(mousePosition);
		Singleton<UnityAdsController>.Instance.ShowRewardOpenCharacter(this);
	}
}

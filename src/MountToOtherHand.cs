/*
 * A mount variant with a hand-type setting; its SetParent override only defers to the base class.
 */
using UnityEngine;

public class MountToOtherHand : AnimatingMount 
{
	public enum HandType
	{
		Both, Left, Right
	}

	private JuingongTrigger m_OtherHand;
	public HandType m_HandType;
	
	public override void SetParent (Transform t)
	{
		base.SetParent (t);
	}
}

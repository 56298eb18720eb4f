/*
 * Pressing the candle activates its child named "fire"; the base press handling is not called.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Candle : BaneungMulchae
{
	public override void ActionDown (Vector3 mousePosition)
	{
		transform.Find("fire").gameObject.SetActive(true);
	}
}

/*
 * A MonoBehaviour with empty Start and Update, so adding it gives an object no behaviour.
 */
using UnityEngine;

public class RefrigeratorDoor : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}

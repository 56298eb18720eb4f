/*
 * Holds only the water flag that SincDaeBubble polls every frame.
 */
using UnityEngine;

public class SinkDae : MonoBehaviour 
{
	public bool isWaterOn = false;

}

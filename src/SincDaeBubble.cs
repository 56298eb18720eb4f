/*
 * Reads the sprite's alpha every frame, raises it by bubbleAddTime while the linked sink's water
 * is off, and lowers it while the water is on. The colour is always rewritten as white.
 */
using UnityEngine;

public class SincDaeBubble : MonoBehaviour
{
	public SinkDae sincdae;
	public float bubbleAddTime;
	SpriteRenderer renderer;

	float alphaVal = 1;
	// Use this for initialization
	void Start ()
	{
		renderer = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		alphaVal = renderer.color.a;
		if (!sincdae.isWaterOn)
		{
			if (alphaVal < 1)
			{
				alphaVal += bubbleAddTime;
			}
		}
		else
		{
			if (alphaVal > 0)
			{
				alphaVal -= bubbleAddTime;
			}
		}
		
		renderer.color = new Vector4(1, 1, 1, alphaVal);
	}
}

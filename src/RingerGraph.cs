/*
 * Animated line graph. Start spawns pointNum copies of linePoint spaced evenly to the right of
 * rootTrs. Update moves each point's y by Perlin noise so the line wavers. Pressing it plays a
 * sound.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RingerGraph : BaneungMulchae
{
	public GameObject linePoint;

	public float lineLen;

	public int pointNum;

	public Transform rootTrs;

	private List<Transform> pointLst;

	private float tempTime;

	public void Start()
	{
		this.pointLst = new List<Transform>();
		for (int i = 0; i < this.pointNum; i++)
		{
			// The step is lineLen / pointNum, so the last point stops one step short: lineLen 4
			// with pointNum 8 gives x offsets 0, 0.5 … 3.5.
			Vector3 position = this.rootTrs.position + new Vector3(this.lineLen / this.pointNum * i, 0f, 0f);
			GameObject point = UnityEngine.Object.Instantiate(this.linePoint, position, Quaternion.identity);
			point.transform.SetParent(this.rootTrs);
			this.pointLst.Add(point.transform);
		}
	}

	public void Update()
	{
		// Only tempTime grows, so points keep their x and z and change only in y.
		this.tempTime += Time.deltaTime * 6f;
		for (int i = 0; i < this.pointNum; i++)
		{
			// The sample moves 6 × 0.3 = 1.8 per second and neighbours differ by 0.09, so adjacent
			// points move alike. The noise is roughly 0..1, giving heights about 0 to 0.5 above
			// rootTrs.
			this.pointLst[i].position = new Vector3(this.pointLst[i].position.x, Mathf.PerlinNoise(0f, (i * 0.3f + this.tempTime) * 0.3f) * 0.5f + this.rootTrs.position.y, this.pointLst[i].position.z);
		}
	}

	public override void ActionDown(Vector3 mousePosition)
	{
		base.ActionDown(mousePosition);
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Beef);
	}
}

/*
 * Makes a dragged object keep gliding sideways after release when IsCanSlide is set. While the
 * object is held, ActionStay stores mouse X movement in a four-sample rolling window and sets
 * DragVel to the clamped average of that window. ActionUp pads the window with zeros before it
 * averages, so a short flick gives a weaker glide. Update then moves the object on each frame
 * while m_IsDraggable is false, dividing DragVel by 1.05 each time until its size drops to 0.01.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class BwhalsungMulchae : JungryuckMulchae {
	public float DragVel = 0;
	public bool IsCanSlide = false;

	protected override void Start() {
		base.Start();
	}

	protected virtual void Update () {
		if(Mathf.Abs(DragVel) > 0.01f && !m_IsDraggable) {
			DragVel /= 1.05f;
			float sign = DragVel <= 0 ? -1 : 1;
			// The target sits 4 units away in the direction of DragVel, and sign times DragVel is
			// always positive, so the step is 10·|DragVel| units per second; for example, DragVel
			// -0.5 moves the object left at 5 units/s.
			transform.position = Vector3.MoveTowards(transform.position, transform.position + new Vector3(sign * 4f, 0, 0), sign * 10 * Time.deltaTime * DragVel);
			OrderObject(ZLayer.Idle);
		} else if(Mathf.Abs(DragVel) > 0.01f) {
			return;
		}
	}

	public List<float> m_DragPowerList = new List<float>(4);

	public override void ActionDown (Vector3 mousePosition)
	{
		base.ActionDown (mousePosition);
		m_DragPowerList.Clear();
		DragVel = 0;
	}
	
	public override void ActionStay (Vector3 mousePosition)
	{
		base.ActionStay (mousePosition);
		if(IsCanSlide) {

			AddDragPower(Input.GetAxis("Mouse X"));
			DragVel = GetAverageDragPower();
			DragVel = Mathf.Clamp(DragVel, -1f, 1f); 
		}
	}
	
	public override void ActionUp (Vector3 mousePosition)
	{
		base.ActionUp (mousePosition);
		while(m_DragPowerList.Count < 4) m_DragPowerList.Add(0);
		DragVel = GetAverageDragPower();
		DragVel = Mathf.Clamp(DragVel, -1f, 1f); 
	}
	  
	public override void ApplyGravity(bool withsound = true) {
		JungangJojulja._Instance.m_Gravity.HitGround(this);
		JungangJojulja._Instance.m_Gravity.ApplyGravity(this, withsound);
	}

	/// <summary>
	/// When the window is full, each value shifts down one slot and the new value goes into slot 3,
	/// so only the latest four samples are kept.
	/// </summary>
	void AddDragPower(float value) {
		if(m_DragPowerList.Count >= 4) {
			for(int i = 0; i < m_DragPowerList.Count - 1; i++) {
				m_DragPowerList[i] = m_DragPowerList[i+1];
			}
			m_DragPowerList[3] = value;
		} else {
			m_DragPowerList.Add(value);
		}
	}

	float GetAverageDragPower() {
		float sum = 0;
		for(int i = 0; i < m_DragPowerList.Count; i++) {
			sum += m_DragPowerList[i];
		}
		return sum / m_DragPowerList.Count;
	}

}

/*
 * Moves a particle system's emission rate toward 2 while hot and toward 0 once cooled.
 * SetInitStart restarts heating from 0, and SetCooling jumps to 2 and lets it decay. Start scales
 * the effect by a PantryFood parent's particleSize.
 */
using UnityEngine;

public class ParticleCook : MonoBehaviour {

	public ParticleSystem ptc;
	ParticleSystem.EmissionModule ptcEm;
	public float tempPtcEmisstionRate = 0.0f;
	public bool isTempHigh = true;

	public void Start()
	{
		ptcEm = ptc.emission;
		if(transform.parent.GetComponent<PantryFood>() != null)
		{
			transform.localScale = Vector3.one * transform.parent.GetComponent<PantryFood>().particleSize;
		}
	}

	public void SetInitStart()
	{
		isTempHigh = true;
		tempPtcEmisstionRate = 0.0f;
	}

	public void SetCooling()
	{
		isTempHigh = false;
		tempPtcEmisstionRate = 2.0f;
	}

	/// <summary>
	/// The step is per frame, so a full ramp takes about 67 frames, and the last step can pass the
	/// bound slightly (1.98 + 0.03 = 2.01).
	/// </summary>
	void Update()
	{
		if(isTempHigh)
		{
			if(tempPtcEmisstionRate < 2.0f)
			{
				tempPtcEmisstionRate += 0.03f;
			}
		}
		else
		{
			if(tempPtcEmisstionRate > 0.0f)
			{
				tempPtcEmisstionRate -= 0.03f;
			}
		}
		ptcEm.rate = tempPtcEmisstionRate;
	}

	public void DeleteObject()
	{
	}
}

using UnityEngine;
using System.Collections;

public class MicroWave : MonoBehaviour 
{
	public Transform lightImg;

	public bool isOn;
	public MicrowaveDoor microWaveDoor;
	public MicroWaveButton microButton;
	public Transform holder;

	/// <summary>
	/// Cooking starts only while the door is closed, and not again during the 2 second cycle.
	/// </summary>
	public void DoMicrowave()
	{
		if(!microWaveDoor.isOpen && !isOn)
		StartCoroutine(DoMicrowaveCo());
	}

	/// <summary>
	/// Only PantryFood children of the holder are affected. Food that already has its steam (a
	/// ParticleCook child) gets SetCooling, and the rest get a new smoke particle.
	/// </summary>
	public void DoCook()
	{
		if(holder.transform.childCount != 0)
		{
			for (int i = 0 ; i<holder.childCount; i++)
			{
				if(holder.GetChild(i).transform.GetComponent<PantryFood>() != null)
				{
					if(holder.transform.GetChild(i).GetComponentInChildren<ParticleCook>() == null )
					{
						JungangJojulja._Instance.m_Particles.CreateLocalParticle(ParticleJongryu.CookSmoke,holder.transform.GetChild(i), false);
					}else{
						holder.transform.GetChild(i).GetComponentInChildren<ParticleCook>().SetCooling();
					}
				}
			}
		}
	}





	/// <summary>
	/// The order matters here: the food is cooked before the door opens at the end of the cycle.
	/// </summary>
	IEnumerator DoMicrowaveCo()
	{
		microButton.btnImg.gameObject.SetActive(true);
		lightImg.gameObject.SetActive(true);
		isOn = true;
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.MicrowaveIng);
		yield return new WaitForSeconds(2);
		lightImg.gameObject.SetActive(false);
		isOn = false;
		microButton.btnImg.gameObject.SetActive(false);
		DoCook();
		microWaveDoor.DoOpen();
		yield return null;
	}
}

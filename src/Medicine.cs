/*
 * Holds two timed effects for a mountable medicine item, each started by a public Do method that
 * runs a coroutine. The box opening shows two frames 0.6 seconds apart, each with a particle and a
 * sound. The bottle effect plays its particle system for one second.
 */
using UnityEngine;
using System.Collections;

public class Medicine : ArmsUpMount  {

	public MedicineType medicineType;
	public Sprite portionSprite;
	public int dieseaseNumber;
	public Sprite boxOpenA;
	public Sprite boxOpenB;
	public bool boxOpen;

	public Sprite bottleASprite;

	public ParticleSystem bottleParticle;
	
	

	public void DoOpenBoxTypeCo()
	{
		StartCoroutine (OpenBoxTypeCo ());
	}


	/// <summary>
	/// Jumps straight to the final open sprite with one particle. It plays no sound and leaves
	/// boxOpen unchanged.
	/// </summary>
	public void OpenBoxTypeDirectly()
	{
		JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, transform.position + new Vector3(0,0,-0.2f),2f);
		GetComponent<SpriteRenderer>().sprite = boxOpenB;
	}


	/// <summary>
	/// boxOpen turns true at the start, so it already reads true during the 0.6 second wait between
	/// frames.
	/// </summary>
	IEnumerator OpenBoxTypeCo()
	{
		boxOpen = true;
		JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, transform.position + new Vector3(0,0,-0.2f),2f);
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Bang);
		GetComponent<SpriteRenderer>().sprite = boxOpenA;
		yield return new WaitForSeconds(0.6f);
		JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, transform.position + new Vector3(0,0,-0.2f),2f);
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Bang);
		GetComponent<SpriteRenderer>().sprite = boxOpenB;
		yield return 0;
	}

	public void DoEmitParticle()
	{
		StartCoroutine (EmitParticle ());
	}


	/// <summary>
	/// Stops the particle after one second of play.
	/// </summary>
	IEnumerator EmitParticle()
	{
		bottleParticle.Play();
		yield return new WaitForSeconds(1f);
		bottleParticle.Stop();
		yield return 0;
	}
}

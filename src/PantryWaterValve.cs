/*
 * Each press plays the faucet sound and toggles the water. Turning it on sets the sink's
 * isWaterOn, starts both particle systems and loops m_MusicSound on this object's AudioSource;
 * turning it off undoes all three.
 */
using UnityEngine;

public class PantryWaterValve : BaneungMulchae {

	bool waterOn = false;
	public ParticleSystem ptcA;
	public ParticleSystem ptcB;
	public SinkDae Sincdae;

	private AudioSource m_Source;
	public AudioClip m_MusicSound;

	protected override void Start ()
	{
		base.Start ();
		m_Source = GetComponent<AudioSource>();
	}

	public override void ActionDown (Vector3 mousePosition)
	{
		JungangJojulja._Instance.m_Sounds.PlayOneShot (SoriJongryu.FaucetOpen);
		if(waterOn == false)
		{
			Sincdae.isWaterOn = true;
			waterOn = true;
			ptcA.Play();
			ptcB.Play();

			m_Source.clip = m_MusicSound;
			m_Source.loop = true;
			m_Source.Play();
		}
		else
		{
			Sincdae.isWaterOn = false;
			waterOn = false;
			ptcA.Stop();
			ptcB.Stop();
			m_Source.clip = null;
			m_Source.loop = false;
			m_Source.Stop();
		}
	}
}

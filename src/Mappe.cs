/*
 * Models a mop that gets wet when released over a bucket and pours liquid while held after that.
 * ActionStay checks every drag frame whether the head overlaps a Bucket. ActionUp either parks the
 * mop in that bucket through DoInBucket or uses up one of its wet releases. The next ActionDown
 * lifts it out of the bucket, marks it wet and starts the looping sound and the liquid particle.
 * The flags isInbucket and isLiquid and the count liquidNum carry the state from one press to the
 * next.
 */
using UnityEngine;

public class Mappe : ArmsUpMount
{
	public Transform headTrs;
	public Transform headDry;
	public Transform headliquid;

	bool isOverBucket;
	bool isInbucket;
	Transform curBucket;

	bool isLiquid;
	int liquidNum;

	public ParticleSystem liquidA;

	AudioSource m_Source;
	public AudioClip m_MusicSound;
	public void Start()
	{
		m_Source = GetComponent<AudioSource>();
	}
	public override void ActionStay (Vector3 mousePosition)
	{
		base.ActionStay (mousePosition);

		// Casts a radius-1 circle at the mop head. The first bucket among the hits sets the flag.
		RaycastHit2D[] hit = Physics2D.CircleCastAll(headTrs.position, 1, Vector2.zero, 20);
		for (int i=0 ; i<hit.Length ; i++)
		{
			if(hit[i].collider.transform.GetComponent<Bucket>() != null)
			{
				curBucket = hit[i].collider.transform;
				isOverBucket = true;
				break;
			}else{
				isOverBucket = false;
			}
		}
		// An empty hit array skips the loop, so the flag is cleared here. Without this it would
		// keep the value from the previous frame.
		if (hit.Length == 0) 
		{
			isOverBucket = false;
		}
	}

	public override void ActionUp (Vector3 mousePosition)
	{
		base.ActionUp (mousePosition);
		m_Source.clip = null;
		m_Source.loop = false;
		m_Source.Stop();

		// Releasing over a bucket takes precedence over using up the wet state.
		if(isOverBucket)
		{
			liquidA.Stop();
			DoInBucket(curBucket);
		}else if(isLiquid)
		{
			// While wet, each release away from a bucket raises liquidNum. Once it is already 3,
			// the mop turns dry and the count resets, so one dip gives four releases.
			if(liquidNum < 3 )
			{
				liquidNum++;
			}else{
				isLiquid = false;
				liquidNum = 0;
			}

			ChangeMappeHead(false);
			liquidA.Stop();
		}
	}

	public override void ActionDown (Vector3 mousePosition)
	{
		base.ActionDown (mousePosition);

		// Leaving the bucket hands the mop back to the floor objects with gravity on and marks it
		// wet, so the block below starts pouring in the same press.
		if(isInbucket)
		{
			m_UseGravity = true;
			transform.parent = JungangJojulja._Instance.m_Camera.m_FloorObjects.transform;
			isInbucket = false;
			isLiquid = true;
		}

		if(isLiquid)
		{
			m_Source.clip = m_MusicSound;
			m_Source.loop = true;
			m_Source.Play();
			liquidA.Play();
		}

		if(m_UseManualInitScale){
			transform.localScale = m_ManualInitScale;
		}
	}

	/// <summary>
	/// Parents the mop to the bucket at a fixed local offset and turns gravity off so it stays
	/// there. It also shows the wet head and spawns a splash offset by -4 on z from that head.
	/// </summary>
	public void DoInBucket(Transform bucket)
	{
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.WaterSplash);
		isInbucket = true;
		transform.parent = bucket;
		transform.localPosition = new Vector3 (0.321f,1.5f,-0.029f) ;
		m_UseGravity = false;
		ChangeMappeHead(true);
		JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.MappeSplashParticle, headliquid.transform.position + new Vector3(0,0,-4),4f);
	}


	/// <summary>
	/// Leaves exactly one of the two head objects active.
	/// </summary>
	public void ChangeMappeHead(bool isWet)
	{
		if(isWet)
		{
			headDry.gameObject.SetActive(false);
			headliquid.gameObject.SetActive(true);
		}else{
			headDry.gameObject.SetActive(true);
			headliquid.gameObject.SetActive(false);
		}

	}
}

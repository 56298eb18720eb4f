/*
 * A mixer machine that takes a color from DoMixing and pours it into JuiceCups while it is dragged
 * above them. DoMixing resets subtOffset to 0 and plays the mixing animation. Update then raises
 * the value each frame until about 0.7. Pouring lowers it again and sets isUsed, which stops that
 * rise until the next mix. Every frame the value and the color go into the liquid child's shader
 * properties.
 */
using UnityEngine;
using System.Collections;

public class MixerMachine : BaneungMulchae
{
	public Color curColor = Color.white;
	Transform liquid;
	public float subtOffset;
	float subtOffsetTarget;
	bool isStaying;
	bool isOnCup;
	/// <summary>
	/// Set by pouring and cleared by DoMixing; while it is true, Update stops raising subtOffset.
	/// </summary>
	bool isUsed;
	public override void ActionUp (Vector3 mousePosition)
	{
		// Clearing isOnCup on release lets Update turn off the flowing animation.
		isStaying = false;
		isOnCup = false;
		base.ActionUp (mousePosition);
	}
	public override void ActionStay (Vector3 mousePosition)
	{
		isStaying = true;
		base.ActionStay (mousePosition);

		Ray ray = new Ray(transform.position + new Vector3(0,0.1f,0), new Vector3(0,0,1));
		

		RaycastHit2D hit = Physics2D.GetRayIntersection(ray,1000);


		
		if(hit.collider != null && hit.collider.GetComponent<JuiceCup>() != null)
		{
			// isOnCup stays true across frames, so the pouring sound plays only on the first frame
			// over a cup.
			if(!isOnCup)
			{
				JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.WaterPouring);
			}

			isOnCup = true;
			hit.collider.GetComponent<JuiceCup>().FillUp();
			hit.collider.GetComponent<JuiceCup>().ChangeColor(curColor);
			isUsed = true;
			// Example: after a mix, Update lifts subtOffset from 0 to 0.7 in about 28 frames.
			// Pouring then takes about 140 frames at 0.005 each to bring it back to 0.
			if(subtOffset > 0) subtOffset -= .005f;
		}else{
			isOnCup = false;
		}
	}

	public virtual void Update()
	{
		if (!isOnCup && subtOffset < .7f && !isUsed) 
		{
			subtOffset += .025f;
		}



		GetComponent<Animator>().SetBool("flowing", isOnCup ? true : false);

		MaterialPropertyBlock props = new MaterialPropertyBlock();

		// Finds the child by name every frame, so a child named mixerMachineLiquid must exist.
		// Reading the block first keeps any other properties already set on it.
		transform.Find("mixerMachineLiquid").GetComponent<SpriteRenderer>().GetPropertyBlock(props);
		props.SetFloat("_worldY", transform.position.y -.3f + subtOffset);
		props.SetColor("_less",curColor);
		transform.Find("mixerMachineLiquid").GetComponent<SpriteRenderer>().SetPropertyBlock(props);

	}

	public void DoMixing(Color color)
	{
		subtOffset = 0;
		curColor = color;
		StartCoroutine(DoMixingCo());
	}
	IEnumerator DoMixingCo()
	{
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Mixing);
		isUsed = false;
		JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.MixingParticle, gameObject.transform.position + new Vector3(0,0,-5), 2.0f);
		GetComponent<Animator>().SetBool("mixing",true);
		yield return new WaitForSeconds(1F);
		GetComponent<Animator>().SetBool("mixing",false);
		yield return 0;
	}

}

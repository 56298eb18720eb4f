/*
 * A holder object with a fading wobble and a character slot. PushShaking and PushShakingDrop
 * restart the wobble at different strengths. Each frame, Update rotates shakingTrs about z by a
 * sine whose speed and amplitude fade toward zero. OffCharacter and OnCharacter swap a Juingong in
 * and out, toggling its BoxCollider2D and shifting characterHolder's local z.
 */
using UnityEngine;

public class Judy : BwhalsungMulchae
{
	protected override void Start()
	{
		base.Start();
		this.initZ = this.characterHolder.transform.localPosition.z;
	}

	public override void ActionUp(Vector3 mousePosition)
	{
		base.ActionUp(mousePosition);
		this.PushShakingDrop();
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Ruller);
	}

	public override void ActionDown(Vector3 mousePosition)
	{
		base.ActionDown(mousePosition);
		this.characterHolder.transform.localPosition = new Vector3(this.characterHolder.transform.localPosition.x, this.characterHolder.transform.localPosition.y, this.initZ);
		if (this.currentJuingong == null)
		{
			return;
		}
	}

	public void PushShakingDrop()
	{
		// Half the speed and amplitude of PushShaking; ActionUp uses this one.
		this.shakingSpeed = 2.25f;
		this.shakingScale = 7.5f;
		// Resetting the time makes the sine restart at 0 degrees, so the wobble begins from
		// upright.
		this.stackTime = 0f;
	}

	public void PushShaking()
	{
		this.shakingSpeed = 4.5f;
		this.shakingScale = 15f;
		this.stackTime = 0f;
	}

	public override void ActionStay(Vector3 mousePosition)
	{
		base.ActionStay(mousePosition);
	}

	protected void Update()
	{
		this.stackTime += Time.deltaTime;
		// Each frame keeps about 1 - 0.1*deltaTime of the value, so at 60 fps a 15-degree
		// amplitude is about 13.6 after one second.
		this.shakingSpeed = Mathf.Lerp(this.shakingSpeed, 0f, Time.deltaTime * 0.1f);
		this.shakingScale = Mathf.Lerp(this.shakingScale, 0f, Time.deltaTime * 0.1f);
		float angle = Mathf.Sin(this.stackTime * this.shakingSpeed) * this.shakingScale;
		this.shakingTrs.localRotation = Quaternion.Euler(new Vector3(0f, 0f, angle));
	}

	public void OffCharacter(Juingong juingong)
	{
		this.currentJuingong = juingong;
		this.currentJuingong.GetComponent<BoxCollider2D>().enabled = false;
		this.characterHolder.transform.localPosition = new Vector3(this.characterHolder.transform.localPosition.x, this.characterHolder.transform.localPosition.y, this.initZ);
	}

	public void OnCharacter()
	{
		// Requires an earlier OffCharacter, since currentJuingong must be set.
		this.currentJuingong.GetComponent<BoxCollider2D>().enabled = true;
		this.currentJuingong = null;
		// Stays 0.1 below initZ while empty; OffCharacter and ActionDown put it back at initZ.
		this.characterHolder.transform.localPosition = new Vector3(this.characterHolder.transform.localPosition.x, this.characterHolder.transform.localPosition.y, this.initZ - 0.1f);
	}

	private bool isPossible;

	public Transform characterHolder;

	private float initZ;

	public bool isInCharacter;

	private float increasingTime;

	private bool isUpFirst;

	private int DownCount;

	public Juingong currentJuingong;

	public Transform shakingTrs;

	public float shakingSpeed;

	public float shakingScale;

	private float stackTime;

	private float initScale = 0.795f;

	private float thresholdTime = 1f;
}

using UnityEngine;

/// <summary>
/// A character. Its GameObject also carries a Snapper, a BoxCollider2D and a BodyData; its hands,
/// feet, mouth and body are JuingongTriggers below it.
/// </summary>
public class Juingong : JungryuckMulchae {

	/// <summary>True while the character sits in the selection panel.</summary>
	public bool m_InGUI;
	/// <summary>A locked character won't eat until its ad unlocks it.</summary>
	public bool isLocked;
	public bool isChild;

	/// <summary>While set, the character turns toward TargetRotation; otherwise back upright.</summary>
	public bool isUsingLocalRotation;
	public Vector3 TargetRotation;
	public float m_RotationSpeed = 10f;

	public SnapperHolder curSnapperHolder;

	public JuingongTrigger m_BodyTrigger;
	public CharacterTriggerHand handTrigger;

	public CharacterFacialExpressions m_Face;
	public AudioSource m_Voice;
	/// <summary>Voice clip per ExpressionType; a missing entry says nothing.</summary>
	public AudioClip[] m_Voices;
	public Animator m_Animator;

	/// <summary>How long a momentary expression shows before the face goes back.</summary>
	public float m_MomentTime = 1f;

	/// <summary>The face the character keeps (momentary ones return to it).</summary>
	public ExpressionType curStateMotionTypes = ExpressionType.Neutral;
	Color m_StateColor = Color.white;
	float m_MomentLeft;

	protected override void Start()
	{
		base.Start();
		if(m_Voice == null)
			m_Voice = GetComponent<AudioSource>();
		if(m_Animator == null)
			m_Animator = GetComponent<Animator>();
	}

	void Update()
	{
		Quaternion target = isUsingLocalRotation ? Quaternion.Euler(TargetRotation) : Quaternion.identity;
		transform.localRotation = Quaternion.Lerp(transform.localRotation, target, Mathf.Clamp01(Time.deltaTime * m_RotationSpeed));

		if(m_MomentLeft > 0f)
		{
			m_MomentLeft -= Time.deltaTime;
			if(m_MomentLeft <= 0f)
				ShowFace(curStateMotionTypes, m_StateColor);
		}
	}

	public void PlayFacialExpressionFast(ExpressionType type)
	{
		PlayFacialExpressionFast(type, Color.white);
	}

	/// <summary>
	/// Switches the face at once and keeps it. Eating is a chew: the eat face shows for a moment in
	/// the food's colour, then the face is neutral again.
	/// </summary>
	public void PlayFacialExpressionFast(ExpressionType type, Color eatColour)
	{
		m_MomentLeft = 0f;
		ShowFace(type, type == ExpressionType.Eat ? eatColour : Color.white);
		PlayVoice(type);

		if(type == ExpressionType.Eat)
		{
			curStateMotionTypes = ExpressionType.Neutral;
			m_StateColor = Color.white;
			m_MomentLeft = m_MomentTime;
			return;
		}
		curStateMotionTypes = type;
		m_StateColor = Color.white;
	}

	/// <summary>
	/// Shows the expression for m_MomentTime, then the face it had before.
	/// </summary>
	public void PlayFacialMomentExpression(ExpressionType type)
	{
		ShowFace(type, Color.white);
		PlayVoice(type);
		m_MomentLeft = m_MomentTime;
	}

	public bool IsPlayingSound()
	{
		return m_Voice != null && m_Voice.isPlaying;
	}

	public void StopSound()
	{
		if(m_Voice != null)
			m_Voice.Stop();
	}

	public void SetAnimatorState(string name, bool value)
	{
		if(m_Animator != null)
			m_Animator.SetBool(name, value);
	}

	public void SetAnimationCurState(string name)
	{
		if(m_Animator != null)
			m_Animator.Play(name);
	}

	void ShowFace(ExpressionType type, Color tint)
	{
		if(m_Face == null)
			m_Face = GetComponent<CharacterFacialExpressions>();
		if(m_Face != null)
			m_Face.Show(type, tint);
	}

	void PlayVoice(ExpressionType type)
	{
		int i = (int)type;
		if(m_Voice == null || m_Voices == null || i >= m_Voices.Length || m_Voices[i] == null)
			return;
		m_Voice.clip = m_Voices[i];
		m_Voice.Play();
	}
}

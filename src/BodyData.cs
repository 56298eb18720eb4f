/*
 * Tracks one character's illness and bandages. Start picks local placements for four bandage kinds
 * based on charType, and Update can make the character fall ill at random. The public Do methods
 * apply or remove diseases and bandages, each with particle, expression and sound feedback. They
 * all share isPatient, curIncreasingTime and curDiseaseType: a disease sets isPatient, which stops
 * further rolls, and DoHealing or StartIncreasingTime clears it so rolling resumes once the timer
 * passes triggerTime again. Start must run before Update or any Do method, because it creates
 * curBandageList and fetches the Juingong component they use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BodyData : MonoBehaviour {

	/// <summary>
	/// Every bandage made by a Do method is added here; Start recreates the list, so anything
	/// assigned in the inspector is dropped.
	/// </summary>
	public List<Transform>		curBandageList;
	public float 				temperature;
	/// <summary>
	/// Seconds of counted time before random illness rolls begin; Random.Range with int arguments
	/// excludes its maximum, so this is 1 or 2.
	/// </summary>
	float triggerTime;
	/// <summary>
	/// Accumulates Time.deltaTime in Update; only StartIncreasingTime and DoHealing of an actual
	/// disease reset it to 0.
	/// </summary>
	float curIncreasingTime;
	/// <summary>
	/// True while a disease is active; it blocks further random rolls and keeps bandage methods
	/// from overwriting curDiseaseType.
	/// </summary>
	public bool isPatient = false;
	/// <summary>
	/// When true, Update returns at once, freezing both the timer and random illness.
	/// </summary>
	public bool isHospitalStep = false;
	/// <summary>
	/// Head object whose SpriteRenderer color carries the disease tint; the disease and healing
	/// methods require it to have a SpriteRenderer.
	/// </summary>
	public Transform 			chead;
	/// <summary>
	/// Selects the placement set in Start; only the values 0 to 5 have a branch.
	/// </summary>
	public int charType;

	/// <summary>
	/// Healthy until a disease, or a bandage on a healthy character, sets it. DoHealing only clears
	/// the head tint for the four disease values.
	/// </summary>
	DiseasesTypes				curDiseaseType = DiseasesTypes.Healthy;

	/// <summary>
	/// Local pose for hand bandages; DoBandageHand picks the L or R pair by the parent's name.
	/// </summary>
	Vector3 					bandageHandPosL;
	Vector3 					bandageHandRotL;
	Vector3 					bandageHandPosR;
	Vector3 					bandageHandRotR;
	float 						bandageHandScale;

	/// <summary>
	/// Local pose for foot bandages; DoBandageFoot picks the L or R pair by the parent's name.
	/// </summary>
	Vector3 					bandageFootPosL;
	Vector3 					bandageFootRotL;
	Vector3 					bandageFootPosR;
	Vector3 					bandageFootRotR;
	float 						bandageFootScale;

	/// <summary>
	/// Head and eye bandages have a single pose each, used whatever the parent is.
	/// </summary>
	Vector3 					bandageHeadPos;
	Vector3 					bandageHeadRot;
	float 						bandageHeadScale;

	Vector3 					bandageEyePos;
	Vector3 					bandageEyeRot;
	float 						bandageEyeScale;

	/// <summary>
	/// Character component used for facial expressions and for the m_InGUI pause check in Update.
	/// </summary>
	Juingong						juingong;

	// Use this for initialization
	public void Start () {
		triggerTime = Random.Range(1,3);
		curBandageList = new List<Transform>();
		juingong = transform.GetComponent<Juingong>();

		// Each branch fills all twelve pose vectors and four scales for one charType. For any
		// other value they stay zero, so bandages get zero scale and, where a pose is applied, sit
		// at the parent's origin with no rotation.
		if(charType == 0)
		{
			bandageHandPosL = new Vector3(0.0015f, -0.0033f, -0.0017f);
			bandageHandRotL = new Vector3(0f, 180f, 0.844f);
			bandageHandPosR = new Vector3(-0.0015f, -0.0038f, -0.0007f);
			bandageHandRotR = new Vector3(0f, 0f, -1.3f);
			bandageHandScale = 0.0118f;

			bandageFootPosL = new Vector3(0.001f, -0.0068f, 0f);
			bandageFootRotL = new Vector3(0f, 0f, 0f);
			bandageFootPosR = new Vector3(-0.0008f, -0.0068f, 0f);
			bandageFootRotR = new Vector3(0f, 180f, 0f);
			bandageFootScale = 0.015f;

			bandageHeadPos = new Vector3(-0.0008f, 0.0186f, 0f);
			bandageHeadRot = new Vector3(0f, 180f, 0f);
			bandageHeadScale = 0.022f;

			bandageEyePos = new Vector3(-0.005f, 0.0106f, -0.0026f);
			bandageEyeRot = new Vector3(0f, 0f, 0f);
			// A negative uniform scale negates x and y together, which turns the eye bandage 180
			// degrees in the sprite plane compared with the same positive scale.
			bandageEyeScale = -0.02f;
		}
		else if(charType == 1)
		{
			bandageHandPosL = new Vector3(0.001f, -0.0038f, -0.0017f);
			bandageHandRotL = new Vector3(0f, 180f, 0.844f);
			bandageHandPosR = new Vector3(-0.0018f, -0.0038f, -0.0013f);
			bandageHandRotR = new Vector3(0f, 0f, -1.3f);
			bandageHandScale = 0.0135f;
			
			bandageFootPosL = new Vector3(0.0017f, -0.0059f, 0f);
			bandageFootRotL = new Vector3(0f, 0f, 0f);
			bandageFootPosR = new Vector3(-0.0008f, -0.0058f, 0f);
			bandageFootRotR = new Vector3(0f, 180f, 0f);
			bandageFootScale = 0.015f;
			
			bandageHeadPos = new Vector3(-0.0008f, 0.0186f, -0.001f);
			bandageHeadRot = new Vector3(0f, 180f, 0f);
			bandageHeadScale = 0.022f;
			
			bandageEyePos = new Vector3(-0.005f, 0.0106f, -0.0026f);
			bandageEyeRot = new Vector3(0f, 0f, 0f);
			bandageEyeScale = -0.02f;
		}
		else if(charType == 2)
		{
			bandageHandPosL = new Vector3(0.0012f, -0.0021f, -0.0017f);
			bandageHandRotL = new Vector3(0f, 180, -5.227692f);
			bandageHandPosR = new Vector3(-0.00068f, -0.00425f, -0.0007f);
			bandageHandRotR = new Vector3(0f, 0f, -4.233917f);
			bandageHandScale = 0.01489586f;
			
			bandageFootPosL = new Vector3(0.00258f, -0.00554f, 0f);
			bandageFootRotL = new Vector3(0f, 0f, 2.669024f);
			bandageFootPosR = new Vector3(-0.00149f, -0.00581f, 0f);
			bandageFootRotR = new Vector3(0f, 180f, 0f);
			bandageFootScale = 0.01605f;
			
			bandageHeadPos = new Vector3(-0.0008f, 0.0186f, -0.00117f);
			bandageHeadRot = new Vector3(0f, 180f, 0f);
			bandageHeadScale = 0.022f;
			
			bandageEyePos = new Vector3(-0.005f, 0.00777f, -0.0026f);
			bandageEyeRot = new Vector3(0f, 0f, 0f);
			bandageEyeScale = -0.02f;
		}
		else if(charType == 3)
		{
			bandageHandPosL = new Vector3(0.0015f, -0.0048f, -0.0017f);
			bandageHandRotL = new Vector3(0f, 180f, 0.844f);
			bandageHandPosR = new Vector3(-0.0005f, -0.0051f, -0.0007f);
			bandageHandRotR = new Vector3(0f, 0f, -1.299988f);
			bandageHandScale = 0.015458f;
			
			bandageFootPosL = new Vector3(0.0029f, -0.0067f, 0f);
			bandageFootRotL = new Vector3(0f, 0f, 0f);
			bandageFootPosR = new Vector3(-0.0017f, -0.0068f, 0f);
			bandageFootRotR = new Vector3(0f, 180f, 0f);
			bandageFootScale = 0.018f;
			
			bandageHeadPos = new Vector3(-0.0008f, 0.0186f, -0.00117f);
			bandageHeadRot = new Vector3(0f, 180f, 0f);
			bandageHeadScale = 0.022f;
			
			bandageEyePos = new Vector3(-0.005f, 0.00777f, -0.0026f);
			bandageEyeRot = new Vector3(0f, 0f, 0f);
			bandageEyeScale = -0.02f;
		}
		else if(charType == 4)
		{
			bandageHandPosL = new Vector3(0.0015f, -0.0048f, -0.0017f);
			bandageHandRotL = new Vector3(0f, 180f, 0.844f);
			bandageHandPosR = new Vector3(-0.0005f, -0.0051f, -0.0007f);
			bandageHandRotR = new Vector3(0f, 0f, -1.299988f);
			bandageHandScale = 0.015458f;
			
			bandageFootPosL = new Vector3(0.0024f, -0.0043f, 0f);
			bandageFootRotL = new Vector3(0f, 0f, 0f);
			bandageFootPosR = new Vector3(-0.0022f, -0.0044f, 0f);
			bandageFootRotR = new Vector3(0f, 180f, 0f);
			bandageFootScale = 0.018f;
			
			bandageHeadPos = new Vector3(-0.0008f, 0.0186f, -0.00117f);
			bandageHeadRot = new Vector3(0f, 180f, 0f);
			bandageHeadScale = 0.022f;
			
			bandageEyePos = new Vector3(-0.005f, 0.00777f, -0.00652f);
			bandageEyeRot = new Vector3(0f, 0f, 0f);
			bandageEyeScale = -0.02f;
		}
		else if(charType == 5)
		{
			bandageHandPosL = new Vector3(0.0005f, -0.001f, -0.0017f);
			bandageHandRotL = new Vector3(0f, 180f, 0.844f);
			bandageHandPosR = new Vector3(-0.0004f, -0.0022f, -0.0019f);
			bandageHandRotR = new Vector3(0f, 0f, -1.299988f);
			bandageHandScale = 0.015458f;
			
			bandageFootPosL = new Vector3(0.0024f, -0.0043f, 0.0005f);
			bandageFootRotL = new Vector3(0f, 0f, 0f);
			bandageFootPosR = new Vector3(-0.0022f, -0.0044f, 0.0005f);
			bandageFootRotR = new Vector3(0f, 180f, 0f);
			bandageFootScale = 0.018f;
			
			bandageHeadPos = new Vector3(-0.0008f, 0.0186f, -0.00117f);
			bandageHeadRot = new Vector3(0f, 180f, 0f);
			bandageHeadScale = 0.022f;
			
			bandageEyePos = new Vector3(-0.005f, 0.00777f, -0.00652f);
			bandageEyeRot = new Vector3(0f, 0f, 0f);
			bandageEyeScale = -0.02f;
		}
	}

	// Update is called once per frame
	public void Update () {
		// Both checks return before the timer advances, so time spent in the hospital step or in a
		// GUI does not count toward triggerTime.
		if(isHospitalStep) return;
		if(juingong.m_InGUI) return;

		curIncreasingTime += Time.deltaTime;

		// Past the threshold, a roll happens every frame until one of the four disease cases hits.
		// Each frame has a 4 in 5 chance, so this is usually the first frame.
		if(!isPatient && curIncreasingTime > triggerTime)
		{
			// Random.Range(0,5) yields 0..4: 1 to 4 pick a disease, and 0 means no illness this
			// frame.
			int randChange = Random.Range(0,5);
			switch(randChange)
			{
			case 1:
				DoDiseaseCold();
				break;
			case 2:
				DoDiseaseVirusA();
				break;
			case 3:
				DoDiseaseVirusB();
				break;
			case 4:
				DoDiseaseVirusD();
				break;
			}
		}
	}

	/// <summary>
	/// Restarts the countdown and clears isPatient, but unlike DoHealing it leaves the head tint,
	/// temperature and curDiseaseType as they are.
	/// </summary>
	public void StartIncreasingTime() {
		curIncreasingTime = 0;
		isPatient = false;
	}

	/// <summary>
	/// Each disease method tints chead, sets temperature to 40, records its type and sets
	/// isPatient. Setting isPatient is what stops Update from rolling again. The tint, particle and
	/// sound differ per method.
	/// </summary>
	public void DoDiseaseCold() {
		chead.GetComponent<SpriteRenderer>().color = new Color(1f,0.6f,0.6f, 1f);
		isPatient = true;
		temperature = 40;
		JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.Dodisease, transform.position + new Vector3(0,0,-4), 2f);
		curDiseaseType = DiseasesTypes.Cold;
		juingong.PlayFacialMomentExpression(ExpressionType.Frown);
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.DieseaseA);
	}

	public void DoDiseaseVirusA() {
		chead.GetComponent<SpriteRenderer>().color = new Color(0.6f,1f,0.6f, 1f);
		isPatient = true;
		temperature = 40;
		JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.DodiseaseB, transform.position + new Vector3(0,0,-4), 2f);
		curDiseaseType = DiseasesTypes.VirusA;
		juingong.PlayFacialMomentExpression(ExpressionType.Frown);
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.DieseaseB);
	}

	public void DoDiseaseVirusB() {
		chead.GetComponent<SpriteRenderer>().color = new Color(0.6f,0.6f,1f, 1f);
		isPatient = true;
		temperature = 40;
		JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.DodiseaseC, transform.position + new Vector3(0,0,-4), 2f);
		curDiseaseType = DiseasesTypes.VirusB;
		juingong.PlayFacialMomentExpression(ExpressionType.Frown);
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.DieseaseC);
	}

	public void DoDiseaseVirusD() {
		chead.GetComponent<SpriteRenderer>().color = new Color(0.6f,0.6f,1f, 1f);
		isPatient = true;
		temperature = 40;
		JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.DodiseaseD, transform.position + new Vector3(0,0,-4), 2f);
		curDiseaseType = DiseasesTypes.VirusD;
		juingong.PlayFacialMomentExpression(ExpressionType.Frown);
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.DieseaseC);
	}

	/// <summary>
	/// Instantiates the hand bandage prefab from BGHelper and parents it to the given limb.
	/// Assigning transform.parent keeps the world pose, so a parent other than RightArm2 or
	/// LeftArm2 keeps that pose and only the scale is set.
	/// </summary>
	public void DoBandageHand(Transform parent) {
		GameObject newBandage = Instantiate(Singleton<BGHelper>.Instance.BandageHand);
		newBandage.transform.name = "BandageHand";
		newBandage.transform.parent = parent;

		if(parent.transform.name == "RightArm2") {
			newBandage.transform.localPosition = bandageHandPosR;
			newBandage.transform.localRotation = Quaternion.Euler(bandageHandRotR);
		}
		else if(parent.transform.name == "LeftArm2") {
			newBandage.transform.localPosition = bandageHandPosL;
			newBandage.transform.localRotation = Quaternion.Euler(bandageHandRotL);
		}
		newBandage.transform.localScale = Vector3.one * bandageHandScale;

		curBandageList.Add(newBandage.transform);
		// The effect spawns at the parent limb, while the head and eye methods spawn it at the new
		// bandage.
		JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, parent.transform.position + new Vector3(0,0,-0.2f), 2f);
		// A bandage keeps an active disease, so a later DoHealing still cures it.
		if(!isPatient) curDiseaseType = DiseasesTypes.Bandage;
		juingong.PlayFacialMomentExpression(ExpressionType.Frown);
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Swing);
	}

	/// <summary>
	/// Same flow as DoBandageHand, with RightLeg2 and LeftLeg2 choosing the foot pose.
	/// </summary>
	public void DoBandageFoot(Transform parent) {
		GameObject newBandage = Instantiate(Singleton<BGHelper>.Instance.BandageFoot);
		newBandage.transform.name = "BandageFoot";
		newBandage.transform.parent = parent;
		
		if(parent.transform.name == "RightLeg2") {
			newBandage.transform.localPosition = bandageFootPosR;
			newBandage.transform.localRotation = Quaternion.Euler(bandageFootRotR);
		}
		else if(parent.transform.name == "LeftLeg2") {
			newBandage.transform.localPosition = bandageFootPosL;
			newBandage.transform.localRotation = Quaternion.Euler(bandageFootRotL);
		}
		newBandage.transform.localScale = Vector3.one * bandageFootScale;
		
		curBandageList.Add(newBandage.transform);
		JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, parent.transform.position + new Vector3(0,0,-0.2f), 2f);
		if(!isPatient) curDiseaseType = DiseasesTypes.Bandage;
		juingong.PlayFacialMomentExpression(ExpressionType.Frown);
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Swing);
	}

	/// <summary>
	/// Head and eye bandages skip the name check and always take their single pose.
	/// </summary>
	public void DoBandageHead(Transform parent) {
		GameObject newBandage = Instantiate(Singleton<BGHelper>.Instance.BandageHead);
		newBandage.transform.name = "BandageHead";
		newBandage.transform.parent = parent;

		newBandage.transform.localPosition = bandageHeadPos;
		newBandage.transform.localRotation = Quaternion.Euler(bandageHeadRot);
		newBandage.transform.localScale = Vector3.one * bandageHeadScale;
		
		curBandageList.Add(newBandage.transform);
		JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, newBandage.transform.position + new Vector3(0,0,-0.2f), 2f);
		if(!isPatient) curDiseaseType = DiseasesTypes.Bandage;
		juingong.PlayFacialMomentExpression(ExpressionType.Frown);
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Swing);
	}

	public void DoBandageEye(Transform parent) {
		GameObject newBandage = Instantiate(Singleton<BGHelper>.Instance.BandageEye);
		newBandage.transform.name = "BandageEye";
		newBandage.transform.parent = parent;
		
		newBandage.transform.localPosition = bandageEyePos;
		newBandage.transform.localRotation = Quaternion.Euler(bandageEyeRot);
		newBandage.transform.localScale = Vector3.one * bandageEyeScale;
		
		curBandageList.Add(newBandage.transform);
		JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, newBandage.transform.position + new Vector3(0,0,-0.2f), 2f);
		if(!isPatient) curDiseaseType = DiseasesTypes.Bandage;
		juingong.PlayFacialMomentExpression(ExpressionType.Frown);
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Swing);
	}

	/// <summary>
	/// Removes one bandage object with healing feedback. curDiseaseType and isPatient stay
	/// unchanged, so a Bandage state lasts until DoHealing.
	/// </summary>
	public void DoHealBandage(Transform bandageTrs) {
		JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, bandageTrs.position + new Vector3(0,0,-0.2f), 2f);
		Destroy(bandageTrs.gameObject);
		juingong.PlayFacialMomentExpression(ExpressionType.Smile);
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Healing);
	}


	/// <summary>
	/// Always plays the healing effects and always ends with curDiseaseType Healthy. For Bandage or
	/// Healthy, no case matches, so isPatient, the timer and temperature stay untouched.
	/// </summary>
	public void DoHealing() {
		JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.HealingParticle, transform.position + new Vector3(0,0,-4), 2f);
		juingong.PlayFacialMomentExpression(ExpressionType.Smile);
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Healing);
		switch(curDiseaseType) {
		case DiseasesTypes.Cold:
			chead.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, 1f);
			isPatient = false;
			// Zeroing the timer makes the next random roll wait another triggerTime seconds after
			// the cure.
			curIncreasingTime = 0;
			temperature = 30;
			break;
		case DiseasesTypes.VirusA:
			chead.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, 1f);
			isPatient = false;
			curIncreasingTime = 0;
			temperature = 30;
			break;
		case DiseasesTypes.VirusB:
			chead.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, 1f);
			isPatient = false;
			curIncreasingTime = 0;
			temperature = 30;
			break;
		case DiseasesTypes.VirusD:
			chead.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f, 1f);
			isPatient = false;
			curIncreasingTime = 0;
			temperature = 30;
			break;
		}

		// Set after the switch, so a second DoHealing call matches no case and only replays the
		// effects.
		curDiseaseType = DiseasesTypes.Healthy;
	}
	
	IEnumerator DoDiseaseCo() {
		yield return null;
	}
}

/*
 * Shows the current system time with hour and minute hands. Start sets the angles once.
 * UpdateAngles starts Tick, which waits one second and calls UpdateAngles again, so the hands
 * refresh about every second for as long as the object runs coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class Clock : BaneungMulchae
{
	public Transform hoursArm;
	public Transform minutesArm;
	float seconds = 0;

	void Start () 
	{
		var time = System.DateTime.Now;
		seconds = time.Minute * 60 + time.Hour * 3600 + time.Second;
		UpdateAngles();
	}

	void UpdateAngles()
	{
		var time = System.DateTime.Now;
		seconds = time.Minute * 60 + time.Hour * 3600 + time.Second;

		// E.g. 15:30:00 gives 55800 s, so hours 15.5 becomes 3.5 and 105°, and minutes 30 gives
		// 180°; the hour hand moves smoothly, while the minute hand is floored to whole minutes.
		float hoursTime = seconds/3600;
		float minutesTime = Mathf.Floor((seconds/60)%60);
		if(hoursTime > 12)
			hoursTime -= 12;
		float hoursAngle = hoursTime/12*360;
		float minutesAngle = minutesTime/60*360;

		Vector3 rotHour = hoursArm.localEulerAngles;
		Vector3 rotMinute = minutesArm.localEulerAngles;
		hoursArm.localEulerAngles = new Vector3(rotHour.x, rotHour.y, hoursAngle);
		minutesArm.localEulerAngles = new Vector3(rotMinute.x, rotMinute.y, minutesAngle);

		StartCoroutine(Tick());
	}

	IEnumerator Tick () 
	{
		yield return new WaitForSeconds(1);
		UpdateAngles ();
		yield return null;
	}
}

/*
 * A button that slides 200 units down when pressed and back up when released, ignoring input
 * during its two-second start animation. Start runs ButtonInitCo, which shows the lowered position
 * at once, waits, then raises the button through DoUpButton.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class ButtonResponser : MonoBehaviour {

	public bool						isDown;
	bool							oldIsDown;
	public Vector3					buttonInitPos;

	bool							isInitAniming;

	// Use this for initialization
	public void Start () {
		StartCoroutine(ButtonInitCo());
	}

	public void DoDownButton() {
		if(isInitAniming) return;
		// An open character selection blocks pressing; releasing is blocked only by the start
		// animation.
		if(JungangJojulja._Instance.m_CharSelectionR.m_Opened) return;
		oldIsDown = isDown;
		isDown = true;
		
		// Animating only when the state changes keeps repeated calls from restarting the tween.
		if(oldIsDown != isDown) {
			AnimButton(true, 0.3f);
		}
	}

	public void DoUpButton() {
		if(isInitAniming) return;
		oldIsDown = isDown;
		isDown = false;
		
		if(oldIsDown != isDown) {
			AnimButton(false, 0.3f);
		}
	}

	void AnimButton(bool lower, float time) {
		var tweener = transform.GetComponent<TweenPosition>();
		// The lower flag means moving to the lowered (shown) position, 200 below
		// buttonInitPos.
		tweener.to = lower?new Vector3(buttonInitPos.x, buttonInitPos.y - 200, 0f):buttonInitPos;
		tweener.from = lower?buttonInitPos:new Vector3(buttonInitPos.x, buttonInitPos.y, 0f);
		TweenPosition.Begin(tweener.transform.gameObject, time, tweener.to);
	}

	IEnumerator ButtonInitCo() {
		isInitAniming = true;

		oldIsDown = isDown;
		isDown = true;
		
		// If isDown was already true, for example from the inspector, this instant lowering is
		// skipped.
		if(oldIsDown != isDown) {
			AnimButton(true, 0f);
		}
		yield return new WaitForSeconds(2f);
		isInitAniming = false;
		// Called after the guard clears, because DoUpButton returns without raising while
		// isInitAniming is true.
		DoUpButton();
		yield return null;
	}
}

/*
 * A button that moves play to another level. On press it clears the current elevator door's aiming
 * flag, calls OpenScene, stops all sounds and plays a click. It then asks sceneJojulja to move to
 * sceneName with camStartPosition.
 */
using UnityEngine;
using System.Collections;

public class NextSignButton : BaneungMulchae {

	public int nextLevel;
	public string sceneName;
	public Vector3 nextCamPosition;

	Vector3 curCamPosition;

	public SceneData.StartCamPosition camStartPosition;

	protected override void Start ()
	{
		curCamPosition = transform.localPosition;
		base.Start ();
	}

	public override void ActionDown (Vector3 mousePosition)
	{
		base.ActionDown (mousePosition);
		MoveNextLevel ();
	}
	public void MoveNextLevel()
	{
		curCamPosition = transform.localPosition;
		if(JungangJojulja._Instance.Elevator.curElevatorDoor != null)
		{
			JungangJojulja._Instance.Elevator.curElevatorDoor.isAimIng = false;
		}

		JungangJojulja._Instance.OpenScene();

		JungangJojulja._Instance.StopAllSounds ();
		JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.ButtonClick);
		JungangJojulja._Instance.sceneJojulja.MoveNextLevelButton (sceneName, camStartPosition);
	}

	/// <summary>
	/// Fades to black for 0.5 s, sets the camera floor to nextLevel, destroys the camera's floor
	/// objects, loads sceneName additively, then fades back in over 0.5 s.
	/// </summary>
	IEnumerator MoveNextLevelCo()
	{
		JungangJojulja._Instance.m_Camera.transform.parent.Find ("FadeFrontSprite").GetComponent<FaderInScene> ().FadeToBlack (null);
		yield return new WaitForSeconds(0.5f);

		JungangJojulja._Instance.m_Camera.m_CurrentFloor = nextLevel;
		
		Destroy(JungangJojulja._Instance.m_Camera.m_FloorObjects);
		Application.LoadLevelAdditive(sceneName);

		JungangJojulja._Instance.m_Camera.transform.parent.Find ("FadeFrontSprite").GetComponent<FaderInScene> ().FadeToAlpha (null);
		yield return new WaitForSeconds(0.5f);
		yield return null;
	}
}

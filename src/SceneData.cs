/*
 * Per-level settings whose Start sends the level's data to JungangJojulja: level number and
 * transform, camera floor rectangle and x limits, start camera x, background music, elevator use
 * and lock state. CalcStartCamX places the camera so the edge of its view meets the left or right
 * edge of m_FloorRects. In the editor the floor rectangle is drawn as a black outline.
 */
using System.Collections.Generic;
using UnityEngine;

public class SceneData : MonoBehaviour
{
	public enum StartCamPosition
	{
		LeftStart,
		RightStart,
		CustomStart
	}

	/// <summary>
	/// Floor area in world units; x and x + width become the camera's m_MinX and m_MaxX.
	/// </summary>
	public Rect m_FloorRects;

	public float camMinX;

	public float camMaxX;

	public Transform bgGrp;

	public int levelNum;

	public string levelName;

	public Elevator elevaTor;

	public bool isElevatorLevel;

	public List<Transform> buttonLst;

	public AudioClip audioClip;

	public float audioVolume;

	public SceneData.StartCamPosition camStartPosition;

	public bool isNonFreeLevel;

	public void Start()
	{
		this.SetSceneData(this.camStartPosition);
	}

	public void SetSceneData(SceneData.StartCamPosition startPosition)
	{
		JungangJojulja._Instance.sceneJojulja.currentLevelNum = this.levelNum;
		JungangJojulja._Instance.sceneJojulja.SetLevelTransform(this.levelName, base.transform);
		JungangJojulja._Instance.m_Camera.m_CurrentFloor = this.levelNum;
		JungangJojulja._Instance.m_Camera.m_FloorObjects = base.gameObject;
		JungangJojulja._Instance.m_Camera.m_FloorRects = this.m_FloorRects;
		JungangJojulja._Instance.m_Camera.m_StartCamX = this.CalcStartCamX(startPosition);
		JungangJojulja._Instance.m_Camera.m_MinX = this.m_FloorRects.x;
		JungangJojulja._Instance.m_Camera.m_MaxX = this.m_FloorRects.x + this.m_FloorRects.width;
		JungangJojulja._Instance.Bgm.ChangeBg(this.audioClip, this.audioVolume);
		this.bgGrp.gameObject.SetActive(true);
		// Reached by elevator, only the elevator door is linked, and the camera move is left to
		// CamJojulja.ChangeFloor. Otherwise the camera switches immediately.
		if (JungangJojulja._Instance.sceneJojulja.curSceneLoadType == SceneJojulja.SceneLoadType.LoadFromElevator)
		{
			JungangJojulja._Instance.Elevator.curElevatorDoor = this.elevaTor;
		}
		else
		{
			JungangJojulja._Instance.m_Camera.SwitchLevel(0, -1f);
		}
		if (this.isElevatorLevel)
		{
			JungangJojulja._Instance.Elevator.gameObject.SetActive(true);
		}
		else
		{
			JungangJojulja._Instance.Elevator.gameObject.SetActive(false);
		}
		// Lock state comes from LocalDataController, looked up by levelName.
		if (!LocalDataController.Instance.IsScenePossible(this.levelName))
		{
			JungangJojulja._Instance.LockScene();
		}
		else
		{
			JungangJojulja._Instance.OpenScene();
		}
	}

	private float CalcStartCamX(SceneData.StartCamPosition startPosition)
	{
		if (startPosition == SceneData.StartCamPosition.LeftStart)
		{
			float leftEdge = this.m_FloorRects.x;
			// Half the view width is orthographicSize times aspect. Size 5 on 1920x1080 gives
			// about 8.89, so with x = -20, LeftStart returns about -11.11.
			float aspect = 1f * Screen.width / Screen.height;
			return leftEdge + Camera.main.orthographicSize * aspect;
		}
		if (startPosition == SceneData.StartCamPosition.RightStart)
		{
			float rightEdge = this.m_FloorRects.x + this.m_FloorRects.width;
			float aspect = 1f * Screen.width / Screen.height;
			return rightEdge - Camera.main.orthographicSize * aspect;
		}
		// CustomStart keeps the main camera's current x.
		return Camera.main.transform.position.x;
	}

	private void OnDrawGizmos()
	{
		Gizmos.color = Color.black;
		this.DrawRect(this.m_FloorRects);
	}

	/// <summary>
	/// Draws the four edges in the z = 0 plane.
	/// </summary>
	private void DrawRect(Rect r)
	{
		Gizmos.DrawLine(new Vector3(r.x, r.y), new Vector3(r.x + r.width, r.y));
		Gizmos.DrawLine(new Vector3(r.x + r.width, r.y), new Vector3(r.x + r.width, r.y + r.height));
		Gizmos.DrawLine(new Vector3(r.x, r.y + r.height), new Vector3(r.x + r.width, r.y + r.height));
		Gizmos.DrawLine(new Vector3(r.x, r.y), new Vector3(r.x, r.y + r.height));
	}
}

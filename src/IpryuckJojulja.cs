/*
 * Routes pointer input to the objects under it and to the camera each frame. On handheld devices
 * each touch is tracked by its fingerId, used as a slot index. Elsewhere the left mouse button
 * drives slot 0 through a small Press/Hold/Release state machine. Update first calls
 * CaptureMouseStates, which raycasts on a new press and calls ActionDown, ActionStay or ActionUp
 * on the enabled BaneungMulchae components of the hit object. Update then passes the per-slot
 * down/hold/up flags to the camera and character-selection controllers on
 * JungangJojulja._Instance. The lists m_Components, m_MousePos, m_CurrentObject, down, hold and up
 * all share that slot index.
 */
using System.Collections.Generic;
using UnityEngine;

public class IpryuckJojulja : MainComponent
{
	private void Start()
	{
		// Creates slots 0 to 3 holding empty arrays. An empty array marks a slot that grabbed
		// nothing, which Update treats as camera input; null marks a slot cleared by MouseUp.
		this.m_Components.Add(new BaneungMulchae[0]);
		this.m_Components.Add(new BaneungMulchae[0]);
		this.m_Components.Add(new BaneungMulchae[0]);
		this.m_Components.Add(new BaneungMulchae[0]);
		// Starting in Release means the first frame with the button held becomes Press.
		this.mouseState = IpryuckJojulja.MTouchState.Release;
	}

	private void Update()
	{
		if (!this.m_InputsEnabled)
		{
			return;
		}
		// Flags and per-object callbacks must be refreshed before the camera reads down, hold and
		// up below.
		this.CaptureMouseStates();
		// Cleared every frame, so it is true only if some slot took an empty-array branch this
		// frame.
		this.m_Dragging = false;
		if (SystemInfo.deviceType == DeviceType.Handheld)
		{
			for (int i = 0; i < this.m_Components.Count; i++)
			{
				if (this.m_Components[i] != null)
				{
					// The slot is active but grabbed nothing, so the touch moves the camera.
					if (this.m_Components[i].Length == 0)
					{
						JungangJojulja._Instance.m_Camera.CameraProcess(this.down[i], this.hold[i], this.up[i], i);
						this.m_Dragging = true;
					}
					else
					{
						// An object is held on this slot, so the camera only gets the edge-drag
						// handling.
						JungangJojulja._Instance.m_Camera.ProcessDragToEgdes();
					}
				}
				else
				{
					// A slot cleared by MouseUp still forwards its flags to the camera, but does
					// not set m_Dragging.
					JungangJojulja._Instance.m_Camera.CameraProcess(this.down[i], this.hold[i], this.up[i], i);
				}
			}
		}
		else if (this.m_Components[0] != null)
		{
			// On desktop the character-selection controller sees the mouse first, and -1 is passed
			// instead of a slot index.
			JungangJojulja._Instance.m_CharSelectionR.CameraProcess(this.down[0], this.hold[0], this.up[0], -1);
			if (this.m_Components[0].Length == 0)
			{
				JungangJojulja._Instance.m_Camera.CameraProcess(this.down[0], this.hold[0], this.up[0], -1);
				this.m_Dragging = true;
			}
			else
			{
				JungangJojulja._Instance.m_Camera.ProcessDragToEgdes();
			}
		}
		else
		{
			JungangJojulja._Instance.m_CharSelectionR.CameraProcess(this.down[0], this.hold[0], this.up[0], -1);
			JungangJojulja._Instance.m_Camera.CameraProcess(this.down[0], this.hold[0], this.up[0], -1);
		}
	}

	public void EnableInputs(bool value)
	{
		this.m_InputsEnabled = value;
	}

	private void CaptureMouseStates()
	{
		if (SystemInfo.deviceType == DeviceType.Handheld)
		{
			if (Input.touchCount == 0)
			{
				// With no touches, every slot's flags are reset so no finger stays down or held.
				for (int i = 0; i < this.down.Count; i++)
				{
					this.down[i] = false;
					this.hold[i] = false;
					this.up[i] = false;
				}
			}
			else
			{
				for (int i = 0; i < Input.touchCount; i++)
				{
					Touch touch = Input.GetTouch(i);
					// fingerId, not the loop index, selects the slot, so each list needs an entry
					// for every fingerId that occurs.
					this.m_MousePos[touch.fingerId] = touch.position;
					this.down[touch.fingerId] = (touch.phase == TouchPhase.Began);
					this.hold[touch.fingerId] = (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved);
					this.up[touch.fingerId] = (touch.phase == TouchPhase.Ended);
					switch (touch.phase)
					{
					case TouchPhase.Began:
						this.MouseDown(touch.fingerId);
						break;
					case TouchPhase.Moved:
						this.MouseHold(touch.fingerId);
						break;
					case TouchPhase.Stationary:
						this.MouseHold(touch.fingerId);
						break;
					case TouchPhase.Ended:
						this.MouseUp(touch.fingerId);
						break;
					// A canceled touch leaves down, hold and up all false, yet it still releases
					// its object like an ended one.
					case TouchPhase.Canceled:
						this.MouseUp(touch.fingerId);
						break;
					}
				}
			}
		}
		else
		{
			bool mouseButton = Input.GetMouseButton(0);
			this.m_MousePos[0] = Input.mousePosition;
			// Example: the button held for three frames and then released gives Press, Hold, Hold,
			// Release.
			switch (this.mouseState)
			{
			case IpryuckJojulja.MTouchState.Press:
				this.mouseState = ((!mouseButton) ? IpryuckJojulja.MTouchState.Release : IpryuckJojulja.MTouchState.Hold);
				break;
			case IpryuckJojulja.MTouchState.Hold:
				this.mouseState = ((!mouseButton) ? IpryuckJojulja.MTouchState.Release : IpryuckJojulja.MTouchState.Hold);
				break;
			case IpryuckJojulja.MTouchState.Release:
				this.mouseState = ((!mouseButton) ? IpryuckJojulja.MTouchState.Release : IpryuckJojulja.MTouchState.Press);
				break;
			}
			// Only the Press frame raycasts for a new object; hold[0] and up[0] keep their
			// previous values here.
			if (this.mouseState == IpryuckJojulja.MTouchState.Press)
			{
				this.enableMouseTouch = true;
				this.down[0] = (this.mouseState == IpryuckJojulja.MTouchState.Press);
				if (this.down[0])
				{
					this.MouseDown(0);
				}
			}
			else
			{
				// With no active press there is nothing to release. Returning here also skips the
				// lastMousePosition update below.
				if (!this.enableMouseTouch)
				{
					this.down[0] = false;
					this.hold[0] = false;
					this.up[0] = false;
					return;
				}
				this.down[0] = (this.mouseState == IpryuckJojulja.MTouchState.Press);
				this.hold[0] = (this.mouseState == IpryuckJojulja.MTouchState.Hold);
				this.up[0] = (this.mouseState == IpryuckJojulja.MTouchState.Release);
				if (this.hold[0])
				{
					this.MouseHold(0);
				}
				else if (this.up[0])
				{
					this.MouseUp(0);
				}
			}
			if (this.mouseState == IpryuckJojulja.MTouchState.Release)
			{
				this.enableMouseTouch = false;
			}
			// This is set after the callbacks, so GetDelta called from ActionStay during this
			// method still sees the previous frame's position.
			this.lastMousePosition = Input.mousePosition;
		}
	}

	public bool IsInGUIArea()
	{
		Vector3 pointerPos = Input.mousePosition;
		if (Input.touchCount > 0)
		{
			pointerPos = Input.GetTouch(Input.touchCount - 1).position;
		}
		// True for the bottom 30% of the screen: with Screen.height 1000, y 250 gives 0.25 and
		// returns true. While touching, the last touch in the list is tested instead of the mouse.
		return pointerPos.y / Screen.height < 0.3f;
	}

	/// <summary>
	/// Applies the same bottom-30% test to a world point, projected through the character-selection
	/// camera when inGUI is set and through the main camera otherwise.
	/// </summary>
	public bool IsInGUIArea(Vector3 worldPos, bool inGUI)
	{
		Vector3 mainScreenPos = Camera.main.WorldToScreenPoint(worldPos);
		Vector3 guiScreenPos = JungangJojulja._Instance.m_CharSelectionR.m_Camera.WorldToScreenPoint(worldPos);
		float mainHeightRatio = mainScreenPos.y / Screen.height;
		float guiHeightRatio = guiScreenPos.y / Screen.height;
		if (inGUI)
		{
			return guiHeightRatio < 0.3f;
		}
		return mainHeightRatio < 0.3f;
	}

	public bool MouseDown(int index)
	{
		// Presses in the bottom band while character selection is open are cast through its camera
		// instead of the main one.
		if (this.IsInGUIArea() && JungangJojulja._Instance.m_CharSelectionR.m_Opened)
		{
			this.m_Ray = JungangJojulja._Instance.m_CharSelectionR.m_Camera.ScreenPointToRay(this.m_MousePos[index]);
		}
		else
		{
			this.m_Ray = Camera.main.ScreenPointToRay(this.m_MousePos[index]);
		}
		// Writes the shared m_Ray and m_Hit fields, which GetDraggID also overwrites.
		this.m_Hit = Physics2D.GetRayIntersection(this.m_Ray);
		if (this.m_Hit.collider == null)
		{
			return false;
		}
		this.m_CurrentObject[index] = this.m_Hit.collider.gameObject;
		this.m_Components[index] = this.m_CurrentObject[index].GetComponents<BaneungMulchae>();
		// The hit object has no BaneungMulchae, so the slot keeps the empty array and Update sends
		// this touch to the camera.
		if (this.m_Components[index].Length == 0)
		{
			this.m_CurrentObject[index] = null;
			return false;
		}
		if (this.m_CurrentObject[index] != null)
		{
			for (int i = 0; i < this.m_Components[index].Length; i++)
			{
				if (this.m_Components[index][i].enabled)
				{
					this.m_Components[index][i].ActionDown(this.m_MousePos[index]);
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Returns the touch index, not the fingerId, of the first touch whose main-camera ray hits g.
	/// It returns 0 both when touch 0 hits and when none does.
	/// </summary>
	public int GetDraggID(GameObject g)
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			this.m_Ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
			this.m_Hit = Physics2D.GetRayIntersection(this.m_Ray);
			if (this.m_Hit.collider != null && this.m_Hit.collider.gameObject == g)
			{
				return i;
			}
		}
		return 0;
	}

	public Vector2 GetDelta(int id)
	{
		Vector2 result = Vector2.zero;
		if (SystemInfo.deviceType == DeviceType.Handheld)
		{
			// On handheld, id is passed to Input.GetTouch, so it is a touch index.
			result = Input.GetTouch(id).deltaPosition;
		}
		else if (Input.GetMouseButton(0))
		{
			// The desktop delta is the mouse movement since the last CaptureMouseStates, and zero
			// while the button is up.
			result = (Vector2)Input.mousePosition - this.lastMousePosition;
		}
		return result;
	}

	private bool MouseUp(int index)
	{
		// The m_CurrentObject check comes first, so a slot whose array an earlier MouseUp set to
		// null is never dereferenced.
		if (this.m_CurrentObject[index] == null || this.m_Components[index].Length == 0)
		{
			return false;
		}
		for (int i = 0; i < this.m_Components[index].Length; i++)
		{
			if (this.m_Components[index][i].enabled)
			{
				this.m_Components[index][i].ActionUp(this.m_MousePos[index]);
			}
		}
		// Nulling both ends the grab, so later hold or up calls on this slot return at the guard.
		this.m_Components[index] = null;
		this.m_CurrentObject[index] = null;
		return false;
	}

	private bool MouseHold(int index)
	{
		if (this.m_CurrentObject[index] == null || this.m_Components[index].Length == 0)
		{
			return false;
		}
		for (int i = 0; i < this.m_Components[index].Length; i++)
		{
			if (this.m_Components[index][i].enabled)
			{
				this.m_Components[index][i].ActionStay(this.m_MousePos[index]);
			}
		}
		return true;
	}

	public void ForceObjectDown(GameObject g)
	{
		// Needs at least one active touch; the slot is the fingerId of the last touch in the list.
		int fingerId = Input.GetTouch(Input.touchCount - 1).fingerId;
		// Flags and normal callbacks run first, then the slot is overwritten with g, replacing
		// whatever the raycast picked.
		this.CaptureMouseStates();
		this.m_CurrentObject[fingerId] = g;
		this.m_Components[fingerId] = this.m_CurrentObject[fingerId].GetComponents<BaneungMulchae>();
		if (this.m_CurrentObject[fingerId] != null)
		{
			for (int i = 0; i < this.m_Components[fingerId].Length; i++)
			{
				if (this.m_Components[fingerId][i].enabled)
				{
					this.m_Components[fingerId][i].ActionDown(this.m_MousePos[fingerId]);
				}
			}
		}
		this.m_Dragging = true;
	}

	public void ForceUpAll()
	{
		// Releases only the slots of currently active touches, clearing their flags before
		// MouseUp.
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			this.m_MousePos[touch.fingerId] = touch.position;
			this.down[touch.fingerId] = false;
			this.hold[touch.fingerId] = false;
			this.up[touch.fingerId] = false;
			this.MouseUp(touch.fingerId);
		}
	}

	public Vector3 GetWorldPos(bool isTouch, int touchID, Camera cam)
	{
		return (!isTouch) ? cam.ScreenToWorldPoint(Input.mousePosition) : cam.ScreenToWorldPoint(Input.GetTouch(touchID).position);
	}

	/// <summary>
	/// Holds, per slot, the components of the grabbed object: an empty array when nothing was
	/// grabbed, or null after release.
	/// </summary>
	public List<BaneungMulchae[]> m_Components = new List<BaneungMulchae[]>();

	public List<Vector3> m_MousePos = new List<Vector3>();

	public List<GameObject> m_CurrentObject = new List<GameObject>();

	/// <summary>
	/// down, hold and up are per-slot flags for the current frame, read by the camera controllers
	/// in Update.
	/// </summary>
	public List<bool> down = new List<bool>();

	public List<bool> hold = new List<bool>();

	public List<bool> up = new List<bool>();

	public List<int> fingers = new List<int>();

	private bool m_InputsEnabled = true;

	private Ray m_Ray;

	private RaycastHit2D m_Hit;

	public bool m_Dragging;

	/// <summary>
	/// Desktop button state for slot 0, advanced once per CaptureMouseStates call.
	/// </summary>
	private IpryuckJojulja.MTouchState mouseState;

	private Vector2 lastMousePosition;

	private bool enableMouseTouch;

	public enum MTouchState
	{
		Idle,
		Press,
		Hold,
		Release
	}
}

/*
 * Scrolls the main camera sideways within one floor's horizontal bounds and moves it between
 * floors. CameraProcess gets down, hold and up input: on down it records the world point under the
 * pointer, and on hold it moves the camera by the drag difference, at a rate scaled by the
 * averaged mouse X motion and clamped softly by LimitPosition. After release, Update keeps the
 * camera moving with a decaying m_DragPower, or eases it back inside the hard bounds. The class
 * also adds up time spent on each floor, sets camera height and size from the ad mode, and uses
 * TweenPosition for level and floor changes.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 카메라 관련 스크립트
/// </summary>
public class CamJojulja : MainComponent {
    /// <summary>
    /// Indexed by m_CurrentFloor 0–3; Update adds to it only while movement is enabled, and any
    /// other floor value adds nothing.
    /// </summary>
    public float[] m_TimeSpentOnFloor = new float[4];

    /// <summary>
    /// Reads m_CurrentFloor; the setter body is empty, so assignments through m_Floor have no
    /// effect.
    /// </summary>
    public int m_Floor {
        get {
            return m_CurrentFloor;
        }
        set {
        }
    }

    private Camera m_Camera;

    private bool m_WasDown;
    public bool m_EnabledMovement = true;

    public Vector3 m_CameraStartPosition;
    public Vector3 m_StartDragPosition;
    public Vector3 m_Diference;

    /// <summary>
    /// Width divided by height; orthographicSize times this is half the visible width, e.g.
    /// 1920×1080 gives 1.778 and size 5 gives 8.89 units.
    /// </summary>
    private float m_CameraRatio;

    public float m_DragPower;
    public float m_MinX;
    public float m_MaxX;

    public float m_SoftOffset;

    private TweenPosition m_Tween;

    public float m_MoveSpeed = 10.0f;

    public Rect m_FloorRects;

    public float m_StartCamX;

    public GameObject m_FloorObjects;

    public int m_CurrentFloor = 0;

    public bool curSceneLocked = false;

    private List<float> m_DragPowerList = new List<float>(30);

    public float floorLineWidth = 0;

    public override void Init()
    {
		// m_Camera is assigned here, and Start, Update and CameraProcess all dereference it.
		JungangJojulja._Instance.m_Camera.transform.parent.Find("FadeFrontSprite").GetComponent<FaderInScene>().FadeToAlphaDelay(default(EventDelegate.Callback), 1f);
        m_Camera = Camera.main;

        m_CameraRatio = (1.0f * Screen.width) / Screen.height;
    }

    void Start() {
        // The y set below replaces the y that SetAdsMode just adjusted: ad mode 0 gives y 3.3 and
        // size 5.9, any other mode gives y 2.5 and size 5.
        SetAdsMode();
        if(LocalDataController.Instance.GetAdsMode() == 0){
            var curpos = m_Camera.transform.position;
            m_Camera.transform.position = new Vector3(curpos.x, (float)3.30, curpos.z);
            m_Camera.orthographicSize = (float)5.9;
        }else{
            var curpos = m_Camera.transform.position;
            m_Camera.transform.position = new Vector3(curpos.x, (float)2.5, curpos.z);
            m_Camera.orthographicSize = 5;
        }
    }

    /// <summary>
    /// In mode 0 the position stays as it is; in any other mode each call lowers the camera by
    /// another 0.8 units, so repeated calls add up.
    /// </summary>
    public void SetAdsMode(){
        if(LocalDataController.Instance.GetAdsMode() == 0){
            var curpos = m_Camera.transform.position;
            m_Camera.transform.position = new Vector3(curpos.x, curpos.y, curpos.z);
            m_Camera.orthographicSize = (float)5.9;
        }else{
            var curpos = m_Camera.transform.position;
            m_Camera.transform.position = new Vector3(curpos.x, curpos.y-(float)0.80, curpos.z);
            m_Camera.orthographicSize = 5;
        }
    }

    void Update() {
        if(!m_EnabledMovement)
            return;
        switch(m_CurrentFloor) {
            case 0:
                m_TimeSpentOnFloor[0] += Time.deltaTime;
                break;
            case 1:
                m_TimeSpentOnFloor[1] += Time.deltaTime;
                break;
            case 2:
                m_TimeSpentOnFloor[2] += Time.deltaTime;
                break;
            case 3:
                m_TimeSpentOnFloor[3] += Time.deltaTime;
                break;
        }
        // Inertia runs only after release (m_WasDown false) and while m_DragPower is above 0.01.
        if(m_WasDown || m_DragPower <= 0.01f)
			return;

		// If the last drag offset would push the view past the hard bounds, the camera eases back
		// at half speed without any decay of m_DragPower.
		if(IsOutOfScreen(m_Camera.transform.position - m_Diference)){
            m_Camera.transform.position = Vector3.MoveTowards(m_Camera.transform.position,LimitPosition(m_Camera.transform.position - m_Diference, false),Vector2.Distance(m_Camera.transform.position,LimitPosition(m_Camera.transform.position - m_Diference, false)) * m_MoveSpeed * Time.deltaTime / 2);
        } else {
            m_WasDown = false;

            // Dividing by 1.15 each frame takes a power of 1 below 0.01 after 33 frames, since
            // 1.15^33 is about 101.
            m_DragPower /= 1.15f;
            m_Camera.transform.position = Vector3.MoveTowards(m_Camera.transform.position,LimitPosition(m_Camera.transform.position - m_Diference, false),Vector2.Distance(m_Camera.transform.position,LimitPosition(m_Camera.transform.position - m_Diference, false)) * m_MoveSpeed * Time.deltaTime * m_DragPower);
        }

    }

    public void CameraProcess(bool down, bool hold, bool up, int touchID = -1) {
        if(!m_EnabledMovement)
            return;
        // While the character selection panel is open and the pointer is over the GUI, any drag is
        // cancelled.
        if(JungangJojulja._Instance.m_Inputs.IsInGUIArea() && JungangJojulja._Instance.m_CharSelectionR.m_Opened == true) {
            m_WasDown = false;
            return;
        }

        if(down) {
            m_DragPowerList.Clear();
            m_DragPower = 0;
            if(JungangJojulja._Instance.m_Inputs.IsInGUIArea() && JungangJojulja._Instance.m_CharSelectionR.m_Opened == true) {
                return;
            }
            m_WasDown = true;
            if(SystemInfo.deviceType == DeviceType.Handheld) {
                // Stored in world coordinates; on handheld devices touchID selects the touch that
                // is read.
                m_CameraStartPosition = Camera.main.ScreenToWorldPoint(Input.GetTouch(touchID).position);
            } else {
                m_CameraStartPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            }
        }

        if(hold) {
            if(JungangJojulja._Instance.m_Inputs.IsInGUIArea() && JungangJojulja._Instance.m_CharSelectionR.m_Opened == true) {
                m_DragPowerList.Clear();
                m_DragPower = 0;
                return;
            }
            if(!m_WasDown)
                return;
            if(SystemInfo.deviceType == DeviceType.Handheld) {
                m_Diference = m_Camera.ScreenToWorldPoint(Input.GetTouch(touchID).position) - m_CameraStartPosition;
            } else {
                m_Diference = m_Camera.ScreenToWorldPoint(Input.mousePosition) - m_CameraStartPosition;
            }

            // Absolute mouse X motion goes into a 30-sample window, and the clamped average
            // becomes the share of the distance covered per second times m_MoveSpeed; e.g.
            // distance 2, speed 10, dt 0.016 and power 0.5 give a step of 0.16.
            AddDragPower(Mathf.Abs(Input.GetAxis("Mouse X")));
            m_DragPower = GetAverageDragPower();
            // Only the horizontal part of the drag is used, so the camera never moves vertically
            // here.
            m_Diference.y = m_Diference.z = 0;
            
            m_DragPower = Mathf.Clamp01(m_DragPower);

            // Soft limiting lets the camera overshoot by m_SoftOffset while the pointer is held;
            // Update pulls it back with hard limits after release.
            Vector3 pos = LimitPosition(m_Camera.transform.position - m_Diference, true);

            m_Camera.transform.position = Vector3.MoveTowards(m_Camera.transform.position,pos,Vector2.Distance(m_Camera.transform.position,pos) * m_MoveSpeed * Time.deltaTime * m_DragPower);
        }

        // Clearing m_WasDown is what lets Update start the inertia motion.
        if(up) {
            m_WasDown = false;
        }
    }

    /// <summary>
    /// 특정 위치 상황에 따른 드래그시의 움직임 제한
    /// </summary>
    public void ProcessDragToEgdes() {
        // A pointer inside the outer fifteenth of the screen (128 px of 1920) slides the camera
        // toward that side's bound at m_MoveSpeed units per second.
        if(Input.mousePosition.x < Screen.width/15f) {
            m_Camera.transform.position = Vector3.MoveTowards(m_Camera.transform.position, new Vector3(m_MinX + m_Camera.orthographicSize * m_CameraRatio, m_Camera.transform.position.y, m_Camera.transform.position.z), m_MoveSpeed * Time.deltaTime);
        } else if(Input.mousePosition.x > Screen.width - (Screen.width/15f)) {
            m_Camera.transform.position = Vector3.MoveTowards(m_Camera.transform.position, new Vector3(m_MaxX - m_Camera.orthographicSize * m_CameraRatio, m_Camera.transform.position.y, m_Camera.transform.position.z), m_MoveSpeed * Time.deltaTime);
        }
    }

    /// <summary>
    /// 카메라가 화면밖으로 나가지 못하도록 제한을 겁니다.
    /// </summary>
    /// <param name="pos">Position.</param>
    /// <param name="soft">If set to <c>true</c> soft.</param>
    public Vector3 LimitPosition(Vector3 pos, bool soft) {
        // leftEdge and rightEdge are the view's left and right edges. With soft set, the camera may
        // overshoot each bound by m_SoftOffset: with minX -20, half-width 8.89 and offset 1, x is
        // clamped to at least -12.11.
        double leftEdge = (pos.x - m_Camera.orthographicSize * m_CameraRatio + (soft ? m_SoftOffset : 0));
        double rightEdge = (pos.x+ m_Camera.orthographicSize * m_CameraRatio - (soft ? m_SoftOffset : 0));
        // Both clamps test edges computed from the incoming pos, so one call can apply both if the
        // view is wider than the bounds, with the right one applied last.
        if(leftEdge < m_MinX) {
            pos.x = m_MinX + m_Camera.orthographicSize * m_CameraRatio - (soft ? m_SoftOffset : 0);
        }
        if(rightEdge > m_MaxX) {
            pos.x = m_MaxX - m_Camera.orthographicSize * m_CameraRatio + (soft ? m_SoftOffset : 0);
        }

        // Called on every limited move, including from Update, so the hide buttons are pressed or
        // released whenever the view edge comes within 1 unit of a bound.
        if(rightEdge > m_MaxX - 1) {
            JungangJojulja._Instance.RightHideButton.DoDownButton();
        } else {
            JungangJojulja._Instance.RightHideButton.DoUpButton();
        }

        if(leftEdge < m_MinX + 1) {
            JungangJojulja._Instance.LeftHideButton.DoDownButton();
        } else {
            JungangJojulja._Instance.LeftHideButton.DoUpButton();
        }

        return pos;
    }
    
    /// <summary>
    /// Checks the hard bounds only, with no soft offset, and reports true if either edge lies
    /// outside.
    /// </summary>
    public bool IsOutOfScreen(Vector3 pos) {
        double leftEdge = (pos.x - m_Camera.orthographicSize * m_CameraRatio);
        double rightEdge = (pos.x + m_Camera.orthographicSize * m_CameraRatio);
        return (leftEdge < m_MinX || rightEdge > m_MaxX);
    }

    /// <summary>
    /// Returns the same single object and rect whatever m_CurrentFloor is.
    /// </summary>
    public GameObject GetCurrentFloorObject() {
        return  m_FloorObjects;
    }

    public Rect GetCurrentFloorRect() {
        return m_FloorRects;
    }

    /// <summary>
    /// Draws the floor rect outline in the editor's scene view.
    /// </summary>
    void OnDrawGizmos() {
        Gizmos.color = Color.black;
        DrawRect(m_FloorRects);
    }

    void DrawRect(Rect r) {
        Gizmos.DrawLine(new Vector3(r.x, r.y), new Vector3(r.x + r.width, r.y));
        Gizmos.DrawLine(new Vector3(r.x + r.width, r.y), new Vector3(r.x + r.width, r.y + r.height));
        Gizmos.DrawLine(new Vector3(r.x, r.y + r.height), new Vector3(r.x + r.width, r.y + r.height));
        Gizmos.DrawLine(new Vector3(r.x, r.y), new Vector3(r.x, r.y + r.height));
    }

    /// <summary>
    /// Finds the camera under the grandparent if Init has not run yet, then puts it at local x 6 or
    /// -6.
    /// </summary>
    public void SetFloorSide(bool right) {
        if(m_Camera == null) {
            m_Camera = transform.parent.parent.Find("Main Camera").GetComponent<Camera>();
        }
        m_Camera.transform.localPosition = new Vector3((right) ? 6 : -6, m_Camera.transform.localPosition.y, m_Camera.transform.localPosition.z);
    }



    /// <summary>
    /// Activates the current floor.
    /// </summary>
    /// <param name="num">Number.</param>
    void ActivateCurrentFloor(int num) {
        // num is not used; the single floor object is always activated.
        m_FloorObjects.SetActive(true);
    }

    /// <summary>
    /// Deactivates the last floor.
    /// </summary>
    /// <param name="num">Number.</param>
    void DeactivateLastFloor(int num) {
        // num is not used; the single floor object is always deactivated.
        m_FloorObjects.SetActive(false);
    }

    /// <summary>
    /// A rolling window of the last 30 samples, kept the same way as a queue.
    /// </summary>
    void AddDragPower(float value) {
        if(m_DragPowerList.Count >= 30) {
            for(int i = 0; i < m_DragPowerList.Count - 1; i++) {
                m_DragPowerList[i] = m_DragPowerList[i + 1];
            }
            m_DragPowerList[29] = value;
        } else {
            m_DragPowerList.Add(value);
        }
    }

    float GetAverageDragPower() {
        float sum = 0;
        for(int i = 0; i < m_DragPowerList.Count; i++) {
            sum += m_DragPowerList[i];
        }
        // An average of exactly zero gives 1, so a drag with no mouse X motion still moves at full
        // rate; it is only called after AddDragPower, so the count is at least one.
        return ((sum / m_DragPowerList.Count) != 0) ? sum / m_DragPowerList.Count : 1;
    }

    /// <summary>
    /// 층을 변경합니다
    /// </summary>
    /// <param name="level"> 층 </param>
    /// <param name="delay"> 딜레이 </param>
    public void SwitchLevel(int level, float delay) {
        int beforeFloor = m_CurrentFloor;
        
        // A zero-duration tween snaps the camera to m_StartCamX, at its height above the floor on the
        // current floor (floors lie 10 plus floorLineWidth apart, as ChangeFloor moves). The scroll
        // bounds are then taken from m_FloorRects.
        m_Tween = TweenPosition.Begin(m_Camera.gameObject,0,new Vector3(m_StartCamX, m_Camera.transform.position.y % (10f + floorLineWidth) + (10f + floorLineWidth) * m_CurrentFloor, m_Camera.transform.position.z));
        // Zeroing the power stops any inertia in Update, and the new scroll bounds span the floor
        // rect's x range.
        m_DragPower = 0;
        m_MinX = m_FloorRects.x;
        m_MaxX = m_FloorRects.x + m_FloorRects.width;
        EventDelegate.Set(m_Tween.onFinished, delegate {
        });
	}

    public void ElevaChangeFloor(int floor, float delay = -1) {
    }

    public void ChangeFloor(bool isUp, float delay) {
        // Tweens the camera one floor up or down over delay seconds with ease-in-out, e.g. 10.5
        // units for floorLineWidth 0.5; m_CurrentFloor is not changed here.
        m_Tween = TweenPosition.Begin(m_Camera.gameObject, delay, new Vector3(m_Camera.transform.position.x, m_Camera.transform.position.y + (10f + floorLineWidth) * (isUp ? 1 : -1), m_Camera.transform.position.z));
        m_Tween.method = UITweener.Method.EaseInOut;
        EventDelegate.Set(m_Tween.onFinished, delegate {
            
        });
    }

}

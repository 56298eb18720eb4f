using UnityEngine;

/// <summary>
/// The character selection panel in the bottom GUI band, seen through its own camera. While it is
/// open, dragging in the band scrolls that camera sideways, and a character held out of the band
/// enters the level.
/// </summary>
public class CharSelectionJojulja : MainComponent
{
    public bool m_Opened;

    public Camera m_Camera;

    /// <summary>
    /// Range of the panel camera's x.
    /// </summary>
    public float m_MinX;
    public float m_MaxX;

    bool m_Scrolling;
    Vector3 m_LastPointer;

    /// <summary>
    /// Called with the mouse (touchID -1) or a touch index. A press that grabbed an object does not
    /// scroll.
    /// </summary>
    public void CameraProcess(bool down, bool hold, bool up, int touchID = -1)
    {
        IpryuckJojulja inputs = JungangJojulja._Instance.m_Inputs;
        Vector3 pointer = touchID < 0 ? Input.mousePosition : (Vector3)Input.GetTouch(touchID).position;

        if (down)
        {
            BaneungMulchae[] grabbed = inputs.m_Components[touchID < 0 ? 0 : touchID];
            m_Scrolling = m_Opened && inputs.IsInGUIArea() && (grabbed == null || grabbed.Length == 0);
            m_LastPointer = pointer;
        }

        if (hold && m_Scrolling)
        {
            // Screen pixels to world units of the orthographic panel camera.
            float dx = (pointer.x - m_LastPointer.x) * 2f * m_Camera.orthographicSize / Screen.height;
            Vector3 pos = m_Camera.transform.position;
            pos.x = Mathf.Clamp(pos.x - dx, m_MinX, m_MaxX);
            m_Camera.transform.position = pos;
            m_LastPointer = pointer;
        }

        GameObject held = inputs.m_CurrentObject[touchID < 0 ? 0 : touchID];
        Juingong character = held == null ? null : held.GetComponent<Juingong>();
        if (hold && character != null && character.m_InGUI && !inputs.IsInGUIArea(character.transform.position, true))
        {
            // Same point under the finger, seen through the main camera now.
            character.m_InGUI = false;
            character.transform.parent = JungangJojulja._Instance.CharInitHolder;
            character.m_StartDragOffset = inputs.GetWorldPos(touchID >= 0, touchID, m_Camera) - character.transform.position;
            character.transform.position = inputs.GetWorldPos(touchID >= 0, touchID, Camera.main) - character.m_StartDragOffset;
            character.EnableOrder(true);
            character.m_CanOrderWhileDragging = true;
        }

        if (up)
            m_Scrolling = false;
    }

    /// <summary>
    /// The panel's GUI button: opens or closes it.
    /// </summary>
    public void PushButton()
    {
        m_Opened = !m_Opened;
    }
}

/*
 * Adds dragging to BaneungMulchae: pressing stores where the pointer grabbed the object, each stay
 * tick moves the object to follow the pointer, and releasing ends the drag, re-orders its layer
 * and checks for an elevator. When m_CanDrag is false, the object neither stores an offset nor
 * moves.
 */
using UnityEngine;

public class EdongMulchae : BaneungMulchae
{
    public bool m_LockPickPosition;

    [HideInInspector]
    public bool m_IsDraggable;
    public Vector3 m_StartDragOffset;

    public bool m_CanDrag = true;
    public bool m_CanOrderWhileDragging = true;

    public Vector3 m_PickOffset = new Vector3(0, 0.2f, 0);

    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);

        if (!m_CanDrag)
        {
            return;
        }

        m_IsDraggable = true;
        // Keeping the grab offset stops the object's pivot from jumping to the pointer.
        m_StartDragOffset = Camera.main.ScreenToWorldPoint(mousePosition) - transform.position;
    }

    public override void ActionUp(Vector3 mousePosition)
    {
        base.ActionUp(mousePosition);
        // Runs before the m_CanDrag check, so even objects that cannot be dragged can be attached
        // to an elevator's rig.
        IsInElevator();
        if (!m_CanDrag)
        {
            return;
        }

        m_IsDraggable = false;
        if (m_CanOrder) 
        {
            OrderObject(ZLayer.Idle);
        }
        m_StartDragOffset = Vector3.zero;
    }

    public override void ActionStay(Vector3 mousePosition)
    {
        ProcessMovement(mousePosition);
    }

    public void IsInElevator()
    {
        var dir = (Vector2)Vector3.back;
        int layerMask = 1 << LayerMask.NameToLayer("elevator");
        RaycastHit2D[] hits = Physics2D.RaycastAll(m_Bottom.GetCenterPoint(), dir, 5, layerMask);
        foreach (RaycastHit2D hit in hits)
        {
            if (hit.collider.GetComponent<ElevatorHolder>() != null)
            {
                // The object rides the elevator rig until its next press, when the registered Down
                // event returns it to the current level.
                transform.parent = JungangJojulja._Instance.Elevator.rigHolder;
                AddEvent(ActionType.Down, gameObject, () => {
                    transform.parent = JungangJojulja._Instance.sceneJojulja.GetCurLevelTransform();
                }
                ,1);
            }
        }
    }

    public virtual void ApplyDownOffset()
    {
        // m_LockPickPosition keeps the grab offset. Otherwise the fixed m_PickOffset, 0.2 up by
        // default, is added.
        if (m_LockPickPosition)
        {
            transform.position += m_StartDragOffset;
        }
        else
        {
            transform.position += m_PickOffset;
        }
    }

    protected virtual void ProcessMovement(Vector3 mousePosition)
    {
        if (!m_CanDrag)
        {
            return;
        }

        Vector3 pos = Camera.main.ScreenToWorldPoint(mousePosition) - m_StartDragOffset;
        Debug.DrawLine(pos, pos + Vector3.up, Color.blue);

        if (m_CanOrderWhileDragging)
        {
            Vector3 floorPos = GetOrderedPosition(pos, ZLayer.Selected, m_Floor);
            // Z is forced to -17 while dragging, whatever GetOrderedPosition returned for it.
            floorPos.z = -17;
            transform.position = floorPos;
        }
        else
        {
            transform.position = pos;
        }
    }
}

/*
 * Gives an object a z depth from its x,y place inside the camera controller's floor rectangle,
 * after clamping x,y so its collider stays inside that rectangle. OrderObject passes the current
 * position to GetOrderedPosition. That method takes the rectangle's corners from GetCorners,
 * clamps with LimitColliderBounds and maps the object's bottom point to a depth. Start caches the
 * camera controller and ObjectBottom, then orders the object on the Idle layer only when
 * m_CanOrder and m_DontUseGravityOnStart are both true. The floor and the ordering flag are
 * written to every SunserMulchae component on the same game object, so sibling components stay in
 * step.
 */
using UnityEngine;

public class SunserMulchae : MonoBehaviour {

    ///<summary>floor 1,2,3,4</summary>

    public int m_PFloor = -1;

    /// <summary>
    /// Setting it writes the value to every SunserMulchae component on this game object, this one
    /// included.
    /// </summary>
    public int m_Floor
    {
        get
        { return m_PFloor; }
        set
        {
            foreach (SunserMulchae m in gameObject.GetComponents<SunserMulchae>())
                m.m_PFloor = value;

            m_PFloor = value;
        }
    }

    private CamJojulja m_PrivateCameraControll;

    /// <summary>
    /// On a read while unset, it fills itself from JungangJojulja._Instance.m_Camera.
    /// </summary>
    public CamJojulja m_CameraControll
    {
        get
        {
            if (m_PrivateCameraControll == null)
                m_PrivateCameraControll = JungangJojulja._Instance.m_Camera;

            return m_PrivateCameraControll;
        }
        set
        { m_PrivateCameraControll = value; }
    }
        
    public bool m_CanOrder = true;

    public bool m_DontUseGravityOnStart = true;

    private ObjectBottom m_PrivateBottom;

    /// <summary>
    /// On the first read while unset, it looks up ObjectBottom with GetComponent.
    /// GetOrderedPosition needs it for the m_Center offset.
    /// </summary>
    public ObjectBottom m_Bottom
    {
        get
        {
            if (m_PrivateBottom == null)
                m_PrivateBottom = GetComponent<ObjectBottom>();

            return m_PrivateBottom;
        }
        set
        {
            m_PrivateBottom = value;
        }
    }

    virtual protected void Start()
    {
        m_CameraControll = JungangJojulja._Instance.m_Camera;

        m_Bottom = GetComponent<ObjectBottom>();

        // When either flag stops ordering here, the object keeps the z it had in the scene.
        if (!m_CanOrder || ! m_DontUseGravityOnStart) return;

        OrderObject(ZLayer.Idle);
    }

    /// <summary>
    /// 스스로를 포지션에 따라 재배치합니다
    /// </summary>
    public void OrderObject(ZLayer layer)
    {
        transform.position = GetOrderedPosition(transform.position, layer, m_Floor);
    }

    public void EnableOrder(bool value)
    {
        foreach (SunserMulchae m in gameObject.GetComponents<SunserMulchae>())
            m.m_CanOrder = value;

        m_CanOrder = value;
    }

    /// <summary>
    /// 주어진 벡터와 레이어에 따라 Ordered position 을 불러옴
    /// </summary>

    public Vector3 GetOrderedPosition(Vector3 v, ZLayer layer, int floor)
    {
        if (floor == -1) FindFloor(v);

        // GetCorners returns the single m_FloorRects rectangle whatever floor is passed, so every
        // floor gets the same bounds.
        Vector3[] maxmins = GetCorners(v, m_Floor);

        // Only x and y are clamped; z is replaced below.
        v = LimitColliderBounds(v, maxmins);

        // The clamped position is what gets returned. Depth, though, is measured from the bottom
        // point, which is offset by m_Bottom.m_Center.
        Vector3 toRet = v;
        v += m_Bottom.m_Center;

        Vector2 ratio = new Vector2(
            (v.x - maxmins[0].x) / (maxmins[1].x - maxmins[0].x),
            (v.y - maxmins[0].y) / (maxmins[1].y - maxmins[0].y)
            );

        ratio = new Vector2(
            1f - ratio.x,
            1f - ratio.y
            );

        // Example: with the bottom point at the rectangle's lower-left corner the ratios are
        // (1,1), so z = -4 - 10 = -14. At the upper-right corner they are (0,0), so z = 0. Each
        // step of the layer value subtracts 5 more, so a layer worth 1 at the upper-right gives
        // -5.
        float newZ = (float)(ratio.x * -4d + ratio.y * -10d) - (int)layer * 5;

        return new Vector3(toRet.x, toRet.y, newZ);
    }
    /// <summary>
    /// 주어진 벡터와 미니멈와 맥시멈이 있을 때 범주 안에 가둠
    /// </summary>
    public Vector3 LimitCameraBounds(Vector3 pos, Vector3[] vs)
    {
        // vs[0] is the minimum corner and vs[1] the maximum; z passes through unchanged.
        pos.x = Mathf.Clamp(pos.x, vs[0].x, vs[1].x);
        pos.y = Mathf.Clamp(pos.y, vs[0].y, vs[1].y);

        return pos;
    }

    public Vector3 LimitColliderBounds(Vector3 pos, Vector3[] vs)
    {
        Collider2D col = GetComponent<Collider2D>();

        // Without a Collider2D, the position comes back unclamped.
        if (col == null) return pos;

        // The collider's half size narrows the range, so its edges stay inside the rectangle.
        pos.x = Mathf.Clamp(pos.x, vs[0].x + col.bounds.extents.x, vs[1].x - col.bounds.extents.x);
        // pos is a transform position but the bounds surround the collider, so the y range is
        // shifted by the gap between the transform and the collider center.
        pos.y = Mathf.Clamp(pos.y,
            vs[0].y + col.bounds.extents.y + (transform.position.y - col.bounds.center.y),
            vs[1].y - col.bounds.extents.y + (transform.position.y - col.bounds.center.y));
        //pos.z 넣으면 안됨
        return pos;
    }
    
    public void FindFloor(Vector3 position)
    {
        if (m_CameraControll.m_FloorRects.Contains(position))
        {
        }
    }

    /// <summary>
    /// 해당 플로어 층에 대한 우상단, 좌하단 좌표를 구함
    /// </summary>
    public Vector3[] GetCorners(Vector3 position, int floor)
    {
        // Returns the lower-left and upper-right corners of m_FloorRects with z set to 0. The
        // position and floor arguments are not read.
        return new Vector3[]{
            new Vector3(m_CameraControll.m_FloorRects.x, 
            m_CameraControll.m_FloorRects.y, 0),

            new Vector3(m_CameraControll.m_FloorRects.x + this.m_CameraControll.m_FloorRects.width, 
            m_CameraControll.m_FloorRects.y + this.m_CameraControll.m_FloorRects.height, 0)
        };
    }
}

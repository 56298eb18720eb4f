/*
 * Turns a 2D position into a depth value from where it sits inside the camera's floor rect and
 * from its layer. Init must run before GetOrderedPosition, because GetCorners reads the rect
 * through the camera controller that Init stores.
 */
using UnityEngine;


public class Zorder : MainComponent
{

    public CamJojulja m_CameraControll;

    public override void Init()
    {
        m_CameraControll = JungangJojulja._Instance.m_Camera;
    }

    /// <summary>
    /// Clamps x and y into the rect and normalizes them to 0..1. It then inverts them, so the low
    /// corner maps to 1 and the high corner to 0. For example, at the low corner on layer 0, z = -4
    /// - 10 = -14, and at the high corner z = 0.
    /// </summary>
    public Vector3 GetOrderedPosition(Vector3 v, ZLayer layer, int floor = 0)
    {
        Vector3[] corners = GetCorners(v, floor);
        v.x = Mathf.Clamp(v.x, corners[0].x, corners[1].x);
        v.y = Mathf.Clamp(v.y, corners[0].y, corners[1].y);

        // A zero-width or zero-height rect divides by zero here and gives non-finite values.
        Vector2 offset = new Vector2((v.x - corners[0].x) / (corners[1].x - corners[0].x),
                                     (v.y - corners[0].y) / (corners[1].y - corners[0].y));

        offset = new Vector2(1 - offset.x, 1 - offset.y);

        // At the rect centre on Selected this gives -2 - 5 - 5 = -12. Position spans 14 units while
        // layers step by 5, so position can outweigh layer.
        float zOrder = (float)(offset.x * (-4d) + offset.y * (-10d)) - ((int)layer) * 5;
        return new Vector3(v.x, v.y, zOrder);
    }

    /// <summary>
    /// Builds both corners from the rect alone; the position and floor arguments do not affect the
    /// result.
    /// </summary>
    public Vector3[] GetCorners(Vector3 position, int floor = 0)
    {
        return new Vector3[] { new Vector3(m_CameraControll.m_FloorRects.x,
                                          m_CameraControll.m_FloorRects.y, 0),
                                new Vector3(m_CameraControll.m_FloorRects.x + m_CameraControll.m_FloorRects.width,
                                          m_CameraControll.m_FloorRects.y + m_CameraControll.m_FloorRects.height, 0) };
    }
}

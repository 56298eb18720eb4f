/*
 * Describes a horizontal base segment offset by m_Center from the transform, m_Width wide, and
 * returns its left, centre or right point in world space.
 */
using UnityEngine;

public class ObjectBottom : MonoBehaviour {

	public Vector3 m_Center;
	public float m_Width = 0.5f;
	public float m_Height = 0.5f;

	public Vector3 GetRightSidePoint()
	{
		return transform.position + m_Center + Vector3.right * m_Width / 2.0f;
	}

	public Vector3 GetLeftSidePoint()
	{
		return transform.position + m_Center - Vector3.right * m_Width / 2.0f;
	}

	public Vector3 GetCenterPoint()
	{
		return transform.position + m_Center;
	}

	/// <summary>
	/// 0, 1 and 2 give left, centre and right; any other index gives the world origin. With
	/// position (2,0,0), a zero m_Center and a width of 0.5, index 0 gives (1.75,0,0).
	/// </summary>
	public Vector3 GetPointByIndex(int i)
	{
		switch(i)
		{
		case 0:
			return GetLeftSidePoint();
		case 1:
			return GetCenterPoint();
		case 2:
			return GetRightSidePoint();
		default:
			return Vector3.zero;
		}
	}

	void OnDrawGizmos()
	{
		Gizmos.color = Color.black;
		Gizmos.DrawLine(transform.position + m_Center, transform.position + m_Center + Vector3.right * m_Width / 2.0f);
		Gizmos.DrawLine(transform.position + m_Center, transform.position + m_Center - Vector3.right * m_Width / 2.0f);
	}
}

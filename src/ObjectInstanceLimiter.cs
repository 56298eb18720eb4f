using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the grabbed originals in m_FruitList; past m_MaxCount the oldest is destroyed.
/// </summary>
public class ObjectInstanceLimiter : MonoBehaviour {

	public int m_MaxCount = 10;

	public List<GameObject> m_FruitList = new List<GameObject>();
	
	public void AddInstance(GameObject g)
	{
		m_FruitList.Add(g);
		if (m_FruitList.Count > m_MaxCount)
		{
			Destroy(m_FruitList[0]);
			m_FruitList.RemoveAt(0);
		}
	}
}

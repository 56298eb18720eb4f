using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// m_MaxCount and m_FruitList are not read by AddInstance.
/// </summary>
public class ObjectInstanceLimiter : MonoBehaviour {

	public int m_MaxCount = 10;

	public List<GameObject> m_FruitList = new List<GameObject>();
	
	public void AddInstance(GameObject g)
	{
	}
}

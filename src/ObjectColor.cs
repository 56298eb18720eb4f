/*
 * Holds the colour MouthOpen passes to the Eat face; it defaults to white.
 */
using UnityEngine;

public class ObjectColor : MonoBehaviour {

	public Color m_Color = Color.white;

}

/*
 * A MonoBehaviour whose Start and Update are empty, so it adds no behavior.
 */
using UnityEngine;

public class DeskLampLight : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}

/*
 * Food that can be dropped into an open microwave. While it is dragged, ActionStay searches nearby
 * colliders; over an object named MicroWave with an open door, it turns off gravity and ordering
 * on the ArmsUpMount. On release, the food is parented to that microwave's holder. Grabbing it
 * again restores both flags and moves it back under the current level.
 */
using UnityEngine;

public class PantryFood : BaneungMulchae {

	bool isInMicroWave;
	Transform targetCollider;

	public float particleSize = 1.0f;

	public override void ActionStay (Vector3 mousePosition)
	{
		// Flags are reset on every call, so moving away from the microwave restores gravity and
		// ordering.
		isInMicroWave = false;
		GetComponent<ArmsUpMount>().m_UseGravity = true;
		GetComponent<ArmsUpMount>().m_CanOrder = true;

		// A zero-distance cast only tests overlap within radius 1 of the current position; when
		// several match, the last MicroWave hit wins.
		RaycastHit2D[] rhit = Physics2D.CircleCastAll(transform.position, 1.0f, Vector2.zero, 0);
		for(int i = 0 ; i < rhit.Length ; i++)
		{
			if(rhit[i].collider.transform.name == "MicroWave")
			{
				isInMicroWave = true;
				targetCollider = rhit[i].collider.transform;
				if(targetCollider.GetComponent<MicroWave>().microWaveDoor.isOpen == true)
				{
					GetComponent<ArmsUpMount>().m_UseGravity = false;
					GetComponent<ArmsUpMount>().m_CanOrder = false;
				}
			}
		}		
		base.ActionStay (mousePosition);
	}

	public override void ActionUp (Vector3 mousePosition)
	{
		if(targetCollider != null)
		{
			MicroWave microWave = targetCollider.transform.GetComponent<MicroWave>();
			if(microWave.microWaveDoor.isOpen == true)
			{
				if(isInMicroWave)
				{
					transform.parent = microWave.holder;
					// Keeps its x position inside the holder and zeroes y and z.
					transform.localPosition = new Vector3(transform.localPosition.x, 0, 0);
				}
			}
		}
		base.ActionUp (mousePosition);
	}

	public override void ActionDown (Vector3 mousePosition)
	{
		GetComponent<ArmsUpMount>().m_UseGravity = true;
		GetComponent<ArmsUpMount>().m_CanOrder = true;

		transform.parent = JungangJojulja._Instance.sceneJojulja.GetCurLevelTransform();
		isInMicroWave = false;
		targetCollider = null;
		base.ActionDown (mousePosition);
	}
}

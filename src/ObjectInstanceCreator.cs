/*
 * On the first grab, the grabbed object leaves a copy behind. The copy takes its name, parent,
 * scale and start position but stays hidden and undraggable. The original is registered with the
 * parent's ObjectInstanceLimiter and gets sorting order and gravity.
 */
using UnityEngine;

public class ObjectInstanceCreator : BaneungMulchae {

	public bool m_ResetRotation;
	
	[HideInInspector]
	public bool m_Dublicated;

	protected ObjectInstanceLimiter m_Parent;

	private Vector3 initPos;
	
	public void Start()
	{
		initPos = transform.localPosition;
	}

	public override void ActionDown (Vector3 mousePosition)
	{
		base.ActionDown (mousePosition);
		if(m_Dublicated == false)
		{
			CreateInstance();
		}
	}
	
	protected virtual void CreateInstance()
	{
		// Cloning happens before m_Dublicated is set, so the copy starts with it false and spawns
		// its own copy when it is first grabbed.
		GameObject go = Instantiate(this.gameObject, transform.position, transform.rotation);
		go.name = this.gameObject.name;
		go.transform.SetParent(this.gameObject.transform.parent);
		go.transform.localScale = this.gameObject.transform.localScale;

		go.transform.localPosition = initPos;
		go.transform.GetComponent<SpriteRenderer> ().enabled = false;
		go.GetComponent<JungryuckMulchae>().m_IsDraggable = false;
		// This reset rotates the original being dragged, not the copy.
		if(m_ResetRotation) transform.localRotation = Quaternion.identity;
		
		if(m_Parent == null)
		{
			m_Parent = transform.parent.GetComponent<ObjectInstanceLimiter>();
		}
		m_Parent.AddInstance(gameObject);

		m_Dublicated = true;

		EnableOrder(true);

		GetComponent<SpriteRenderer>().enabled = true;
		GetComponent<JungryuckMulchae> ().EnableGravity (true);
	}

}

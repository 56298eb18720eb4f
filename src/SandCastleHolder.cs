/*
 * Stacks pieces. A snapped object is passed down the chain of SandCastleHolders, each being the
 * first child of the last. It lands on the first holder with no children, so each new piece sits
 * on top of the stack.
 */
using UnityEngine;

public class SandCastleHolder : SnapperHolder
{
	public GameObject cornObject;

	public bool isPink;

	/// <summary>
	/// Left empty, so only the placement in MoveToHolder happens.
	/// </summary>
	public override void OnSnapped(GameObject g)
	{
	}

	protected override void MoveToHolder(GameObject g, Vector3 offset = default(Vector3), bool withSound = true)
	{
		this.FindParent(g);
	}

	public void FindParent(GameObject g)
	{
		// An empty holder takes the piece and shrinks it to 0.8 of its scale. The piece is raised
		// by its ObjectBottom width, and a 0-second tween places it at once.
		if (base.transform.childCount == 0)
		{
			g.transform.SetParent(base.transform);
			g.transform.localScale *= 0.8f;
			TweenPosition.Begin(g, 0f, Vector3.zero + new Vector3(0f, g.GetComponent<ObjectBottom>().m_Width * 1f, -0.05f));
			JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Bang);
			JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, base.transform.position + new Vector3(0f, 0f, -4f), 2f);
		}
		else if (base.transform.GetChild(0).GetComponent<SandCastleHolder>() != null)
		{
			base.transform.GetChild(0).GetComponent<SandCastleHolder>().FindParent(g);
		}
	}
}

/*
 * Spawns particle prefabs picked by casting a ParticleJongryu value to an index into m_Particles,
 * so the enum order must match the order of the array set in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class Particles : MonoBehaviour
{
	public GameObject[] m_Particles;

    public void CreateParticle(ParticleJongryu type, Vector3 pos, float destroy = 2)
    {
        // The spawned copy is handed straight to Destroy with a delay, so it is removed after
        // destroy seconds (2 by default) and no reference is kept.
        Destroy(Instantiate(m_Particles[(int)type], pos, Quaternion.identity), destroy);
    }

    public void CreateParticle(ParticleJongryu type, Vector3 pos, Quaternion rot, float destroy = 2)
    {
        Destroy(Instantiate(m_Particles[(int)type], pos, rot), destroy);
    }

    public void CreateLocalParticle(ParticleJongryu type, Transform trs, bool isInitStart)
    {
        GameObject particle = Instantiate<GameObject>(m_Particles[(int)type]);
        // The local particle is parented to trs and given no timed destroy.
        particle.transform.SetParent(trs);
        particle.transform.localPosition = new Vector3(0, 0, -0.3f);
        // The prefab must carry a ParticleCook component; true calls SetInitStart, false calls
        // SetCooling.
        if(isInitStart)
        {
            particle.GetComponent<ParticleCook>().SetInitStart();
        }
        else
        {
            particle.GetComponent<ParticleCook>().SetCooling();
        }
    }
}

using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaterSoup : BaneungMulchae {
    public ParticleSystem ptc;

    /// <summary>
    /// The base ActionDown is not called, so tapping only plays the sound and the particles.
    /// </summary>
    public override void ActionDown(Vector3 mousePosition)
    {
        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.ReserVationPaper);
        StopAllCoroutines();
        StartCoroutine(EmitPtc());
    }

    /// <summary>
    /// Each tap plays particles for 1 s. A tap during that time starts the second over.
    /// </summary>
    IEnumerator EmitPtc()
    {
        ptc.Play();
        yield return new WaitForSeconds(1);
        
        ptc.Stop();
        yield return null;
    }


}

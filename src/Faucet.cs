using UnityEngine;

/// <summary>
/// A tap a Bucket fills under while the water is on; each tap turns the water on or off.
/// </summary>
public class Faucet : BaneungMulchae
{
    public bool isWaterOn;
    public ParticleSystem ptc;

    public override void ActionDown(Vector3 mousePosition)
    {
        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.FaucetOpen);
        isWaterOn = !isWaterOn;
        if (isWaterOn)
            ptc.Play();
        else
            ptc.Stop();
    }
}

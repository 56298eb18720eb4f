/*
 * Each press plays the SteamTrain sound and toggles the smoke particle system. It starts the smoke
 * when isOn is false and stops it otherwise.
 */
using UnityEngine;

public class TruckBackSmoke : BaneungMulchae {

    public ParticleSystem ptc; 

    bool isOn = false;

    protected override void Start()
    {
        base.Start();
    }

    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);

        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.SteamTrain);

        if( !isOn )
        {
            ptc.Play();
            isOn = true;
        }

        else
        {
            ptc.Stop();
            isOn = false;
        }
 
    }
}

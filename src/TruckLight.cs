/*
 * Each press toggles the truck light. Turning it on plays TruckLightOn and loops m_MusicSound on
 * the attached AudioSource. Turning it off plays TruckLightOff, stops the source and clears its
 * clip. Start caches the Animation and AudioSource that ActionDown relies on.
 */
using UnityEngine;

public class TruckLight : BaneungMulchae {

    public Transform embulanceLightGrpTrs;


    Animation anim;

    bool isOpen = false;

    AudioSource m_Source;

    public AudioClip m_MusicSound;

    protected override void Start()
    {
        base.Start();
        anim = GetComponent<Animation>();

        m_Source = GetComponent<AudioSource>();
    }

    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);

        if (isOpen)
        {
            anim.Play("TruckLightOff");
            isOpen = false;

            m_Source.clip = null;
            m_Source.loop = false;
            m_Source.Stop();

        }

        else
        {
            anim.Play("TruckLightOn");
            isOpen = true;

            m_Source.clip = m_MusicSound;
            m_Source.loop = true;
            m_Source.Play();
        }
    }

}

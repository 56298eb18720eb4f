using UnityEngine;

public class SmallMappe : ArmsUpMount
{
    /// <summary>
    /// Placing an ArmsUpMount-based object on the current press state drives a looping sound, dust
    /// particles and a flipping image. ActionDown starts the dust, loops m_MusicSound and can reset
    /// the scale to m_ManualInitScale. ActionUp stops them and clears the clip. Update turns
    /// mappeImg toward -180 degrees while held and back to 0 otherwise.
    /// </summary>
    bool isStaying = false;

    public Transform mappeImg;

    public ParticleSystem dustPtc;

    AudioSource m_Source;
    public AudioClip m_MusicSound;

    protected override void Start()
    {
        base.Start();

        m_Source = GetComponent<AudioSource>();
    }

    public override void ActionStay(Vector3 mousePosition)
    {
        base.ActionStay(mousePosition);
    }

    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);
        isStaying = true;

        dustPtc.Play();
        m_Source.clip = m_MusicSound;
        m_Source.loop = true;
        m_Source.Play();

        if (m_UseManualInitScale)
            transform.localScale = m_ManualInitScale;

        
    }

    public override void ActionUp(Vector3 mousePosition)
    {
        base.ActionUp(mousePosition);
        isStaying = false;

        dustPtc.Stop();
        m_Source.clip = null;
        m_Source.loop = false;
        m_Source.Stop();
    }

    public void Update()
    {
        Quaternion targetRotation = Quaternion.identity;
        if (isStaying)
            targetRotation = Quaternion.Euler(0, 0, -180f);
        else
            targetRotation = Quaternion.Euler(0, 0, 0);

        // The lerp factor is Time.deltaTime times 15. At 60 fps that is 0.25 of the remaining
        // angle each frame, so the image eases toward its target instead of snapping.
        mappeImg.transform.localRotation = Quaternion.Lerp(mappeImg.transform.localRotation, targetRotation, Time.deltaTime * 15f);
    }
}

/*
 * A mountable towel whose particle system plays from press to release, each step after the base
 * handling.
 */
using UnityEngine;

public class Towel : ArmsUpMount
{

    public ParticleSystem ptc;

    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);

        ptc.Play();
    }

    public override void ActionUp(Vector3 mousePosition)
    {
        base.ActionUp(mousePosition);
        ptc.Stop();
    }
}

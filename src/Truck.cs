/*
 * A truck that plays its TruckAnim clip when pressed. isAnimating stays true for the clip's
 * length, so a press during playback does not restart the clip. The start sound still plays on
 * every press.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Truck : BaneungMulchae {

    Animation anim;

    bool isAnimating = false;

    protected override void Start()
    {
        base.Start();
        anim = GetComponent<Animation>();
    }

    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);

        if (!isAnimating)
        {
            StartCoroutine(TruckAnimCo());
        }

        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.TruckStart);

    }

    public IEnumerator TruckAnimCo()
    {
        anim.Play("TruckAnim");
        isAnimating = true;
        yield return new WaitForSeconds(anim.GetClip("TruckAnim").length);
        isAnimating = false;
        yield return null;
    }
}

/*
 * A two-slot toaster. PutInToast seats a Toast in the first empty holder, turns off the toast's
 * gravity and ordering, and zeroes its local position. DoCook plays the push animation and waits
 * its length plus 2 seconds. It then plays the pop sound, cooks every seated toast, spawns a
 * particle and plays the pull animation. PullUp ends cooking early by cooking at once and popping
 * up. isOn changes only through SetOn and SetOff in the code here.
 */
using UnityEngine;
using System.Collections;

public class Toaster : MonoBehaviour
{

    public Transform holderA;
    public Transform holderB;

    public Animation anim;

    public bool isOn = false;

    public void PutInToast(Transform toastTrs)
    {
        Transform toHolder = null;

        // When both holders are full, toHolder stays null and the toast is left where it is.
        if (holderA.childCount == 0)
            toHolder = holderA;

        else if (holderB.childCount == 0)
            toHolder = holderB;

        if (toHolder != null && toastTrs.GetComponent<Toast>() != null)
        {
            Toast toast = toastTrs.GetComponent<Toast>();

            toastTrs.parent = toHolder;
            toast.m_UseGravity = false;
            toast.m_CanOrder = false;
            toast.transform.localPosition = Vector3.zero;
        }
    }

    public void SetOn()
    {
        isOn = true;
    }

    public void SetOff()
    {
        isOn = false;
    }


    public void DoCook()
    {
        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.ToaterDown);

        StartCoroutine(DoCookCo());
    }

    void DoCookToast()
    {
        // A slot is cooked only when it holds exactly one child and that child has a Toast
        // component.
        if (holderA.childCount == 1 && holderA.GetChild(0).transform.GetComponent<Toast>() != null)
        {
            holderA.GetChild(0).transform.GetComponent<Toast>().DoCook();
        }

            
        if (holderB.childCount == 1 && holderB.GetChild(0).transform.GetComponent<Toast>() != null)
        {
            holderB.GetChild(0).transform.GetComponent<Toast>().DoCook();
        }

    }

    public void PullUp()
    {
        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.ToasterUp);

        // Cancels a pending DoCookCo, so its sound, cooking and pull animation do not also run
        // later.
        StopAllCoroutines();

        DoCookToast();

        anim.Play("ToasterPull");
    }

    IEnumerator DoCookCo()
    {
        anim.Play("ToasterPush");

        // Example: with a 0.5 s push clip, the toasts pop up 2.5 s after the press.
        yield return new WaitForSeconds(anim.GetClip("ToasterPush").length);

        yield return new WaitForSeconds(2f);

        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.ToasterUp);

        DoCookToast();

        JungangJojulja._Instance.m_Particles.CreateParticle(ParticleJongryu.ClothesWear, transform.position + new Vector3(0f, 0.3f, -0.8f), 2f);

        anim.Play("ToasterPull");

        yield return null;
    }
}

/*
 * Runs a coffee machine: each click toggles the lid, and closing it plays the brewing sequence.
 * FillWondu sets the bean state isFilled and UseWondu clears it, and each of them tweens the
 * coffeeWonduTrs part. A brew uses up the beans and pours into CmCup only if cupIsIn and isFilled
 * both hold once the animations end. CoffeeHolder and CoffeeMachineCup keep cupIsIn and CmCup up
 * to date.
 */
using UnityEngine;
using System.Collections;

public class CoffeeMachine : BaneungMulchae
{
    private bool isOpen = false;

    public Transform coffemachineTopTrs;
    public Transform coffeeWonduTrs;
    public bool isFilled = false;
    public Animation anim;
    public CoffeeMachineCup CmCup;
    public Transform particleEmitPos;
    /// <summary>
    /// Starts true, so a brew that runs before any cup has been snapped in or lifted out still
    /// counts the cup as present.
    /// </summary>
    public bool cupIsIn =true;
    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);
        if (isOpen)
        {
            JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.MicrowaveClose);
            isOpen = false;
            StartCoroutine(CloseCo());
        }
        else
        {
            JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.MicrowaveOpen);
            isOpen = true;
            StartCoroutine(OpenCo());
        }
    }

    public void FillWondu()
    {
        isFilled = true;
        TweenPosition.Begin(coffeeWonduTrs.transform.gameObject, 0.3f, new Vector3(0, 0.17f, 0));
        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.CoffeeBean);
    }
    public void UseWondu()
    {
        isFilled = false;
        TweenPosition.Begin(coffeeWonduTrs.transform.gameObject, 0.3f, new Vector3(0, 0, 0));
    }

    IEnumerator OpenCo()
    {

        anim.Play("CoffeMachineOpen");
        yield return null;
    }

    IEnumerator CloseCo()
    {

        anim.Play("CoffeMachineClose");
        // Waiting for each clip's length keeps the using animation and its sounds from starting
        // before the lid has closed.
        yield return new WaitForSeconds(anim.GetClip("CoffeMachineClose").length);
        anim.Play("CoffeMachineUsing");
        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.CoffeeMachine);
        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.WaterPouring);
        yield return new WaitForSeconds(anim.GetClip("CoffeMachineUsing").length);
        if(cupIsIn)
        {
            if (isFilled)
            {
                UseWondu();
                if (CmCup != null)
                {
                    // Runs 60 steps of at least 0.01 s each. CoffeeMachineCup.FillUp adds 1/60 of
                    // the cup's capacity per call, so one brew fills an empty cup.
                    for (int i = 0; i < 60; i++)
                    {
                        yield return new WaitForSeconds(0.01f);
                        CmCup.FillUp();
                    }
                }

            }
        }
        yield return null;
    }
}

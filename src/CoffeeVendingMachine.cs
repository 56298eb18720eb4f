/*
 * Dispenses a cup prefab into the child named holder, slides it into place and fills it in seven
 * steps.
 */
using UnityEngine;
using System.Collections;

public class CoffeeVendingMachine : BaneungMulchae
{
    private Transform holder;
    protected override void Start()
    {
        base.Start();
        holder = transform.Find("holder");
    }
    public void EmitObject(GameObject emObj)
    {
        StartCoroutine(EmitObjCo(emObj));
    }

    IEnumerator EmitObjCo(GameObject emObj)
    {
        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.WaterpurifrierBeep);
        // The prefab is spawned at holder's origin at 1.3 scale and then tweened 0.6 down. The 0.5
        // s wait lets that 0.3 s slide finish first.
        GameObject cup = Instantiate(emObj, holder);
        cup.transform.localPosition = Vector3.zero;
        cup.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        TweenPosition.Begin(cup, 0.3f, new Vector3(0, -0.6f, 0));
        yield return new WaitForSeconds(0.5f);
        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.CoffeeMachine);
        for (int i = 0; i < 7; i++)
        {
            // The prefab must carry a VendingCoffeCup component, or GetComponent returns null
            // here.
            cup.GetComponent<VendingCoffeCup>().FillUp();
            yield return new WaitForSeconds(0.1f);
        }

        yield return null;
    }
}

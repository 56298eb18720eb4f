/*
 * Runs a dispensing sequence. The machine blinks lightObj twice, lights every child of
 * "ButtonOnImg" for 0.5 s and plays a drop sound. It then spawns a copy of emObj under the
 * "holder" child and slides it down. The spawn comes about 1.3 s after EmitObject is called, and
 * each call runs its own independent coroutine. holder is found in Start, so Start must run before
 * the first emit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VendingMachine : BaneungMulchae {
    private Transform holder;

    protected override void Start()
    {
        base.Start();
        holder = transform.Find("holder");
    }

    public void EmitObject(GameObject emObj, GameObject lightObj)
    {
        StartCoroutine(EmitObjCo(emObj, lightObj));
    }

    IEnumerator EmitObjCo(GameObject emObj, GameObject lightObj)
    {
        // Alpha toggles 0, 1, 0, 1 with 0.2 s between steps, so the light ends visible after 0.8
        // s.
        lightObj.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        yield return new WaitForSeconds(0.2f);
        lightObj.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(0.2f);
        lightObj.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        yield return new WaitForSeconds(0.2f);
        lightObj.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(0.2f);

        // Every child of "ButtonOnImg" needs a SpriteRenderer; they go fully opaque together and
        // fully transparent again 0.5 s later.
        for(int i = 0; i < transform.Find("ButtonOnImg").childCount; i++)
        {
            transform.Find("ButtonOnImg").GetChild(i).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
        }
        yield return new WaitForSeconds(0.5f);

        for (int i = 0; i < transform.Find("ButtonOnImg").childCount; i++)
        {
            transform.Find("ButtonOnImg").GetChild(i).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        }

        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.VendingDrop);
        // The copy starts at the holder's origin at 1.3 scale, then TweenPosition moves its local
        // position to (0, -0.6, 0) over 0.3 s.
        GameObject emitObj = Instantiate(emObj, holder);
        emitObj.transform.localPosition = Vector3.zero;
        emitObj.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);

        TweenPosition.Begin(emitObj, 0.3f, new Vector3(0, -0.6f, 0));
        yield return null;
    }


}

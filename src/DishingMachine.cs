/*
 * Takes a plate dropped on it and drives it 4 local units along x while sweeping the trail child
 * from x -6 to 3, then destroys the plate after 2 s.
 */
using UnityEngine;
using System.Collections;

public class DishingMachine : SnapperHolder
{
    private Transform trail;
    protected override void Start()
    {
        base.Start();
        trail = transform.Find("dishingMachineTrail");
    }

    public void Dishing(GameObject go)
    {
        StartCoroutine(DishingCo(go));
        StartCoroutine(DelayDeleteCo(go));
    }

    IEnumerator DishingCo(GameObject go)
    {
        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Dishing);
        go.GetComponent<ArmsUpMount>().enabled = false;
        // Local z is fixed at 0.35 before the tween starts, so the slide runs at that depth.
        go.transform.localPosition = new Vector3(go.transform.localPosition.x, go.transform.localPosition.y, 0.35f);
        TweenPosition.Begin(go, 2f, new Vector3(go.transform.localPosition.x + 4, go.transform.localPosition.y, go.transform.localPosition.z));
        trail.localPosition = new Vector3(-6, trail.localPosition.y, trail.localPosition.z);
        TweenPosition.Begin(trail.gameObject, 2, new Vector3(3, trail.transform.localPosition.y, trail.transform.localPosition.z));
        yield return null;
    }

    IEnumerator DelayDeleteCo(GameObject go)
    {
        // Two seconds matches both tweens, so the plate is destroyed just as its slide ends.
        yield return new WaitForSeconds(2);
        Destroy(go);
        yield return null;
    }
}

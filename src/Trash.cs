/*
 * A bin that deletes items dropped on it. When a pressed ArmsUpMount enters its trigger, the bin
 * registers an Up action on the item that trashes it on release. If the item leaves the trigger
 * while still pressed, that action is removed. Trashing plays a sound, sets the item's local z to
 * 0.35 and destroys it two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Trash : BaneungMulchae
{

    protected void OnTriggerEnter2D(Collider2D c)
    {
        ArmsUpMount item = c.GetComponent<ArmsUpMount>();
        if (item != null && item.m_Pressed)
            item.AddEvent(ActionType.Up, gameObject, () => Trashing(item.gameObject), 1);
    }

    protected void OnTriggerExit2D(Collider2D c)
    {
        ArmsUpMount item = c.GetComponent<ArmsUpMount>();
        if (item != null && item.m_Pressed)
            item.RemoveEvent(ActionType.Up, gameObject);
    }

    public void Trashing(GameObject go)
    {
        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Trash);

        go.transform.localPosition = new Vector3(go.transform.localPosition.x, go.transform.localPosition.y, 0.35f);

        StartCoroutine(DelayDeleteCo(go));

    }

    IEnumerator DelayDeleteCo(GameObject go)
    {
        yield return new WaitForSeconds(2f);
        Destroy(go);

        yield return null;
    }
}

/*
 * A plate that can be snapped into holders and is sent through a DishingMachine when released over
 * one. Picking it up marks it isUnlocked, which DishesSnapper requires before food can land on it.
 * EatFinished clears the food objects under the foods child.
 */
using UnityEngine;
using System.Collections;

public class DishesHolder : SnapperHolder
{
    public Vector3 pickedPos;
    public bool isUnlocked;
    public override void ActionUp(Vector3 mousePosition)
    {
        base.ActionUp(mousePosition);
        // A 1×1 box at the plate with zero cast distance finds only the colliders it overlaps, and
        // every DishingMachine among them receives the plate.
        RaycastHit2D[] hits = Physics2D.BoxCastAll(transform.position, Vector2.one, 0, new Vector2(0, 0));
        for (int i = 0; i < hits.Length; i++)
        {
            if (hits != null && hits[i].collider.GetComponent<DishingMachine>() != null)
            {
                hits[i].collider.GetComponent<DishingMachine>().Dishing(this.gameObject);
            }
        }
    }

    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);
        pickedPos = transform.position;
        isUnlocked = true;
    }
    protected override void MoveToHolder(GameObject g, Vector3 offset = default(Vector3), bool withSound = true)
    {
        base.MoveToHolder(g, offset, true);
    }
    public void EatFinished()
    {
        if (transform.Find("foods").childCount > 0)
        {
            // Destroy takes effect after the frame, so childCount stays the same while the loop
            // indexes through it.
            for (int i = 0; i < transform.Find("foods").childCount; i++)
            {
                Destroy(transform.Find("foods").GetChild(i).gameObject);
            }

        }
    }

    protected new virtual void OnTriggerStay2D(Collider2D c)
    {
        base.OnTriggerStay2D(c);

    }

    IEnumerator DelayDeleteCo()
    {
        yield return new WaitForSeconds(2);
        Destroy(gameObject);
        yield return null;
    }
}

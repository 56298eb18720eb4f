/*
 * A toast that, when released within 0.5 units of an object named ToastMachine, is handed to that
 * object's Toaster, which seats it if a slot is free. DoCook swaps its sprite to cookedToast.
 */
using UnityEngine;

public class Toast : ArmsUpMount
{
    public Sprite cookedToast;

    public override void ActionUp(Vector3 mousePosition)
    {
        RaycastHit2D[] hits = Physics2D.CircleCastAll(transform.position, 0.5f, Vector2.zero);

        // circle cast hit
        for (int i = 0; i < hits.Length; i ++)
            if (hits[i].collider.transform.name == "ToastMachine")  {
                hits[i].collider.transform.GetComponent<Toaster>().PutInToast(this.transform);
            }

        base.ActionUp(mousePosition);
    }

    public void DoCook()
    {
        this.GetComponent<SpriteRenderer>().sprite = cookedToast;
    }
}

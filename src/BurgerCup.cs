/*
 * A draggable cup that, on its first grab, hides its own sprite and shows child spriteImg/A;
 * EatFinished then swaps A for B.
 */
using UnityEngine;

public class BurgerCup : BaneungMulchae {
    public Vector3 snappedScale;
    public bool    changeSprite;

    public override void ActionDown(Vector3 mousePosition) {
        base.ActionDown(mousePosition);
        // The renderer is disabled on the first grab, so later grabs skip the swap.
        if (base.transform.GetComponent<SpriteRenderer>().enabled) {
            base.transform.GetComponent<SpriteRenderer>().enabled = false;
            base.transform.Find("spriteImg").Find("A").gameObject.SetActive(true);
        }
    }

    public void EatFinished() {
        base.transform.Find("spriteImg").Find("A").gameObject.SetActive(false);
        base.transform.Find("spriteImg").Find("B").gameObject.SetActive(true);
    }
}

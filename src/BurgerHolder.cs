/*
 * Base of a burger or hotdog stack: pieces are parented under its childHolder child, and its
 * collider grows as pieces are added.
 */
using UnityEngine;

public class BurgerHolder : BaneungMulchae {
    public GameObject cornObject;
    public bool       isPink;
    public bool       isPicked;
    public Transform  childHolder;
    public bool       isHotdog;
    public bool       isOnDish;

    protected override void Start() {
        base.Start();
        childHolder = transform.Find("childHolder");
    }

    public override void ActionDown(Vector3 mousePosition) {
        base.ActionDown(mousePosition);
        // isPicked limits the 1.2x enlargement and rotation reset to the first grab.
        if (!isPicked) {
            isPicked = true;
            transform.localScale *= 1.2f;
            transform.localEulerAngles = new Vector3(0, 0, 0);
        }
    }

    public void ColliderReSize() {
        // Adds 0.4 to the box height and sets offset y to half the height minus 0.5, which keeps
        // the bottom edge at -0.5. For example, a height of 1 becomes 1.4 with an offset of 0.2.
        BoxCollider2D bc2d = GetComponent<BoxCollider2D>();
        bc2d.size   += new Vector2(0,0.4f);
        bc2d.offset = new Vector2(bc2d.offset.x, bc2d.size.y/2 - 0.5f);
    }
}

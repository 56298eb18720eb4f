/*
 * On release, a tube toy that is not already resting on another tube searches "blockToy" colliders
 * for a different, unpressed tube toy and stacks onto it. It becomes a child of the transform
 * reached by following first children down from that tube. Its height is half of that tube's
 * ObjectBottom.m_Height. Pressing it again, either through ActionDown or through the event
 * registered while stacking, puts it back under the current level transform. Both recursive
 * helpers only ever follow the first child at each level.
 */
using UnityEngine;

public class TubeToy : ArmsUpMount {

    public override void ActionUp(Vector3 mousePosition)
    {
        base.ActionUp(mousePosition);
        // A toy whose parent is already a tube stays where it is; only a toy that is free searches
        // for a tube to stack onto.
        if (transform.parent.GetComponent<TubeToy>() != null)
        {
            return;
        }

        Vector2 dir = Vector3.back;
        int layermask = 1 << LayerMask.NameToLayer("blockToy");
        // Collects every "blockToy" collider the ray hits within a distance of 5; the loop takes
        // them in the order returned and stops at the first match.
        RaycastHit2D[] hits = Physics2D.RaycastAll(transform.position, dir, 5, layermask);
        foreach (RaycastHit2D hit in hits)
        {
            // Skips tubes that lie on this toy's own first-child chain, so a toy cannot stack onto
            // something already stacked on top of it.
            if (FindRecursiveInChild(transform, hit.collider.transform))
            {
                continue;
            }
            // The target must be a TubeToy that is not being dragged (m_Pressed is false) and is
            // not this toy.
            if (hit.collider.GetComponent<TubeToy>() != null && hit.collider.GetComponent<TubeToy>().m_Pressed == false
                && hit.collider.GetComponent<TubeToy>() != this)
            {
                // Dropping onto the bottom of a stack lands on its top. For a chain hit→B→C of
                // first children, the new parent is C.
                transform.parent = FindRecursiveChildTrs(hit.collider.transform);
                Vector3 curPos = transform.localPosition;
                // Requires the hit tube to carry an ObjectBottom. The local z of -0.05 places the
                // toy slightly in front of its new parent.
                transform.localPosition = new Vector3(curPos.x, hit.collider.transform.GetComponent<ObjectBottom>().m_Height / 2, 0 - 0.05f);
                // Registers a Down-action callback that detaches the toy from the stack back to
                // the current level transform.
                AddEvent(ActionType.Down, gameObject, () =>
                {
                    transform.parent = JungangJojulja._Instance.sceneJojulja.GetCurLevelTransform();
                }, 1f);
                break;
            }
        }
    }
    /// <summary>
    /// Returns trs itself when it has no children; otherwise it recurses into child 0. No other
    /// child is visited.
    /// </summary>
    Transform FindRecursiveChildTrs(Transform trs)
    {
        if (trs.childCount == 0)
        {
            return trs;
        }
        else
        {
            return FindRecursiveChildTrs(trs.GetChild(0));
        }
    }

    /// <summary>
    /// True only if target is somewhere below parent on the first-child chain; parent itself and
    /// non-first siblings never match, and a childless parent gives false.
    /// </summary>
    bool FindRecursiveInChild(Transform parent, Transform target)
    {
        if (parent.childCount == 0)
        {
            return false;
        }
        else
        {
            if (parent.GetChild(0) != target)
            {
                return FindRecursiveInChild(parent.GetChild(0), target);
            }
            else
            {
                return true;
            }
        }
    }

    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);
        // Any press lifts the toy out of whatever stack it was in.
        transform.parent = JungangJojulja._Instance.sceneJojulja.GetCurLevelTransform();
    }
}

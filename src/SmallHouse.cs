/*
 * Lets a pressed child Juingong, or an ArmsUpMount that is not a Balloon, settle into holderPos
 * when released over this trigger. On release it loses gravity, keeps its local x, gets y and z
 * zeroed, and a Juingong also loses ordering and enters m_StateName. The next press undoes all of
 * this, reparents the object to the current level and removes both handlers. Leaving the trigger
 * while still pressed removes them too.
 */
using UnityEngine;

public class SmallHouse : MonoBehaviour
{
    public Transform holderPos;
    public string m_StateName;
    protected void OnTriggerEnter2D(Collider2D c)
    {
        // Anything that is neither an ArmsUpMount nor a Juingong is ignored, and the next check
        // also drops balloons among them.
        if ((c.GetComponent<ArmsUpMount>() == null) && (c.GetComponent<Juingong>() == null))
            return;

        if (c.GetComponent<Balloon>() != null)
            return;

        // Adult characters pass through. Only a Juingong with isChild set, or a non-character
        // mount, can be housed.
        if (c.GetComponent<Juingong>() != null && c.GetComponent<Juingong>().isChild == false)
            return;

        EdongMulchae snap = c.GetComponent<EdongMulchae>();

        if (snap == null || !snap.m_Pressed)
            return;

        AddSnappEvent(snap);
    }

    protected virtual void OnTriggerExit2D(Collider2D c)
    {
        if (c.GetComponent<ArmsUpMount>() == null && c.GetComponent<Juingong>() == null)
            return;
        if (c.GetComponent<Balloon>() != null)
            return;

        if (c.GetComponent<Juingong>() != null && c.GetComponent<Juingong>().isChild == false)
            return;

        EdongMulchae snap = c.GetComponent<EdongMulchae>();

        if (snap == null || !snap.m_Pressed)
            return;

        RemoveSnapDelegate(snap);
    }

    protected virtual void AddSnappEvent(EdongMulchae go)
    {
        // Both handlers are keyed by the dragged object itself rather than by this house, and
        // RemoveSnapDelegate clears them with that same key.
        go.AddEvent(ActionType.Up, go.gameObject, () =>
        {
            go.transform.parent = holderPos;
            go.GetComponent<JungryuckMulchae>().m_UseGravity = false;
            go.transform.localPosition = new Vector3(go.transform.localPosition.x, 0f, 0f);

            if (go.GetComponent<Juingong>() != null)
            {
                go.GetComponent<JungryuckMulchae>().m_CanOrder = false;
                go.GetComponent<Juingong>().SetAnimatorState(m_StateName, true);
                go.GetComponent<Juingong>().SetAnimationCurState(m_StateName);
            }

            // Registered only after a snap, so the press that picks the object back up is the one
            // that releases it from the house.
            go.AddEvent(ActionType.Down, go.gameObject, () =>
            {
                go.GetComponent<JungryuckMulchae>().m_UseGravity = true;
                // Sends the object back to the current level's root, so a current level must be
                // registered at that moment.
                go.transform.parent = JungangJojulja._Instance.sceneJojulja.GetCurLevelTransform();
                RemoveSnapDelegate(go.GetComponent<EdongMulchae>());

                if (go.GetComponent<Juingong>() != null)
                {
                    go.GetComponent<Juingong>().SetAnimatorState(m_StateName, false);
                    go.GetComponent<Juingong>().SetAnimationCurState("Idle");
                    go.GetComponent<JungryuckMulchae>().m_CanOrder = true;
                }
            }
            );
        }
        );
    }

    protected virtual void RemoveSnapDelegate(EdongMulchae go)
    {
        go.RemoveEvent(ActionType.Up, go.gameObject);
        go.RemoveEvent(ActionType.Down, go.gameObject);
    }
}

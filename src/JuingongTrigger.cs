using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A spot on a character (hand, foot, mouth, body) that holds one item at a time. The held item
/// becomes the trigger's child with gravity and ordering off, and is let go on its next press.
/// </summary>
public class JuingongTrigger : MonoBehaviour {

    public Juingong m_Parent;
    public List<MountType> m_AvailableTypes = new List<MountType>();
    /// <summary>The last item of an allowed type that hovered over this hand.</summary>
    public MountRefactor m_HandTarget;
    public MountRefactor m_MountedObject;

    void Awake() {
        FindParent();
    }

    protected virtual void Start() {
        FindParent();
    }

    void FindParent() {
        for(Transform t = transform; m_Parent == null && t != null; t = t.parent) {
            m_Parent = t.GetComponent<Juingong>();
        }
    }

    /// <summary>
    /// The plain trigger (the body) takes nothing by itself; hands, feet and the mouth decide what
    /// they take.
    /// </summary>
    protected virtual void OnTriggerEnter2D(Collider2D c) {
    }

    /// <summary>
    /// Lets the held item fall unless it is the one about to be mounted. callFromSelf is false when
    /// another trigger of the same character asks, so subclasses do not ask back.
    /// </summary>
    public virtual void RemoveCurrentMount(MountRefactor nextMount = null, bool callFromSelf = true) {
        if(m_MountedObject != null && m_MountedObject != nextMount) {
            ReleaseObject(m_MountedObject, true);
        }
    }

    /// <summary>
    /// Holds the item here in its mount pose (an ArmsUpMount mirrors itself on the left hand).
    /// withSound lets the item play its mount sound.
    /// </summary>
    public void MountObject(MountRefactor m, bool withSound) {
        if(m_MountedObject != null && m_MountedObject != m) {
            ReleaseObject(m_MountedObject, true);
        }

        // An item moved from another trigger is no longer held there.
        JuingongTrigger other = m.transform.parent != null ? m.transform.parent.GetComponent<JuingongTrigger>() : null;
        if(other != null && other != this && other.m_MountedObject == m) {
            other.m_MountedObject = null;
            m.RemoveEvent(ActionType.Down, other.gameObject);
        }

        m.EnableGravity(false);
        m.EnableOrder(false);
        m.SetParent(transform);
        m.ApplyMountVisual(this);
        m_MountedObject = m;

        // An item may refuse this trigger in its ApplyMountVisual (a plate on a hand holding dishes).
        if(!m.m_IsMounted) {
            ReleaseObject(m, true);
            return;
        }
        if(withSound) {
            m.MountSound();
        }
    }

    /// <summary>
    /// Puts the held item back in the current level with its own look and gravity. dropNow makes it
    /// fall at once (replaced by another item); false leaves it to the finger that pressed it, and
    /// it falls when released.
    /// </summary>
    public void ReleaseObject(MountRefactor m, bool dropNow) {
        if(m == null || m_MountedObject != m)
            return;

        m_MountedObject = null;
        m.RemoveEvent(ActionType.Down, this.gameObject);
        m.SetParent(JungangJojulja._Instance.sceneJojulja.GetCurLevelTransform());
        m.ResetVisual(this);
        m.EnableOrder(true);
        m.EnableGravity(true);
        if(dropNow) {
            m.ApplyGravity();
        }
    }
}

/*
 * Makes a character's foot react to items that are pressed while over it. A dragged Bandage of an
 * accepted type bandages the foot and is destroyed when released there. A BandageB medicine
 * released over a foot that already has a "BandageFoot" child heals that bandage and is destroyed.
 * The handlers are registered on the item's Up event, keyed by this object, and are removed when
 * the item leaves the trigger. Removing this trigger's mount also clears the body trigger's mount.
 */
using UnityEngine;
using System;
using System.Linq;

public class CharacterTriggerFoot : JuingongTrigger {

    /// <summary>
    /// Filled lazily from the parent the first time RemoveCurrentMount runs.
    /// </summary>
    JuingongTrigger m_BodyTrigger;
    protected override void Start() {
        base.Start();
    }

    public override void RemoveCurrentMount(MountRefactor nextMount = null, bool callFromSelf = true) {
        base.RemoveCurrentMount(nextMount, true);

        if(m_BodyTrigger == null) {
            m_BodyTrigger = m_Parent.m_BodyTrigger;
        }

        // The body trigger is called with callFromSelf false, so its own call does not reach back
        // into this one.
        if(!callFromSelf)
            return;

        m_BodyTrigger.RemoveCurrentMount(null, false);
        m_BodyTrigger.m_MountedObject = null;
    }

    /// <summary>
    /// Swaps in target as the mounted item, and a later press on the item releases it.
    /// </summary>
    public void ChangeHandItem(MountRefactor target) {
        this.RemoveCurrentMount(target, true);
        this.MountObject(target, true);
        target.AddEvent(ActionType.Down, this.gameObject, delegate {
            this.ReleaseObject(target, false);
        }, 3);
    }

    public void GetBandage() {
    }

    protected override void OnTriggerEnter2D(Collider2D c) {
        // Items are ignored while the character itself is being pressed.
        if(m_Parent.m_Pressed)
            return;

        MountRefactor[] mounts = c.GetComponents<MountRefactor>();

        foreach(var target in mounts) {

            // Every mount belongs to the collider's object, so the first mount decides whether the
            // Bandage or Medicine branch runs before the loop breaks.
            if(target.GetComponent<Bandage>() != null) {//밴드!!

                if(target.m_Pressed && m_AvailableTypes.Contains(target.m_Type)) {
                    target.AddEvent(ActionType.Up, this.gameObject, delegate {
                        m_Parent.transform.GetComponent<BodyData>().DoBandageFoot(base.transform.parent);
                        Destroy(c.gameObject);
                        target.AddEvent(ActionType.Down, this.gameObject, delegate {

                        }, 3);
                    }, 1);
                }
                break;

            } else if(target.GetComponent<Medicine>() != null) {

                if(target.m_Pressed) {
                    target.AddEvent(ActionType.Up, this.gameObject, delegate {
                        // Only the BandageB medicine type does anything over the foot, and only if
                        // a bandage is already there.
                        if(target.GetComponent<Medicine>().medicineType == MedicineType.BandageB) {
                            if(base.transform.parent.Find("BandageFoot") != null) {
                                m_Parent.transform.GetComponent<BodyData>().DoHealBandage(base.transform.parent.Find("BandageFoot"));
                                Destroy(target.gameObject);
                            }
                        }
                        target.AddEvent(ActionType.Down, this.gameObject, delegate {
                        }, 3);
                    }, 1);
                }
                break;
            }
        }
    }

    /// <summary>
    /// Dropping the Up handlers means releasing the item after it has left the foot has no effect
    /// here.
    /// </summary>
    protected void OnTriggerExit2D(Collider2D c) {
        
        MountRefactor[] mounts = c.GetComponents<MountRefactor>();

        foreach(var mount in mounts) {
            mount.RemoveEvent(ActionType.Up, this.gameObject);
        }
    }

}

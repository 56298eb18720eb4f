/*
 * Makes a character's hand react to items that are pressed while over it, and registers what
 * happens when each item is released there. A Bandage bandages the hand and is destroyed. A
 * Medicine either heals an existing "BandageHand", or is picked up with a sound and a smile, and
 * BottleA also changes sprite and emits particles. Any other accepted item is picked up; syringes
 * and thermometers are flagged as inside the trigger, and extinguishers record the holding
 * character. Leaving the trigger removes the Up handlers and clears those flags. Every pickup
 * unmounts the current item, mounts the new one and adds a Down handler that releases it.
 */
using UnityEngine;
using System;
using System.Linq;

public class CharacterTriggerHand : JuingongTrigger {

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

        // The body trigger is called with callFromSelf false, so its call stops here instead of
        // recursing.
        if(!callFromSelf)
            return;

        m_BodyTrigger.RemoveCurrentMount(null, false);
        m_BodyTrigger.m_MountedObject = null;
    }

    /// <summary>
    /// Swaps in target as the held item, and a later press on the item releases it.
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

            // Every mount belongs to the collider's object, so the first mount decides the branch;
            // the Bandage and Medicine branches break out of the loop, while grab runs for each
            // mount.
            if(target.GetComponent<Bandage>() != null) {//밴드!!

                if(target.m_Pressed && m_AvailableTypes.Contains(target.m_Type)) {
                    target.AddEvent(ActionType.Up, this.gameObject, delegate {
                        m_Parent.transform.GetComponent<BodyData>().DoBandageHand(base.transform.parent);
                        Destroy(c.gameObject);
                        target.AddEvent(ActionType.Down, this.gameObject, delegate {

                        }, 3);
                    }, 1);
                }
                break;

            } else if(target.GetComponent<Medicine>() != null) {
                
                if(target.m_Pressed) {

                    Medicine medicine = target.GetComponent<Medicine>();
                    // Arms-up medicines become m_HandTarget; a BandageB does so only when the hand
                    // has no bandage yet, since otherwise it heals that bandage.
                    if(target.GetComponent<ArmsUpMount>() && medicine.medicineType !=  MedicineType.BandageB) {
                        m_HandTarget = target;
                    } else if(target.GetComponent<ArmsUpMount>() && medicine.medicineType == MedicineType.BandageB){
                        if(base.transform.parent.Find("BandageHand") == null) {
                            m_HandTarget = target;
                        }
                    }

                    target.AddEvent(ActionType.Up, this.gameObject, delegate {
                        // BandageB heals an existing hand bandage and is destroyed, or is held if
                        // there is none; BottleA swaps to bottleASprite and emits particles as it
                        // is held; other types are simply held.
                        if(medicine.medicineType == MedicineType.BandageB) {
                            if(base.transform.parent.Find("BandageHand") != null) {
                                m_Parent.transform.GetComponent<BodyData>().DoHealBandage(base.transform.parent.Find("BandageHand"));
                                Destroy(target.gameObject);
                            } else {
                                JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Pick);
                                m_Parent.PlayFacialMomentExpression(ExpressionType.Smile);

                                // The current item is unmounted before target is mounted, so the
                                // hand holds only one item at a time.
                                RemoveCurrentMount(target, true);
                                MountObject(target,true);
                                target.AddEvent(ActionType.Down, this.gameObject, delegate {
                                    ReleaseObject(target,false);
                                }, 3);
                            }
                        } else if(medicine.medicineType == MedicineType.BottleA) {
                            medicine.GetComponent<SpriteRenderer>().sprite = medicine.bottleASprite;
                            JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Pick);                        
                            m_Parent.PlayFacialMomentExpression(ExpressionType.Smile);
                            RemoveCurrentMount(target, true);
                            MountObject(target,true);
                            medicine.DoEmitParticle();
                            target.AddEvent(ActionType.Down, this.gameObject, delegate {
                                    ReleaseObject(target, false);
                            }, 3);
                        } else {
                            JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Pick);                        
                            m_Parent.PlayFacialMomentExpression(ExpressionType.Smile);
                            RemoveCurrentMount(target, true);
                            MountObject(target,true);
                            target.AddEvent(ActionType.Down, this.gameObject, delegate {
                                ReleaseObject(target,false);
                            }, 3);
                        }
                        target.AddEvent(ActionType.Down, this.gameObject, delegate {
                        }, 3);
                    }, 1);
                }
                break;

            } else {//잡기
                // Grabbing needs the item to be held by the pointer and its type to be among
                // m_AvailableTypes.
                if(target.m_Pressed && m_AvailableTypes.Contains(target.m_Type)) {

                    if(target.GetComponent<ArmsUpMount>()) {
                        m_HandTarget = target;
                    }

                    // These flags are set as soon as the item enters, before release, and the exit
                    // handler below clears them.
                    if(c.transform.GetComponent<Syringe>() != null) {
                        c.transform.GetComponent<Syringe>().isInTrigger = true;
                    }
                    if(c.transform.GetComponent<Thermometer>() != null) {
                        c.transform.GetComponent<Thermometer>().isInTrigger = true;
                    }

                    // Records which character is holding the extinguisher.
                    if(c.transform.GetComponent<FireExtinguish>() != null) {
                        c.transform.GetComponent<FireExtinguish>().curGetJuingong = this.m_Parent;
                    }
                    
                    target.AddEvent(ActionType.Up, this.gameObject, delegate {
                        JungangJojulja._Instance.m_Sounds.PlayOneShot(SoriJongryu.Pick);
                        m_Parent.PlayFacialMomentExpression(ExpressionType.Smile);
                        RemoveCurrentMount(target, true);
                        MountObject(target,true);
                        target.AddEvent(ActionType.Down, this.gameObject, delegate {
                            ReleaseObject(target,false);
                        }, 3);
                    }, 1);
                }
            }
        }
    }

    /// <summary>
    /// Drops the Up handlers registered here, so releasing away from the hand does no pickup.
    /// </summary>
    protected void OnTriggerExit2D(Collider2D c) {
        
        MountRefactor[] mounts = c.GetComponents<MountRefactor>();

        foreach(var mount in mounts) {
            mount.RemoveEvent(ActionType.Up, this.gameObject);
        }

        if(c.transform.GetComponent<Syringe>() != null) {
            c.transform.GetComponent<Syringe>().isInTrigger = false;
        }

        if(c.transform.GetComponent<Thermometer>() != null) {
            c.transform.GetComponent<Thermometer>().isInTrigger = false;
        }
    }

}

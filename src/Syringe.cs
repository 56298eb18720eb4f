/*
 * A syringe the player drags onto a character to heal it. While it is held, ActionStay casts a
 * circle of radius 1.5, turns child 0 toward the first Juingong hit and marks the syringe as
 * usable; gravity is skipped while it is usable. Releasing it outside a trigger starts ActionUpCo.
 * That coroutine plays the syringe clip with the target's mouth open, fires the particle at the
 * clip's midpoint, then tweens the syringe back to where it was picked up. It then heals the
 * target through BodyData and smiles.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Syringe : ArmsUpMount
{


    public ParticleSystem ptc;

    Vector3 pickedPos;
    Transform pickedParent;

    /// <summary>
    /// When true, a release does not start the injection.
    /// </summary>
    public bool isInTrigger = false;

    Vector3 targetPos;

    /// <summary>
    /// Set by each ActionStay. It is true while a Juingong is in range, and it gates both the
    /// injection on release and gravity.
    /// </summary>
    bool isPossible = false;

    /// <summary>
    /// The character found by the latest ActionStay, or null when none is in range.
    /// </summary>
    Juingong curPossibleCharacter = null;

    public override void ActionUp(Vector3 mousePosition)
    {
        base.ActionUp(mousePosition);

        if (isPossible && !isInTrigger)
        {
            StartCoroutine(ActionUpCo());
        }
    }

    public override void ActionDown(Vector3 mousePosition)
    {
        // Where the syringe sat when pressed; ActionUpCo tweens it back here.
        pickedPos = transform.position;

        // When the current parent has CharacterTriggerHand, the syringe is being taken from a
        // hand. The previously saved parent is then kept, so the syringe returns to its earlier
        // holder rather than the hand.
        if (transform.parent.GetComponent<CharacterTriggerHand>() == null)
        {
            pickedParent = transform.parent;
        }

        base.ActionDown(mousePosition);

    }

    public override void ActionStay(Vector3 mousePosition)
    {
        base.ActionStay(mousePosition);

        // A zero direction makes the cast a plain overlap test of radius 1.5 around the syringe.
        RaycastHit2D[] hits = Physics2D.CircleCastAll(transform.position, 1.5f, Vector2.zero);

        int count = 0;

        // circle cast hit
        for (int i = 0; i < hits.Length; i++)
        {
            if (hits[i].collider.GetComponent<Juingong>() != null)
            {
                curPossibleCharacter = hits[i].collider.transform.GetComponent<Juingong>();
                targetPos = hits[i].collider.transform.position;

                Vector3 relativePos = targetPos - transform.position;
                relativePos = new Vector3(relativePos.x, relativePos.y, 0f);

                // Child 0 is turned so its local up axis points at the character. For a character
                // straight to the right, up (0,1) is rotated onto (1,0), a -90° turn about z.
                transform.GetChild(0).rotation = Quaternion.FromToRotation(new Vector3(0f, 1f, 0f), relativePos.normalized);

                count++;
                // Stops at the first Juingong, so only one character is ever targeted.
                break;
            }

        }

        if (count == 0)
        {
            curPossibleCharacter = null;
            isPossible = false;
            // FromToRotation between equal vectors gives the identity, so this clears the aim.
            transform.GetChild(0).rotation = Quaternion.FromToRotation(new Vector3(0f, 1f, 0f), new Vector3(0f, 1f, 0f));
        }


        else { isPossible = true; }
    }


    public override void ApplyGravity(bool withsound = true)
    {
        // While a character is in range, gravity is skipped, so the syringe stays where it was
        // dropped.
        if (isPossible) return;

        base.ApplyGravity(withsound);
    }

    /// <summary>
    /// Plays the injection particle for 0.2 seconds.
    /// </summary>
    IEnumerator ActionDownCo()
    {
        ptc.Play();
        yield return new WaitForSeconds(0.2f);
        ptc.Stop();
        yield return null;
    }


    IEnumerator ActionUpCo()
    {
        CharacterFacialExpressions.ExpressionType curEmotionType = CharacterFacialExpressions.ExpressionType.Neutral;

        transform.position = new Vector3(transform.position.x, transform.position.y, -20f);

        transform.GetChild(0).GetChild(0).GetComponent<Animation>().Play("syringeAnim");

        if (curPossibleCharacter != null)
        {
            curEmotionType = curPossibleCharacter.curStateMotionTypes;
            curPossibleCharacter.PlayFacialExpressionFast(CharacterFacialExpressions.ExpressionType.Open);
        }


        // The clip is split in two halves: the particle starts at the midpoint and the return
        // tween begins at the end. For a 1-second clip that is 0.5 s and then 0.5 s.
        yield return new WaitForSeconds(transform.GetChild(0).GetChild(0).GetComponent<Animation>().GetClip("syringeAnim").length /2f);

        StartCoroutine(ActionDownCo());

        yield return new WaitForSeconds(transform.GetChild(0).GetChild(0).GetComponent<Animation>().GetClip("syringeAnim").length /2f);

        // pickedPos is a world point, converted into the current parent's local space for the
        // tween. Reparenting to pickedParent waits until the tween finishes.
        var tween = TweenPosition.Begin(this.gameObject, 0.4f, transform.parent.InverseTransformPoint(pickedPos));

        EventDelegate.Set(tween.onFinished, () =>
        {
            transform.parent = pickedParent;
        });

        
        transform.GetChild(0).rotation = Quaternion.FromToRotation(new Vector3(0f, 1f, 0f), new Vector3(0f, 1f, 0f));

        if (curPossibleCharacter != null)
        {
            // Healing happens only when the character has a BodyData component; the smile plays
            // either way.
            if (curPossibleCharacter.GetComponent<BodyData>() != null)
            {
                curPossibleCharacter.GetComponent<BodyData>().DoHealing();
            }

            curPossibleCharacter.PlayFacialExpressionFast(CharacterFacialExpressions.ExpressionType.Smile);
            // Smile holds for 0.6 s, then the face is set to Neutral whatever it showed before. A
            // press meanwhile may clear the target, so the healed character is kept here.
            Juingong healed = curPossibleCharacter;
            yield return new WaitForSeconds(0.6f);
            healed.PlayFacialExpressionFast(CharacterFacialExpressions.ExpressionType.Neutral);
        }


        yield return null;
    }
}

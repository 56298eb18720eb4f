/*
 * A thermometer the player drags onto a character to show its temperature. While it is held,
 * ActionStay casts a circle of radius 2, turns child 0 toward the first Juingong hit and marks the
 * tool as usable; gravity is skipped while it is usable. Releasing it outside a trigger starts
 * ActionUpCo. That coroutine plays the syringe clip and spawns a gauge under the character, which
 * it fills in steps over the clip's second half. It keeps the gauge for one second, destroys it
 * and tweens the tool back to where it was picked up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Thermometer : ArmsUpMount
{

    public ParticleSystem ptc;

    Vector3 pickedPos;
    Transform pickedParent;

    /// <summary>
    /// When true, a release does not start the reading.
    /// </summary>
    public bool isInTrigger = false;

    Vector3 targetPos;

    /// <summary>
    /// Set by each ActionStay. It is true while a Juingong is in range, and it gates both the
    /// reading on release and gravity.
    /// </summary>
    bool isPossible = false;

    Juingong curPossibleCharacter = null;

    /// <summary>
    /// Gauge prefab: child 0 is the bar scaled in y, and child 1 holds the TextMesh for the number.
    /// </summary>
    public GameObject thermometerUIObject;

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
        // When the current parent has CharacterTriggerHand, the saved parent is kept, so the tool
        // returns to its earlier holder rather than the hand.
        if (transform.parent.GetComponent<CharacterTriggerHand>() == null)
        {
            pickedParent = transform.parent;
        }

        base.ActionDown(mousePosition);

        // Read after base.ActionDown, so any move made by that call is part of the return point.
        pickedPos = transform.position;
    }

    public override void ActionStay(Vector3 mousePosition)
    {
        base.ActionStay(mousePosition);

        // A zero direction makes this a plain overlap test of radius 2.
        RaycastHit2D[] hits = Physics2D.CircleCastAll(transform.position, 2f, Vector2.zero);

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

                // Turns child 0's local up axis toward the character in the x,y plane.
                transform.GetChild(0).rotation = Quaternion.FromToRotation(new Vector3(0f, 1f, 0f), relativePos.normalized);

                count++;
                break;
            }

        }

        if (count == 0)
        {
            curPossibleCharacter = null;
            isPossible = false;
            // FromToRotation between equal vectors gives the identity, which clears the aim.
            transform.GetChild(0).rotation = Quaternion.FromToRotation(new Vector3(0f, 1f, 0f), new Vector3(0f, 1f, 0f));
        }

        else
        {
            isPossible = true;
        }


    }

    public override void ApplyGravity(bool withsound = true)
    {
        // While a character is in range, gravity is skipped, so the tool stays where it was
        // dropped.
        if (isPossible) return;

        base.ApplyGravity(withsound);
    }

    IEnumerator ActionDownCo()
    {
        yield return null;
    }


    IEnumerator ActionUpCo()
    {
        CharacterFacialExpressions.ExpressionType curEmotionType = CharacterFacialExpressions.ExpressionType.Neutral;

        float characterTemper = 0f;

        transform.position = new Vector3(transform.position.x, transform.position.y, -20f);

        transform.GetChild(0).GetChild(0).GetComponent<Animation>().Play("syringeAnim");

        if (curPossibleCharacter != null)
        {
            curEmotionType = curPossibleCharacter.curStateMotionTypes;
            curPossibleCharacter.PlayFacialExpressionFast(CharacterFacialExpressions.ExpressionType.Open);
            // The temperature is read once at release, so later changes do not reach the gauge.
            characterTemper = curPossibleCharacter.GetComponent<BodyData>().temperature;
        }

        var thermometerUI = Instantiate(thermometerUIObject);
        // Parented to the character, so the gauge moves with it until it is destroyed.
        thermometerUI.transform.parent = this.curPossibleCharacter.transform;
        thermometerUI.transform.localPosition = new Vector3(0.017f, 0.025f, 0);
        thermometerUI.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        thermometerUI.transform.localScale = new Vector3(0.005f, 0.005f, 0.005f);

        // Both the wait before the fill and the step length come from this one clip length.
        float animTimeLen = this.transform.GetChild(0).GetChild(0).GetComponent<Animation>().GetClip("syringeAnim").length;

        yield return new WaitForSeconds(animTimeLen / 2f);

        // Twenty-one steps: i runs from 0 to 20, so the last step shows the whole temperature, in
        // both the text and the bar height.
        for (int i = 0; i <= 20; i++)
        {
            // With a linear Remap, a temperature of 37.5 gives 27.5/35 ≈ 0.786 of the 10–45 range.
            // That makes a final bar height of about 3.14 and a text of 18.75ºC at step 10.
            float upImgLen = HelperMethods.Remap(i, 0, 20, 0, 4 * HelperMethods.Remap(characterTemper, 10, 45, 0, 1));
            float remappedTemper = HelperMethods.Remap(i, 0, 20, 0, characterTemper);

            thermometerUI.transform.GetChild(1).GetComponent<TextMesh>().text = remappedTemper.ToString() + "ºC";
            thermometerUI.transform.GetChild(0).transform.localScale = new Vector3(1, upImgLen, 1);
            // Each wait is 1/40 of the clip, so the fill spans about the clip's second half.
            yield return new WaitForSeconds(animTimeLen / 2f / 20f);
        }

        // The full reading stays on screen for one second before the gauge is removed.
        yield return new WaitForSeconds(1f);

        Destroy(thermometerUI);

        // pickedPos is a world point, converted into the current parent's local space for the
        // tween. Reparenting waits for the tween to finish.
        var tween = TweenPosition.Begin(this.gameObject, 0.4f, transform.parent.InverseTransformPoint(pickedPos));

        EventDelegate.Set(tween.onFinished, () =>
        {
            transform.parent = pickedParent;
        });


        transform.GetChild(0).rotation = Quaternion.FromToRotation(new Vector3(0f, 1f, 0f), new Vector3(0f, 1f, 0f));

        if (curPossibleCharacter != null)
        {
            // The face is set to Neutral as the return tween starts.
            curPossibleCharacter.PlayFacialExpressionFast(CharacterFacialExpressions.ExpressionType.Neutral);
        }


        yield return null;
    }
}

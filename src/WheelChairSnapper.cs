/*
 * Snaps a character into the wheelchair only when the seat is empty, and raises its collider
 * through OffCharacter. Removing the snap calls OnCharacter to lower the collider and free the
 * seat.
 */
using UnityEngine;

public class WheelChairSnapper : AnimationSnapper {
    public WheelChair wheelChair;
    protected override void MoveToHolder(GameObject g, Vector3 offset = default(Vector3), bool withSound = true)
    {
        // While someone is seated, a new object is neither moved nor registered.
        if(wheelChair.currentJuingong != null)
        {
            return;
        }
        base.MoveToHolder(g, offset, true);

        // The snapped object must carry a Juingong.
        wheelChair.OffCharacter(g.GetComponent<Juingong>());
    }

    protected override void RemoveSnapDelegate(Snapper go)
    {
        base.RemoveSnapDelegate(go);

        wheelChair.OnCharacter();
    }

}

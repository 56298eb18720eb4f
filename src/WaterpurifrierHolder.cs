/*
 * When an object is snapped in, it moves to the holder with sound always on. Its JuiceCup fill
 * coroutine and the purifier's water sequence then start together.
 */
using UnityEngine;

public class WaterpurifrierHolder : SnapperHolder {
    public Waterpurifrier waterpurifrier;
    protected override void MoveToHolder(GameObject g, Vector3 offset = default(Vector3), bool withSound = true)
    {
        // Passes true for withSound whatever the caller asked for.
        base.MoveToHolder(g, offset,true);

        // The snapped object must carry a JuiceCup.
        g.GetComponent<JuiceCup>().DoFillUpCo();
        waterpurifrier.DoUseWaterCo();
    }
}

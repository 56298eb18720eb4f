/*
 * Spawns a copy of napkainObj at the "holder" child with scale (1, 0.9, 0.9). The copy then slides
 * to local (0, -0.18, 0) over 0.3 s.
 */
using UnityEngine;

public class WallNapkain : BaneungMulchae {
    public GameObject napkainObj;
    private Transform holder;

    protected override void Start()
    {
        base.Start();
        // holder is looked up here, so EmitNapkain depends on Start having run.
        holder = transform.Find("holder");
    }

    public void EmitNapkain()
    {
        GameObject napkin = Instantiate(napkainObj, holder);
        napkin.transform.localPosition = Vector3.zero;
        napkin.transform.localScale = new Vector3(1,0.9f,0.9f);

        TweenPosition.Begin(napkin, 0.3f, new Vector3(0, -0.18f, 0));
    }
}

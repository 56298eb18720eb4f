/*
 * A draggable bucket whose liquid rises while it is held near a faucet with its water on.
 * ActionDown can restore a manual scale. ActionStay scans around the bucket and calls FillingWater
 * once for each running faucet it finds.
 */
using UnityEngine;

public class Bucket : ArmsUpMount
{
    public Transform liquidTrs;

    /// <summary>
    /// Left empty, so the base Start does not run for buckets.
    /// </summary>
    protected override void Start()
    {
    }

    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);
        if (this.m_UseManualInitScale)
        {
            base.transform.localScale = this.m_ManualInitScale;
        }
    }

    public override void ActionStay(Vector3 mousePosition)
    {
        RaycastHit2D[] hitArray;
        base.ActionStay(mousePosition);
        hitArray = Physics2D.CircleCastAll(base.transform.position, 2f, Vector2.zero, 20f);
        for (int i = 0; i < hitArray.Length; i++)
        {
            if ((hitArray[i].collider.transform.GetComponent<Faucet>() != null) && hitArray[i].collider.transform.GetComponent<Faucet>().isWaterOn)
            {
                this.FillingWater();
            }
        }
    }

    public void FillingWater()
    {
        // Raises the liquid by 0.005 per call while its local y is below -0.07; from -0.08, two
        // calls reach the limit.
        if (this.liquidTrs.localPosition.y < -0.07f)
        {
            this.liquidTrs.localPosition += new Vector3(0f, 0.005f, 0f);
        }
    }
}

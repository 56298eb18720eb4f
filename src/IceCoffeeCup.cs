using UnityEngine;

/// <summary>
/// An iced coffee a character drinks from (MouthOpen): its liquid sinks while held at the mouth.
/// </summary>
public class IceCoffeeCup : BaneungMulchae
{
    public Transform liquid;

    /// <summary>
    /// Local y of the liquid when the cup is empty.
    /// </summary>
    public float minY = -0.109f;

    /// <summary>
    /// Lowers the liquid 0.01 per call, stopping at minY.
    /// </summary>
    public void FillDown()
    {
        Vector3 pos = liquid.localPosition;
        if (pos.y > minY)
        {
            liquid.localPosition = new Vector3(pos.x, Mathf.Max(pos.y - 0.01f, minY), pos.z);
        }
    }
}

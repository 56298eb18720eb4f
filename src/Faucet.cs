using UnityEngine;

/// <summary>
/// A tap a Bucket fills under while the water is on.
/// </summary>
public class Faucet : MonoBehaviour
{
    public bool isWaterOn;
}

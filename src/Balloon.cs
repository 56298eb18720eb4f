using UnityEngine;

/// <summary>
/// Marks a balloon, which a SmallHouse does not take in.
/// </summary>
public class Balloon : MonoBehaviour
{
}

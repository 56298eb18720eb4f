using UnityEngine;

/// <summary>
/// Marks an item as a bandage: released on a hand or foot it is put on there.
/// </summary>
public class Bandage : MonoBehaviour
{
}

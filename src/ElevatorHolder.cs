using UnityEngine;

/// <summary>
/// Marks the elevator's floor area (layer "elevator"): an object released over it rides along.
/// </summary>
public class ElevatorHolder : MonoBehaviour
{
}

using UnityEngine;

/// <summary>
/// The elevator rig (on JungangJojulja) and the elevator doors of the levels (SceneData.elevaTor).
/// </summary>
public class Elevator : MonoBehaviour
{
    /// <summary>
    /// The door of the current level, linked when the level is reached by elevator.
    /// </summary>
    public Elevator curElevatorDoor;

    public bool isAimIng;

    /// <summary>
    /// Objects dropped in the elevator ride under this.
    /// </summary>
    public Transform rigHolder;
}

/// <summary>
/// Depth layer for ordering: each step moves z 5 units toward the camera (see
/// SunserMulchae.GetOrderedPosition).
/// </summary>
public enum ZLayer
{
    Idle,
    Selected
}

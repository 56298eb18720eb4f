/// <summary>
/// Which press phase a BaneungMulchae event runs on.
/// </summary>
public enum ActionType
{
    Down,
    Up
}

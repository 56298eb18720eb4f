/// <summary>
/// A mount that animates while held; its subclasses (MountToOtherHand) steer where it is parented.
/// </summary>
public class AnimatingMount : MountRefactor
{
}

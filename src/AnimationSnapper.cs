/// <summary>
/// A holder that takes a character and animates with it (wheelchair, rolling bed, Judy, x-ray);
/// the subclasses add their animation around the SnapperHolder steps.
/// </summary>
public class AnimationSnapper : SnapperHolder
{
}

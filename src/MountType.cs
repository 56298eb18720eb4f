/// <summary>
/// Where on a character a mount can be held; a JuingongTrigger accepts the types in its
/// m_AvailableTypes.
/// </summary>
public enum MountType
{
    Hand,
    Foot,
    Mouth,
    Head,
    Body
}

/// <summary>
/// Illness states; Healthy is first, so it is the default value.
/// </summary>
public enum DiseasesTypes
{
    Healthy,
    Cold,
    VirusA,
    VirusB,
    VirusD,
    Bandage
}

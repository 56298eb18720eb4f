/// <summary>
/// Kinds of medicine; Box is first, so it is the default value.
/// </summary>
public enum MedicineType
{
    Box,
    BottleA,
    BandageB,
    Dieasy,
    HealingPortion
}

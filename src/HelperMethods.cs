/// <summary>
/// Small maths shared by the tools.
/// </summary>
public static class HelperMethods
{
    /// <summary>
    /// Maps value linearly from the range from1..to1 onto from2..to2, e.g. 10 in 0..20 onto 0..4
    /// gives 2. Values outside the range are extrapolated.
    /// </summary>
    public static float Remap(float value, float from1, float to1, float from2, float to2)
    {
        return (value - from1) / (to1 - from1) * (to2 - from2) + from2;
    }
}

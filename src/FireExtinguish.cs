using UnityEngine;

/// <summary>
/// A fire extinguisher; it remembers the character whose hand it last came over.
/// </summary>
public class FireExtinguish : MonoBehaviour
{
    public Juingong curGetJuingong;
}

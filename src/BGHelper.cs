using UnityEngine;

/// <summary>
/// Holds the bandage prefabs that BodyData puts on a character's hand, foot, head and eye.
/// </summary>
public class BGHelper : Singleton<BGHelper>
{
    public GameObject BandageHand;
    public GameObject BandageFoot;
    public GameObject BandageHead;
    public GameObject BandageEye;
}

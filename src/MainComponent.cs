using UnityEngine;

/// <summary>
/// A controller held by JungangJojulja. Init runs from JungangJojulja.Awake, before any Start.
/// </summary>
public class MainComponent : MonoBehaviour
{
    public virtual void Init()
    {
    }
}

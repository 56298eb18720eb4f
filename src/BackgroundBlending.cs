using UnityEngine;

/// <summary>
/// A sky piece of a level's "BGSkyGroup" with one sprite per time of day: 0 day, 1 sunset,
/// 2 night.
/// </summary>
public class BackgroundBlending : MonoBehaviour
{
    public Sprite[] m_Backgrounds;

    public void ChangeBg(int index)
    {
        GetComponent<SpriteRenderer>().sprite = m_Backgrounds[index];
    }
}

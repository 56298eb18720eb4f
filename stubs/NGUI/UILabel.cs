// Stand-in for NGUI's UILabel (global namespace): nothing is drawn; it keeps its text.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

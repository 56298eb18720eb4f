// Stand-in for Unity UI's Graphic, Text and Image (UnityEngine.UI): nothing is drawn; they keep what is set.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic { }

    public class Image : Graphic { }
}

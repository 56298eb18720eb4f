// Stand-in for the Unity engine's Camera (UnityEngine): orthographic, looking along +z, never rotated;
// screen <-> world from its position, orthographicSize (half the view height) and the screen size.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;

        public static Camera main => Engine.Objects
            .Where(go => go.activeInHierarchy && go.tag == "MainCamera")
            .Select(go => go.GetComponent<Camera>())
            .FirstOrDefault(c => c != null && c.enabled);

        float UnitsPerPixel => 2f * orthographicSize / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            return new Vector3(p.x + (position.x - Screen.width * 0.5f) * UnitsPerPixel,
                p.y + (position.y - Screen.height * 0.5f) * UnitsPerPixel, p.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            return new Vector3((position.x - p.x) / UnitsPerPixel + Screen.width * 0.5f,
                (position.y - p.y) / UnitsPerPixel + Screen.height * 0.5f, position.z - p.z);
        }

        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), Vector3.forward);
    }
}

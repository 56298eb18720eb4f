// Stand-in for the Unity engine's Collider2D, BoxCollider2D, BoxCollider and Rigidbody2D (UnityEngine):
// box colliders as world axis-aligned boxes (offset and size scaled by the lossy scale, rotation ignored).
namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public abstract Bounds bounds { get; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 offset { get; set; }
        public Vector2 size { get; set; } = Vector2.one;

        public override Bounds bounds
        {
            get
            {
                Vector3 p = transform.position, s = transform.lossyScale;
                return new Bounds(new Vector3(p.x + offset.x * s.x, p.y + offset.y * s.y, p.z),
                    new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), 0f));
            }
        }
    }

    // 3-D box collider: only switched on and off by the game
    public class BoxCollider : Behaviour { }

    public class Rigidbody2D : Component
    {
        public bool isKinematic { get; set; }
    }
}

// Stand-in of Unity's 2D physics (UnityEngine): not the engine. Every collider is a circle of a radius
// around its object's x, y; bodies move by their velocity and nothing is pushed apart.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour
    {
        // Stand-in: the circle's radius.
        public float radius = 0.5f;
    }

    public class PolygonCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject => collider.gameObject;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public Transform transform => collider.transform;
    }

    public class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> Colliders() => Engine.objects.Where(o => o.live).SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();

        // The physics step: bodies and agents move, then colliders that start touching get OnCollisionEnter2D.
        internal static void Step()
        {
            foreach (var o in Engine.objects.Where(o => o.live).ToList())
            {
                var body = o.GetComponent<Rigidbody2D>();
                if (body != null)
                {
                    o.transform.position += (Vector3)body.velocity * Time.deltaTime;
                }
                o.GetComponent<AI.NavMeshAgent>()?.Walk(Time.deltaTime);
            }
            var colliders = Colliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (!Kin(a.transform, b.transform) && !Kin(b.transform, a.transform) && Vector3.Distance((Vector2)a.transform.position, (Vector2)b.transform.position) <= a.radius + b.radius)
                    {
                        now.Add((a, b));
                    }
                }
            }
            foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToList())
            {
                a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = b });
                b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { collider = a });
            }
            touching = now;
        }

        // Whether t is the same object as, or a child of, other.
        static bool Kin(Transform t, Transform other) => t == other || (t.parent != null && Kin(t.parent, other));

        // The colliders that a circle touches on its way from origin along direction for distance.
        public static RaycastHit2D[] CircleCastAll(Vector2 origin, float radius, Vector2 direction, float distance)
        {
            Vector3 from = origin, way = ((Vector3)direction).normalized;
            var hits = new List<RaycastHit2D>();
            foreach (var c in Colliders())
            {
                Vector3 at = (Vector2)c.transform.position;
                float along = System.Math.Clamp(Vector3.Dot(at - from, way), 0f, distance);
                if (Vector3.Distance(at, from + way * along) <= radius + c.radius)
                {
                    var back = from - at;
                    hits.Add(new RaycastHit2D { collider = c, point = back.magnitude <= c.radius ? from : at + back.normalized * c.radius });
                }
            }
            return hits.ToArray();
        }
    }
}

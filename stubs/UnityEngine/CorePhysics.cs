// Stand-in for the engine's 2D physics: bodies keep velocity and rotation and move each fixed step; contacts come from the host.
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public bool isKinematic { get; set; }
        public float rotation { get => transform.eulerAngles.z; set => transform.rotation = Quaternion.Euler(0, 0, value); }

        // Mass 1: a force acts over one fixed step, an impulse at once.
        public void AddForce(Vector2 force) => AddForce(force, ForceMode2D.Force);
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += mode == ForceMode2D.Force ? force * Time.fixedDeltaTime : force;
        public void MoveRotation(float angle) => rotation = angle;

        internal void Simulate(float dt)
        {
            if (isKinematic) return;
            transform.position += (Vector3)(velocity * dt);
        }
    }

    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { }
    public class PolygonCollider2D : Collider2D { }
    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points { get; set; } = new Vector2[0];
    }

    public class Collision2D
    {
        internal Collision2D(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
        public Collider2D collider => gameObject.GetComponent<Collider2D>();
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        // The enabled collider whose object is nearest the origin, within half a unit (the engine finds the one under the point).
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => new RaycastHit2D
        {
            collider = Host.objects.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.comps.OfType<Collider2D>()).Where(c => c.enabled)
                .Select(c => (c, d: Vector2.Distance(c.transform.position, origin))).Where(x => x.d <= 0.5f)
                .OrderBy(x => x.d).Select(x => x.c).FirstOrDefault()
        };
    }

    public static partial class Host
    {
        /// <summary>A contact starts: OnCollisionEnter2D on a's scripts (about b) and on b's (about a).</summary>
        public static void Collide(GameObject a, GameObject b) => Both(a, b, "OnCollisionEnter2D", false);
        public static void CollideExit(GameObject a, GameObject b) => Both(a, b, "OnCollisionExit2D", false);
        /// <summary>OnTriggerEnter2D on each side with the other side's Collider2D.</summary>
        public static void Trigger(GameObject a, GameObject b) => Both(a, b, "OnTriggerEnter2D", true);
        public static void TriggerExit(GameObject a, GameObject b) => Both(a, b, "OnTriggerExit2D", true);

        static void Both(GameObject a, GameObject b, string message, bool trigger)
        {
            Deliver(a, message, trigger ? b.GetComponent<Collider2D>() : new Collision2D(b));
            Deliver(b, message, trigger ? a.GetComponent<Collider2D>() : new Collision2D(a));
        }

        // The engine sends contacts to every script of an active object, disabled ones too.
        static void Deliver(GameObject g, string message, object arg)
        {
            if (!g.activeInHierarchy) return;
            foreach (var c in g.comps.ToArray()) if (c is MonoBehaviour && !c.destroyed) Send(c, message, arg);
        }
    }
}

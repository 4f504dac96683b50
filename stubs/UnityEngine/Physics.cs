// Stand-in for the Unity engine: plain physics, boxes that meet and a Rigidbody that falls.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public Vector3 velocity;
        public Vector3 angularVelocity;
    }

    // a box at its object's world position, as large as its world scale
    public class Collider : Component
    {
        public bool enabled = true;

        /// <summary>
        /// Ignores rotation and treats every collider as a box the size of the world scale, unlike
        /// Unity's shaped and rotated colliders.
        /// </summary>
        internal bool Overlaps(Collider other)
        {
            Vector3 d = transform.position - other.transform.position;
            Vector3 a = transform.lossyScale, b = other.transform.lossyScale;
            return Mathf.Abs(d.x) * 2 < Mathf.Abs(a.x) + Mathf.Abs(b.x)
                && Mathf.Abs(d.y) * 2 < Mathf.Abs(a.y) + Mathf.Abs(b.y)
                && Mathf.Abs(d.z) * 2 < Mathf.Abs(a.z) + Mathf.Abs(b.z);
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    internal static class Physics
    {
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // moves each Rigidbody by its velocity, then sends OnCollisionEnter where its collider first meets another
        internal static void Simulate(List<GameObject> active)
        {
            List<Collider> colliders = active.SelectMany(o => o.GetComponents<Collider>()).Where(c => c.enabled).ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            foreach (Rigidbody body in active.SelectMany(o => o.GetComponents<Rigidbody>()))
            {
                if (body.useGravity)
                {
                    body.velocity += Vector3.down * 9.81f * Time.deltaTime;
                }
                // Bodies pass through each other here: meeting only sends OnCollisionEnter, while
                // Unity's physics would also push them apart.
                body.transform.position += body.velocity * Time.deltaTime;
                foreach (Collider own in colliders.Where(c => c.gameObject == body.gameObject))
                {
                    foreach (Collider other in colliders.Where(c => c.gameObject != body.gameObject && own.Overlaps(c)))
                    {
                        now.Add((own, other));
                        if (!touching.Contains((own, other)))
                        {
                            Enter(own.gameObject, other.gameObject);
                            Enter(other.gameObject, own.gameObject);
                        }
                    }
                }
            }
            touching = now;
        }

        static void Enter(GameObject obj, GameObject other)
        {
            foreach (MonoBehaviour behaviour in obj.GetComponents<MonoBehaviour>())
            {
                PlayerLoop.Send(behaviour, "OnCollisionEnter", new Collision { gameObject = other });
            }
        }
    }
}

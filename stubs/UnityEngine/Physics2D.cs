// Stand-in for the Unity engine, not the real one: plain 2D physics with no collision response and
// no gravity. Bodies move their transforms by velocity with drag; circle colliders that overlap
// send OnTriggerEnter2D as they begin to touch and OnTriggerStay2D while they do.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float drag;
        public float angularDrag = 0.05f;

        /// <summary>
        /// Turns the body to this angle in degrees.
        /// </summary>
        public void SetRotation(float angle)
        {
            transform.rotation = Quaternion.Euler(0, 0, angle);
        }

        public void AddForce(Vector2 force)
        {
            velocity += force * Time.fixedDeltaTime;
        }

        public void AddTorque(float torque)
        {
            angularVelocity += torque * Time.fixedDeltaTime;
        }
    }

    public class Collider2D : Behaviour
    {
        internal virtual float extent => 0;

        /// <summary>
        /// The nearest Rigidbody2D on or above the collider's object.
        /// </summary>
        internal Rigidbody2D body
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    if (t.TryGetComponent(out Rigidbody2D found))
                    {
                        return found;
                    }
                }
                return null;
            }
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override float extent => radius;
    }

    public static class Physics2D
    {
        static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
        internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        public static void IgnoreLayerCollision(int layer1, int layer2)
        {
            ignoredLayers.Add((layer1, layer2));
            ignoredLayers.Add((layer2, layer1));
        }

        internal static void Step(float dt)
        {
            foreach (Rigidbody2D body in Engine.Components<Rigidbody2D>())
            {
                body.velocity *= 1 / (1 + dt * body.drag);
                body.angularVelocity *= 1 / (1 + dt * body.angularDrag);
                body.transform.position += (Vector3)(body.velocity * dt);
                body.transform.rotation = Quaternion.Euler(0, 0, body.angularVelocity * dt) * body.transform.rotation;
            }
            List<Collider2D> colliders = Engine.Components<Collider2D>().FindAll(collider => collider.enabled);
            var touching = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i];
                    Collider2D b = colliders[j];
                    Rigidbody2D bodyA = a.body;
                    Rigidbody2D bodyB = b.body;
                    if (bodyA == bodyB || ignoredLayers.Contains((a.gameObject.layer, b.gameObject.layer))
                        || Vector2.Distance(a.transform.position, b.transform.position) >= a.extent + b.extent)
                    {
                        continue;
                    }
                    touching.Add((a, b));
                    string message = contacts.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                    Send(a, bodyA, message, b);
                    Send(b, bodyB, message, a);
                }
            }
            // Pairs that stop touching simply drop out; unlike Unity, no OnTriggerExit2D is sent.
            contacts = touching;
        }

        static void Send(Collider2D collider, Rigidbody2D body, string message, Collider2D other)
        {
            var receivers = new List<MonoBehaviour>(collider.GetComponents<MonoBehaviour>());
            if (body != null && body.gameObject != collider.gameObject)
            {
                receivers.AddRange(body.GetComponents<MonoBehaviour>());
            }
            foreach (MonoBehaviour receiver in receivers)
            {
                receiver.SendMessage(message, other);
            }
        }
    }
}

// Stand-in for the Unity engine: 2D bodies moved each fixed step, and box colliders whose overlaps
// send the trigger messages.
using UnityEngine;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        /// <summary>
        /// The engine's gravity, scaled by gravityScale.
        /// </summary>
        public static float gravity = -9.81f;

        public Vector2 velocity;
        public float gravityScale = 1;
        public float drag;
        public float mass = 1;

        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }

        public void AddForce(Vector2 force)
        {
            velocity = velocity + force * (Time.deltaTime / mass);
        }

        internal void Step(float dt)
        {
            // Gravity here is one vertical value kept on Rigidbody2D, where Unity takes a Vector2
            // from Physics2D.gravity.
            velocity = new Vector2(velocity.x, velocity.y + gravity * gravityScale * dt);
            velocity = velocity * (1 / (1 + drag * dt));
            if (velocity != Vector2.zero)
                position = position + velocity * dt;
        }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        /// <summary>
        /// A collider starts 10 by 10 here, where Unity's BoxCollider2D starts 1 by 1.
        /// </summary>
        public Vector2 size = new Vector2(10, 10);

        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = owner.transform_(); t != null; t = t.parentTransform)
                {
                    Rigidbody2D body = t.owner.GetComponent<Rigidbody2D>();
                    if (body != null) return body;
                }
                return null;
            }
        }

        public Bounds bounds
        {
            get
            {
                Transform t = transform;
                Vector3 s = t.lossyScale;
                Vector3 p = t.position;
                return new Bounds(new Vector3(p.x + offset.x * s.x, p.y + offset.y * s.y, p.z), new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), 0));
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
    }
}

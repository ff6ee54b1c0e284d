// Stand-in for the Unity engine's 2D physics: bodies with velocity and damping, no gravity (the
// road is seen from above), and box colliders. The host's frame moves bodies and sends the
// trigger and collision messages. See README.md.
using System;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        /// <summary>How fast the velocity fades, set by the scene as in Unity's inspector.</summary>
        public float linearDamping;
        public float mass = 1f;

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            var change = force * (1f / mass);
            if (mode == ForceMode2D.Force) change = change * Time.deltaTime;
            velocity = new Vector2(velocity.x + change.x, velocity.y + change.y);
        }
    }

    /// <summary>An upright box of the given size around the object's position.</summary>
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
        }
    }

    public class Collision2D
    {
        public Collision2D(GameObject other) { gameObject = other; }

        /// <summary>The other object of the contact.</summary>
        public GameObject gameObject { get; }
    }
}

// Stand-in for the Unity engine (not Unity's code): sprites, plain 2D physics without an engine, camera and sound.
using System;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public bool flipX;
    }

    /// <summary>Unit mass: a force is added to the velocity as it is.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force)
        {
            velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);
        }
    }

    /// <summary>A box on its transform's position, as wide and high as its localScale.</summary>
    public class Collider2D : Component
    {
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public class Collision2D
    {
        public Collision2D(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public GameObject gameObject { get; private set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public static class Physics2D
    {
        /// <summary>The first collider whose box the ray crosses within its length; an empty hit when none.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            var length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            var dx = direction.x / length * distance;
            var dy = direction.y / length * distance;
            var hit = new RaycastHit2D();
            var nearest = float.MaxValue;
            foreach (var collider in Object.FindObjectsOfType<Collider2D>())
            {
                var p = collider.transform.position;
                var s = collider.transform.localScale;
                var enter = 0f;
                var exit = 1f;
                if (!Slab(origin.x, dx, p.x - Math.Abs(s.x) / 2, p.x + Math.Abs(s.x) / 2, ref enter, ref exit)
                    || !Slab(origin.y, dy, p.y - Math.Abs(s.y) / 2, p.y + Math.Abs(s.y) / 2, ref enter, ref exit)
                    || enter >= nearest)
                    continue;
                nearest = enter;
                hit.collider = collider;
            }
            return hit;
        }

        static bool Slab(float start, float delta, float min, float max, ref float enter, ref float exit)
        {
            if (delta == 0)
                return start >= min && start <= max;
            var t1 = (min - start) / delta;
            var t2 = (max - start) / delta;
            enter = Math.Max(enter, Math.Min(t1, t2));
            exit = Math.Min(exit, Math.Max(t1, t2));
            return enter <= exit;
        }
    }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
    }
}

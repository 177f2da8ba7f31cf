// Engine stand-in: components that only hold state (animator, renderers, 2D bodies and colliders,
// camera, line and text mesh), the sprite asset and the 2D ray cast over the enabled box colliders.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }

    /// <summary>Keeps the animation parameters that the scripts set; plays nothing.</summary>
    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();
        public readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public float speed { get; set; } = 1f;
        public void SetTrigger(string name) => triggers.Add(name);
        public void SetBool(string name, bool value) => bools[name] = value;
        public void SetInteger(string name, int value) => ints[name] = value;
        public int GetInteger(string name) => ints.TryGetValue(name, out var v) ? v : 0;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class LineRenderer : Renderer
    {
        readonly Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
    }

    public enum ForceMode2D { Force, Impulse }

    /// <summary>Keeps velocity and forces; it does not move the object (no physics runs here).</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1f;
        public bool isKinematic { get; set; }

        /// <summary>A force acts over one physics step (0.02 s); an impulse at once.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
            velocity += force * (mode == ForceMode2D.Force ? 0.02f : 1f);
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
        public Vector2 offset { get; set; }
    }

    public class Collision2D
    {
        public Collision2D(Collider2D collider) { this.collider = collider; }
        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;

        /// <summary>For an orthographic camera on a screen of Screen.width by Screen.height pixels.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            // Camera rotation and projection mode are ignored and every camera counts as
            // orthographic. With size 5, screen point (800, 480, 0) gives 10/480 units per pixel
            // and lands 8.33 right of and 5 above the camera.
            float unitsPerPixel = 2f * orthographicSize / Screen.height;
            Vector3 p = transform.position;
            return new Vector3(p.x + (screen.x - Screen.width / 2f) * unitsPerPixel,
                               p.y + (screen.y - Screen.height / 2f) * unitsPerPixel, p.z + screen.z);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Always 800 by 480 pixels, whatever the window; Unity reports the real screen or window
        /// size.
        /// </summary>
        public static int width => 800;
        public static int height => 480;
    }

    public struct RaycastHit2D
    {
        public Vector2 point { get; internal set; }
        public Collider2D collider { get; internal set; }
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        /// <summary>The first enabled box collider of the scene that the ray from origin along
        /// direction crosses, with the point where it enters.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            float length = direction.magnitude;
            if (length == 0f) return default;
            Vector2 d = direction / length;
            RaycastHit2D best = default;
            float bestT = float.MaxValue;
            foreach (var box in Object.FindObjectsOfType<BoxCollider2D>().Where(b => b.enabled))
            {
                Vector3 scale = box.transform.localScale;
                Vector2 centre = (Vector2)box.transform.position + box.offset;
                // Only enabled box colliders are tested. Their rotation is ignored, and there is
                // no distance or layer mask. Unity tests every 2D collider shape.
                Vector2 half = new Vector2(box.size.x * Mathf.Abs(scale.x), box.size.y * Mathf.Abs(scale.y)) / 2f;
                if (Enter(origin.x, d.x, centre.x - half.x, centre.x + half.x, origin.y, d.y, centre.y - half.y,
                        centre.y + half.y, out float t) && t < bestT)
                {
                    bestT = t;
                    best = new RaycastHit2D { point = origin + d * t, collider = box };
                }
            }
            return best;
        }

        static bool Enter(float ox, float dx, float minX, float maxX, float oy, float dy, float minY, float maxY, out float t)
        {
            float tMin = 0f, tMax = float.MaxValue;
            t = 0f;
            if (!Slab(ox, dx, minX, maxX, ref tMin, ref tMax) || !Slab(oy, dy, minY, maxY, ref tMin, ref tMax)) return false;
            t = tMin;
            return true;
        }

        static bool Slab(float o, float d, float min, float max, ref float tMin, ref float tMax)
        {
            if (d == 0f) return o >= min && o <= max;
            float t1 = (min - o) / d, t2 = (max - o) / d;
            if (t1 > t2) (t1, t2) = (t2, t1);
            tMin = System.Math.Max(tMin, t1);
            tMax = System.Math.Min(tMax, t2);
            return tMin <= tMax;
        }
    }
}

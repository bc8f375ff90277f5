// Stand-in for the Unity engine: 2D physics of UnityEngine (Rigidbody2D, Collider2D, Physics2D, RaycastHit2D,
// LayerMask; only what the game calls). No simulation: a Collider2D is a box of `size` centred on its object,
// and Physics2D.Raycast with a zero direction finds the collider under a point. Checked at each frame step, a
// Collider2D's object gets OnTriggerEnter2D / OnTriggerExit2D when a Rigidbody2D's object enters / leaves its box.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public Vector2 size { get; } = Vector2.one;

        internal bool Contains(Vector2 point)
        {
            Vector2 centre = transform.position;
            return Mathf.Abs(point.x - centre.x) <= size.x / 2f && Mathf.Abs(point.y - centre.y) <= size.y / 2f;
        }
    }

    public sealed class Rigidbody2D : Component
    {
        public Vector2 position => transform.position;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public struct LayerMask
    {
        private static readonly List<string> names = new List<string>
        {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
        };

        // Built-in layers as Unity numbers them; another name gets the next free layer from 8 on.
        public static int NameToLayer(string layerName)
        {
            int index = names.IndexOf(layerName);
            if (index < 0 && !string.IsNullOrEmpty(layerName))
            {
                names.Add(layerName);
                index = names.Count - 1;
            }
            return index;
        }
    }

    public static class Physics2D
    {
        // The (collider, rigidbody) pairs whose rigidbody was inside the collider's box at the last frame step.
        private static HashSet<(Collider2D, Rigidbody2D)> inside = new HashSet<(Collider2D, Rigidbody2D)>();

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            Vector2 end = origin + direction.normalized * distance;
            foreach (var go in GameObject.All())
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0)
                    continue;
                var hit = go.GetComponents<Collider2D>().FirstOrDefault(c => c.enabled && (c.Contains(origin) || c.Contains(end)));
                if (hit != null)
                    return new RaycastHit2D { collider = hit };
            }
            return new RaycastHit2D();
        }

        internal static void Step()
        {
            var live = GameObject.All().Where(go => go.activeInHierarchy).ToList();
            var now = new HashSet<(Collider2D, Rigidbody2D)>(
                from collider in live.SelectMany(go => go.GetComponents<Collider2D>()).Where(c => c.enabled)
                from body in live.SelectMany(go => go.GetComponents<Rigidbody2D>())
                where body.gameObject != collider.gameObject && collider.Contains(body.position)
                select (collider, body));
            foreach (var (collider, body) in now.Except(inside))
                collider.gameObject.SendMessage("OnTriggerEnter2D", body.GetComponent<Collider2D>());
            foreach (var (collider, body) in inside.Except(now))
                collider.gameObject.SendMessage("OnTriggerExit2D", body.GetComponent<Collider2D>());
            inside = now;
        }
    }
}

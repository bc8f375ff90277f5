// Stand-in for the Unity engine: 2D physics of UnityEngine (Rigidbody2D, Collider2D, Physics2D, RaycastHit2D,
// LayerMask; only what the game calls). No simulation: a Collider2D is a box of `size` centred on its object,
// and Physics2D.Raycast with a zero direction finds the collider under a point.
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
    }
}

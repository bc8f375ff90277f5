// Stand-in for the Unity engine: UnityEngine.Transform and UnityEngine.RectTransform (only what the game calls).
// Positions are plain offsets from the parent (rotation and scale do not move children).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentRef;
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Vector3 position
        {
            get => parentRef == null ? localPosition : parentRef.position + localPosition;
            set => localPosition = parentRef == null ? value : value - parentRef.position;
        }

        public Quaternion rotation { get; set; }

        public Transform parent => parentRef;

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform parent) => SetParent(parent, true);

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parentRef == parent)
                return;
            bool wasActive = gameObject.activeInHierarchy;
            Vector3 world = position;
            parentRef?.children.Remove(this);
            parentRef = parent;
            parent?.children.Add(this);
            if (worldPositionStays)
                position = world;
            Activation.Changed(gameObject, wasActive);
        }

        public int GetSiblingIndex() => parentRef == null ? 0 : parentRef.children.IndexOf(this);

        private void SetSiblingIndex(int index)
        {
            if (parentRef == null)
                return;
            parentRef.children.Remove(this);
            parentRef.children.Insert(Mathf.Clamp(index, 0, parentRef.children.Count), this);
        }

        public void SetAsFirstSibling() => SetSiblingIndex(0);

        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        public void Translate(float x, float y, float z) => localPosition += new Vector3(x, y, z);
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get; set; }

        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);

        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);

        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);

        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

        /// <summary>
        /// Only width is set, taken from sizeDelta, so height, x and y stay 0, while Unity's rect
        /// gives the full size worked out from the anchors and sizeDelta.
        /// </summary>
        public Rect rect => new Rect { width = sizeDelta.x };
    }
}

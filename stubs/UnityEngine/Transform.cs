// Stand-in for the Unity engine's Transform and RectTransform: not the engine, only what the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Local position, scale and rotation under a parent; the world position goes through the parents'
    /// position and scale (their rotation is left out).
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentField;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>
        /// This is the local rotation only, whereas Unity's rotation is the world rotation through
        /// all the parents.
        /// </summary>
        public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }

        public Transform parent { get { return parentField; } set { SetParent(value); } }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public Vector3 lossyScale
        {
            get { return parentField == null ? localScale : Vector3.Scale(parentField.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return parentField == null ? localPosition : parentField.position + Vector3.Scale(parentField.lossyScale, localPosition); }
            set { localPosition = parentField == null ? value : Vector3.Divide(value - parentField.position, parentField.lossyScale); }
        }

        public void SetParent(Transform newParent) { SetParent(newParent, true); }

        /// <summary>With worldPositionStays the world position and scale are kept, as in Unity.</summary>
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 worldPosition = position, worldScale = lossyScale;
            bool was = gameObject.activeInHierarchy;
            if (parentField != null) parentField.children.Remove(this);
            parentField = newParent;
            if (newParent != null) newParent.children.Add(this);
            if (worldPositionStays)
            {
                localScale = newParent == null ? worldScale : Vector3.Divide(worldScale, newParent.lossyScale);
                position = worldPosition;
            }
            if (!was && gameObject.activeInHierarchy) EngineHost.Activated(gameObject);
            else if (was && !gameObject.activeInHierarchy) EngineHost.Deactivated(gameObject);
        }

        internal void CopyFrom(Transform other)
        {
            localPosition = other.localPosition;
            localScale = other.localScale;
            localRotation = other.localRotation;
            parentField = other.parentField;
            if (parentField != null) parentField.children[parentField.children.IndexOf(other)] = this;
            children.AddRange(other.children);
            foreach (Transform child in children) child.parentField = this;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }
}

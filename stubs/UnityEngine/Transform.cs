// Stand-in for Unity's Transform: local pose, world pose through the parents, and the hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Transform : Component
    {
        internal Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();

        public Vector3 localPosition = Vector3.zero;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        internal Transform()
        {
        }

        public int childCount
        {
            get { return _children.Count; }
        }

        public Transform GetChild(int index)
        {
            return _children[index];
        }

        /// <summary>
        /// The direct child of that name, or null.
        /// </summary>
        public Transform FindChild(string name)
        {
            // Only direct children are matched, and a name containing '/' is compared whole here,
            // whereas Unity's FindChild reads it as a path down the hierarchy.
            foreach (Transform child in _children)
                if (child.name == name)
                    return child;
            return null;
        }

        /// <summary>
        /// Setting the parent keeps the world pose, as in Unity.
        /// </summary>
        public Transform parent
        {
            get { return _parent; }
            set
            {
                if (_parent == value)
                    return;
                bool wasActive = gameObject.activeInHierarchy;
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                Vector3 worldScale = lossyScale;

                if (_parent != null)
                    _parent._children.Remove(this);
                else
                    Runtime.Roots.Remove(gameObject);
                _parent = value;
                if (value != null)
                    value._children.Add(this);
                else if (gameObject._inScene)
                    Runtime.Roots.Add(gameObject);

                position = worldPosition;
                rotation = worldRotation;
                localScale = value == null ? worldScale : Vector3.Divide(worldScale, value.lossyScale);
                Runtime.ActiveChanged(gameObject, wasActive);
            }
        }

        public Vector3 lossyScale
        {
            get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
            set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
            set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        /// <summary>
        /// Only the renderer stand-in (Gizmos) takes it, and it draws nothing.
        /// </summary>
        public Matrix4x4 localToWorldMatrix
        {
            // Gives a new default matrix whatever the pose, unlike Unity, which builds the matrix
            // from the world position, rotation and scale.
            get { return new Matrix4x4(); }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            return position + rotation * Vector3.Scale(lossyScale, point);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            return Vector3.Divide(Quaternion.Inverse(rotation) * (point - position), lossyScale);
        }
    }
}

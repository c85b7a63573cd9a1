// Stand-in for UnityEngine.Transform: the parent/child tree with position, scale and rotation
// kept as plain values (no matrices: a child's world position is its parent's plus its scaled
// local position).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition = Vector3.zero;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentValue; }
            set { SetParent(value); }
        }

        /// <summary>Reparents; the moved tree is enabled or disabled when its hierarchy state changes.</summary>
        public void SetParent(Transform newParent)
        {
            bool was = gameObject.activeInHierarchy;
            // Unlike Unity, whose SetParent and parent setter keep the world position by default,
            // this keeps localPosition, so the world position moves with the new parent.
            SetParentSilently(newParent);
            bool now = gameObject.activeInHierarchy;
            if (was && !now)
            {
                gameObject.Deactivate();
            }
            else if (!was && now)
            {
                gameObject.Activate();
            }
        }

        internal void SetParentSilently(Transform newParent)
        {
            if (parentValue != null)
            {
                parentValue.children.Remove(this);
            }
            parentValue = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
        }

        public Transform root
        {
            get { return parentValue == null ? this : parentValue.root; }
        }

        public Vector3 lossyScale
        {
            get { return parentValue == null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale); }
        }

        public Vector3 position
        {
            // The parent's rotation is ignored here, whereas Unity rotates the scaled local
            // position by it before adding the parent's position.
            get { return parentValue == null ? localPosition : parentValue.position + Vector3.Scale(parentValue.lossyScale, localPosition); }
            set
            {
                if (parentValue == null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 scale = parentValue.lossyScale;
                Vector3 offset = value - parentValue.position;
                localPosition = new Vector3(Divide(offset.x, scale.x), Divide(offset.y, scale.y), Divide(offset.z, scale.z));
            }
        }

        static float Divide(float a, float b)
        {
            return b == 0f ? 0f : a / b;
        }

        public Quaternion rotation
        {
            // Euler angles are summed here, where Unity multiplies the quaternions, so the two can
            // differ once rotations involve more than one axis.
            get { return parentValue == null ? localRotation : Quaternion.Euler(parentValue.rotation.eulerAngles + localRotation.eulerAngles); }
            set { localRotation = parentValue == null ? value : Quaternion.Euler(value.eulerAngles - parentValue.rotation.eulerAngles); }
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = Quaternion.Euler(localRotation.eulerAngles + new Vector3(xAngle, yAngle, zAngle));
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public int GetChildCount()
        {
            return children.Count;
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>Finds a descendant by a path of child names ("a/b/c").</summary>
        public Transform Find(string name)
        {
            Transform current = this;
            foreach (string part in name.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in current.children)
                {
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                current = next;
            }
            return current;
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }
}

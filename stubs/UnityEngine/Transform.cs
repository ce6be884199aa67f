// Stand-in for the engine's Transform: a local position, rotation and scale under an optional
// parent, with world values worked out through the parent chain (scale, then rotation, then
// position). Setting the parent keeps the world position, rotation and scale.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, SetParent is private here; only the parent setter calls it, while Unity also
    /// offers a public SetParent.
    /// </summary>
    public class Transform : Component
    {
        Vector3 localPos = Vector3.zero;
        Quaternion localRot = Quaternion.identity;
        Vector3 localScl = Vector3.one;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        internal Transform() { }

        public Vector3 localScale { get => localScl; set => localScl = value; }
        /// <summary>
        /// Multiplies scales axis by axis and ignores the parent's rotation, so under a rotated
        /// parent with uneven scale it differs from Unity's lossyScale, which takes that rotation
        /// into account.
        /// </summary>
        public Vector3 lossyScale => parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl);

        public Vector3 position
        {
            get => parentTransform == null ? localPos : parentTransform.TransformPoint(localPos);
            set => localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentTransform == null ? localRot : parentTransform.rotation * localRot;
            set => localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        // Setting it turns the transform to face that way, upright (no roll).
        public Vector3 forward
        {
            get => rotation * Vector3.forward;
            set
            {
                Vector3 f = value.normalized;
                if (f.sqrMagnitude < 0.5f) return;
                rotation = Quaternion.Euler((float)(-Math.Asin(f.y) * 180 / Math.PI), (float)(Math.Atan2(f.x, f.z) * 180 / Math.PI), 0f);
            }
        }
        public Vector3 right => rotation * Vector3.right;
        public Vector3 up => rotation * Vector3.up;

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 inParent = localPos + localRot * Vector3.Scale(localScl, p);
            return parentTransform == null ? inParent : parentTransform.TransformPoint(inParent);
        }
        /// <summary>
        /// Internal here, whereas Unity's Transform.InverseTransformPoint is public.
        /// </summary>
        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            if (parentTransform != null) p = parentTransform.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(localRot) * (p - localPos);
            return new Vector3(Div(v.x, localScl.x), Div(v.y, localScl.y), Div(v.z, localScl.z));
        }
        static float Div(float a, float b) => b == 0f ? 0f : a / b;

        public Transform parent { get => parentTransform; set => SetParent(value); }
        void SetParent(Transform newParent)
        {
            if (ReferenceEquals(newParent, parentTransform)) return;
            for (Transform t = newParent; t != null; t = t.parentTransform)
                if (ReferenceEquals(t, this)) { Debug.LogError("Cannot make " + name + " a child of itself"); return; }
            bool wasActive = gameObject.activeInHierarchy;
            Vector3 pos = position, scale = lossyScale;
            Quaternion rot = rotation;
            Unlink();
            if (newParent != null) AttachTo(newParent);
            rotation = rot;
            position = pos;
            Vector3 ps = newParent == null ? Vector3.one : newParent.lossyScale;
            localScl = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            if (gameObject.activeSelf) Host.HierarchyActivityChanged(gameObject, wasActive);
        }

        public Transform root { get { Transform t = this; while (t.parentTransform != null) t = t.parentTransform; return t; } }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        // Children by name, inactive ones too; "a/b" walks down a path.
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.Find(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
        public Transform FindChild(string path) => Find(path);

        // Moves along the transform's own axes.
        public void Translate(Vector3 translation) => position += rotation * translation;

        internal bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.parentTransform) if (ReferenceEquals(t, p)) return true; return false; }
        // Used by Host when a hierarchy is copied or taken apart.
        internal void CopyLocalFrom(Transform o) { localPos = o.localPos; localRot = o.localRot; localScl = o.localScl; }
        internal void AttachTo(Transform p) { parentTransform = p; p.children.Add(this); }
        internal void Unlink() { if (parentTransform != null) Host.RemoveRef(parentTransform.children, this); parentTransform = null; }
    }
}

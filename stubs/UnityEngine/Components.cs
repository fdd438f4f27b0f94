// Stand-in for the Unity engine's built-in components that the game's scripts use. They keep the
// values the scripts set; nothing is rendered, played or simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        [NonSerialized] internal Transform parentTransform;

        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        internal Vector3 localPosition;

        internal Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + Quaternion.Rotate(parentTransform.rotation, localPosition);
            set => localPosition = parentTransform == null ? value : Quaternion.Rotate(Quaternion.Inverse(parentTransform.rotation), value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : Quaternion.Mul(parentTransform.rotation, localRotation);
            set => localRotation = parentTransform == null ? value : Quaternion.Mul(Quaternion.Inverse(parentTransform.rotation), value);
        }

        /// <summary>
        /// A new parent keeps the world pose, and the children move with it from then on.
        /// </summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                Attach(value);
                position = p;
                rotation = r;
                gameObject.RefreshTree();
            }
        }

        internal void Attach(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Rigidbody : Component
    {
        public float mass = 1f;
    }

    public class Camera : Behaviour
    {
        public float farClipPlane = 1000f;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// In this stub, Play sets isPlaying for good, with or without a clip; in Unity it turns
        /// false when the clip ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }
    }

    public class LineRenderer : Component
    {
        public bool enabled = true;

        private Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }

        public Vector3 GetPosition(int index) => positions[index];
    }
}

// Stand-in for the Unity engine, which is not rebuilt: objects, components and transforms,
// with only the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class SerializeField : Attribute { }

    public class Object
    {
        internal bool destroyed;

        internal virtual bool Alive => !destroyed;

        public static implicit operator bool(Object o) => o != null && o.Alive;

        // A script leaves its object; a GameObject leaves the scene with its scripts.
        public static void Destroy(Object o)
        {
            // Takes effect at once, so the object tests false right after the call; Unity delays
            // destruction until the end of the current frame.
            o.destroyed = true;
            if (o is Component c) c.gameObject.components.Remove(c);
            else Engine.live.Remove((GameObject)o);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();

        public GameObject()
        {
            transform = AddComponent<Transform>();
            Engine.live.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public bool CompareTag(string t) => tag == t;
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake or OnEnable is sent here, unlike Unity, which calls them as the component
            // is added.
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.live.FirstOrDefault(g => g.activeSelf && g.CompareTag(tag));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal override bool Alive => !destroyed && gameObject;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    // 2D only: a turn is an angle about the z axis; a child turns and moves with its parent.
    public class Transform : Component
    {
        Vector3 localPosition;
        float localAngle;

        public Transform parent { get; private set; }

        float Angle => localAngle + (parent ? parent.Angle : 0);

        public Vector3 position
        {
            get => parent ? parent.position + Turn(localPosition, parent.Angle) : localPosition;
            set => localPosition = parent ? Turn(value - parent.position, -parent.Angle) : value;
        }

        public Vector3 localEulerAngles
        {
            get => new Vector3(0, 0, Wrap(localAngle));
            set => localAngle = value.z;
        }

        public Vector3 eulerAngles => new Vector3(0, 0, Wrap(Angle));

        public void Rotate(Vector3 eulers) => localAngle += eulers.z;

        // Keeps the world pose.
        public void SetParent(Transform p)
        {
            Vector3 world = position;
            float angle = Angle;
            parent = p;
            localAngle = angle - (p ? p.Angle : 0);
            position = world;
        }

        internal static Vector3 Turn(Vector3 v, float degrees)
        {
            float r = degrees * MathF.PI / 180, cos = MathF.Cos(r), sin = MathF.Sin(r);
            return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
        }

        static float Wrap(float degrees) => (degrees % 360 + 360) % 360;
    }
}

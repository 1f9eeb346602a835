// Stand-in for the Unity engine, which is not rebuilt: physics bodies, colliders, renderers, sound
// and UI text as plain data. No physics simulation, rendering or sound output.
namespace UnityEngine
{
    public enum ForceMode2D { Impulse = 1 }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }

        // An impulse on a body of mass 1, turned by the body's world rotation.
        public void AddRelativeForce(Vector2 force, ForceMode2D mode)
        {
            Vector3 turned = Transform.Turn(force, transform.eulerAngles.z);
            velocity = new Vector2(velocity.x + turned.x, velocity.y + turned.y);
        }
    }

    public class Collider2D : Component { }

    public struct Bounds
    {
        public Vector3 size;
    }

    public class Renderer : Component
    {
        public Bounds bounds;
    }

    // isPlaying holds from Play until the next frame starts.
    public class AudioSource : Component
    {
        public bool isPlaying { get; internal set; }

        public void Play() => isPlaying = true;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

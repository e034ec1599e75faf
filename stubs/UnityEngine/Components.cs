// A stand-in for the Unity engine: the engine components that src/ looks up. Physics, rendering and particles are not simulated.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CollisionDetectionMode { Discrete, Continuous }

    public enum ForceMode { Impulse, VelocityChange }

    public enum ForceMode2D { Impulse }

    /// <summary>A body of mass 1: AddForce changes the velocity by the vector, and nothing moves it.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public CollisionDetectionMode collisionDetectionMode;

        public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
    }

    /// <summary>A 2D body of mass 1: AddForce changes the velocity by the vector, and nothing moves it.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force;
    }

    public class Collider : Component { }

    public class Collision2D { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    /// <summary>Alive while it plays: no particles are simulated.</summary>
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop(bool withChildren = true) => isPlaying = false;
        public bool IsAlive(bool withChildren = true) => isPlaying;
    }

    public class MeshRenderer : Component
    {
        public Material material = new Material();
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Texture : Object { }

    public class Sprite : Object { }
}

// Stand-in of the engine for running the game's scripts here, not the engine: the components the scripts use.
using System;

namespace UnityEngine
{
    public enum ForceMode { Impulse, VelocityChange }

    [Flags]
    public enum RigidbodyConstraints { FreezePositionZ = 1, FreezeRotationX = 2 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;
        public RigidbodyConstraints constraints;

        // The mass is 1, so an impulse changes the velocity by the whole force, as a velocity change does.
        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity = velocity + force;
        }

        public void AddForce(float x, float y, float z, ForceMode mode)
        {
            AddForce(new Vector3(x, y, z), mode);
        }

        // Rotation is not simulated: nothing in a run reads it.
        public void AddTorque(float x, float y, float z, ForceMode mode)
        {
        }
    }

    // A box of the given size around the object's position.
    public class Collider : Component
    {
        public Vector3 size;
    }

    public struct Material
    {
        public Vector2 mainTextureOffset;
        public Vector2 mainTextureScale;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound: " + clip.name);
        }
    }

    public class ParticleSystem : Component
    {
        public void Play()
        {
            Console.WriteLine("effect: " + gameObject.name + " at " + transform.position);
        }
    }

    public class Collision
    {
        public ContactPoint[] contacts;
    }

    public struct ContactPoint
    {
        public Collider otherCollider;
    }
}

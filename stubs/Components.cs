// Stand-in for Unity's components and assets that the scripts use (UnityEngine: Material,
// MeshRenderer, Sprite, AudioClip, AudioSource, Animator, ParticleSystem, Collider, BoxCollider,
// Canvas). Nothing is drawn: a sound played and an animator's trigger or state print one line.
using System;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color { get; set; }
    }

    public class MeshRenderer : Component
    {
        public Material material { get; set; }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public void Play()
        {
            Console.WriteLine("sound: " + clip.name);
        }
        public void Stop()
        {
        }
    }

    public class Animator : Behaviour
    {
        public float speed { get; set; } = 1;

        public void Play(string stateName)
        {
            Console.WriteLine("anim " + name + ": " + stateName);
        }
        public void SetTrigger(string name)
        {
            Console.WriteLine("anim " + this.name + ": " + name);
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>
    /// A box of size around its object's position, for triggers (Engine).
    /// </summary>
    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
    }

    public class Canvas : Behaviour
    {
    }
}

// Stand-in of Unity's other components and attributes (UnityEngine, .UI, .AI, .Events, .U2D) and of the
// 2D Tilemap Extras package's rule tiles (UnityEngine, .Tilemaps): not the real ones, no rendering or sound.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// Stub: a playing source stays playing until Stop, whereas in Unity isPlaying turns false
        /// once a non-looping clip ends.
        /// </summary>
        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        // Stand-in: the method that each trigger's animation calls as its animation event.
        public readonly Dictionary<string, string> events = new Dictionary<string, string>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;

        /// <summary>
        /// Stub: the trigger's event method runs at once, whereas Unity only sets the trigger and
        /// calls animation events later, as the animation plays.
        /// </summary>
        public void SetTrigger(string name)
        {
            if (events.TryGetValue(name, out var method))
            {
                gameObject.SendMessage(method);
            }
        }
    }

    public class ParticleSystem : Component
    {
        public MainModule main;

        public struct MainModule
        {
            public float duration;
        }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public class ExecuteInEditModeAttribute : Attribute
    {
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    public class RuleTile : Tilemaps.TileBase
    {
        // The type of tile that a rule's neighbours are checked against.
        public virtual Type m_NeighborType => typeof(RuleTile);
    }

    public class HexagonalRuleTile : RuleTile
    {
    }
}

namespace UnityEngine.Tilemaps
{
    public class TileBase : Object
    {
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action listeners;

        public void AddListener(Action call) => listeners += call;

        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.U2D
{
    public class PixelPerfectCamera : Component
    {
        public int refResolutionX, refResolutionY;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3 destination;
        bool going;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            going = true;
            return true;
        }

        // Walks straight to the destination at speed.
        internal void Walk(float dt)
        {
            var way = destination - transform.position;
            if (going && enabled)
            {
                // Stub: the agent goes in a straight line at full speed, where Unity's agent
                // follows a navmesh path and accelerates.
                transform.position = way.magnitude <= speed * dt ? destination : transform.position + way.normalized * (speed * dt);
            }
        }
    }
}

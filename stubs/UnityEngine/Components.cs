// Stand-in for the Unity engine's built-in components: the state they keep, and no rendering,
// audio or physics of their own.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// velocity is only stored and never moves the object, unlike Unity, whose physics moves a
    /// non-kinematic body by it.
    /// </summary>
    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public Vector3 velocity { get; set; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class MeshRenderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>
    /// The host makes one from the other object's Collider.
    /// </summary>
    public class Collision
    {
        public Collision(Collider collider)
        {
            this.collider = collider;
        }

        public Collider collider { get; private set; }
        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }
    }

    public class AudioSource : Behaviour
    {
        float level = 1;

        public bool isPlaying { get; private set; }
        public float volume
        {
            get { return level; }
            set { level = value < 0 ? 0 : value > 1 ? 1 : value; }
        }

        /// <summary>
        /// isPlaying stays true until Stop, unlike Unity, where it turns false once a non-looping
        /// clip ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public class AnimationState
    {
        internal bool playing;
        public float speed { get; set; } = 1;
        public float time { get; set; }
        public float length { get; internal set; }
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name]
        {
            get { AnimationState state; return states.TryGetValue(name, out state) ? state : null; }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            states[newName] = new AnimationState { length = clip.length };
        }

        /// <summary>
        /// Plays the named clip and stops the others; a name with no clip plays nothing.
        /// </summary>
        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null)
            {
                Debug.Log("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            foreach (AnimationState other in states.Values)
            {
                other.playing = false;
            }
            // A state stays playing until another Play or Stop, as nothing advances its time,
            // unlike Unity, which stops a non-looping clip after its length.
            state.playing = true;
            return true;
        }

        public void Stop(string name)
        {
            if (this[name] != null)
            {
                this[name].playing = false;
            }
        }

        public bool IsPlaying(string name)
        {
            return this[name] != null && this[name].playing;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            bool value;
            return bools.TryGetValue(name, out value) && value;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;

        public float fillAmount
        {
            get { return fill; }
            set { fill = value < 0 ? 0 : value > 1 ? 1 : value; }
        }
    }

    public class Text : Behaviour
    {
        public string text { get; set; }
    }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// Nothing here moves the agent, and SetDestination always succeeds, unlike Unity, whose agent
    /// moves its own transform by default.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed { get; set; } = 3.5f;
        public Vector3 destination { get; set; }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        /// <summary>
        /// Straight at the destination at speed, slowing on the last frame so as to stop there.
        /// </summary>
        public Vector3 desiredVelocity
        {
            get
            {
                Vector3 away = destination - transform.position;
                if (away.magnitude < 1e-3f)
                {
                    return Vector3.zero;
                }
                return away.magnitude > speed * Time.deltaTime ? away.normalized * speed : away / Time.deltaTime;
            }
        }
    }
}

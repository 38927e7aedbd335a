// Engine stand-in: cameras, animation clips by name and length, audio that remembers what it was
// asked to play, text meshes and renderers. Nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera tagged "MainCamera" on an active object.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in Engine.All<Camera>())
                {
                    if (c.enabled && c.gameObject.activeInHierarchy && c.tag == "MainCamera")
                    {
                        return c;
                    }
                }
                return null;
            }
        }

        /// <summary>One pixel is one world unit, on the camera's plane, along its forward axis.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(transform.position + transform.rotation * new Vector3(position.x, position.y, 0f), transform.forward);
        }

        /// <summary>The same mapping; z is the distance along the camera's forward axis.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + transform.rotation * position;
        }

        /// <summary>
        /// This is the inverse of ScreenToWorldPoint. The conjugate undoes a unit rotation, so z is
        /// the depth along forward and x and y are world units, not Unity's pixels.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Quaternion r = transform.rotation;
            return new Quaternion(-r.x, -r.y, -r.z, r.w) * (position - transform.position);
        }
    }

    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Loop = 2
    }

    public enum QueueMode
    {
        CompleteOthers = 0,
        PlayNow = 2
    }

    public class AnimationState
    {
        public string name;
        public float length;
        public float speed = 1f;
        public float time;
        public WrapMode wrapMode;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
        List<AnimationState> playing = new List<AnimationState>();
        List<AnimationState> queued = new List<AnimationState>();

        /// <summary>The host's side: a clip of this name and length in seconds.</summary>
        public void AddClip(string clipName, float length)
        {
            clips[clipName] = new AnimationState { name = clipName, length = length };
        }

        public AnimationState this[string clipName]
        {
            get
            {
                AnimationState state;
                clips.TryGetValue(clipName, out state);
                return state;
            }
        }

        public bool isPlaying { get { return playing.Count > 0; } }

        public bool IsPlaying(string clipName)
        {
            return playing.Exists(s => s.name == clipName);
        }

        /// <summary>Stops the other clips; a clip already playing goes on without rewinding.</summary>
        public bool Play(string clipName)
        {
            AnimationState state = this[clipName];
            if (state == null)
            {
                return false;
            }
            if (!playing.Contains(state))
            {
                state.time = 0f;
            }
            playing.Clear();
            playing.Add(state);
            return true;
        }

        public AnimationState PlayQueued(string clipName, QueueMode mode)
        {
            AnimationState clip = this[clipName];
            if (clip == null)
            {
                return null;
            }
            AnimationState state = new AnimationState { name = clip.name, length = clip.length, wrapMode = clip.wrapMode };
            if (mode == QueueMode.PlayNow)
            {
                playing.Add(state);
            }
            else
            {
                queued.Add(state);
            }
            return state;
        }

        internal void Advance(float dt)
        {
            foreach (AnimationState state in playing.ToArray())
            {
                state.time += dt * state.speed;
                if (state.wrapMode != WrapMode.Loop && state.time >= state.length)
                {
                    playing.Remove(state);
                }
            }
            if (playing.Count == 0 && queued.Count > 0)
            {
                playing.Add(queued[0]);
                queued.RemoveAt(0);
            }
        }

        internal override Component CloneFor(GameObject owner)
        {
            Animation copy = (Animation)base.CloneFor(owner);
            // The new dictionary still holds the original's AnimationState objects, so a speed or
            // wrapMode set on one object's clip shows on the other. Unity gives each instance its
            // own states.
            copy.clips = new Dictionary<string, AnimationState>(clips);
            copy.playing = new List<AnimationState>();
            copy.queued = new List<AnimationState>();
            return copy;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string clipName)
        {
            name = clipName;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        /// <summary>Every clip this source was asked to play, in order.</summary>
        public List<AudioClip> played = new List<AudioClip>();

        public void Play()
        {
            played.Add(clip);
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            played.Add(oneShot);
        }

        public void PlayOneShot(AudioClip oneShot, float volumeScale)
        {
            // volumeScale is ignored here; Unity scales the one-shot's volume by it.
            played.Add(oneShot);
        }

        internal override Component CloneFor(GameObject owner)
        {
            AudioSource copy = (AudioSource)base.CloneFor(owner);
            copy.played = new List<AudioClip>();
            return copy;
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
    }
}

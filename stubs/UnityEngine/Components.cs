// Stand-in for the Unity engine (not the engine itself): renderer boxes, box collisions, animation,
// audio and cameras. The art is a blank box of the size of an object's localScale; sounds are clips
// with a name and a length, and nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type requiredComponent) { type = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public class Renderer : Component
    {
        internal bool visible;

        /// <summary>A box at the transform's position, of the size of its localScale.</summary>
        public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }

        /// <summary>Part of the box is in front of the camera, within 1000 units.</summary>
        internal bool InFrontOf(Camera cam)
        {
            Vector3 f = cam.transform.rotation * Vector3.forward;
            Vector3 size = transform.localScale;
            Vector3 d = transform.position - cam.transform.position;
            float along = d.x * f.x + d.y * f.y + d.z * f.z;
            float reach = (Math.Abs(f.x) * size.x + Math.Abs(f.y) * size.y + Math.Abs(f.z) * size.z) / 2f;
            return along + reach > 0f && along - reach < 1000f;
        }
    }

    /// <summary>Makes its object's box solid.</summary>
    public class BoxCollider : Component { }

    public enum CollisionFlags { None = 0, Sides = 1, CollidedBelow = 4 }

    public class ControllerColliderHit
    {
        public GameObject gameObject { get; internal set; }
    }

    public class CharacterController : Component
    {
        public bool isGrounded { get; private set; }
        public CollisionFlags collisionFlags { get; private set; }

        /// <summary>Moves the object's box; a downward move stops on the top of a solid box below it.
        /// Every solid box stood on or overlapped is reported through OnControllerColliderHit.</summary>
        public CollisionFlags Move(Vector3 motion)
        {
            Vector3 half = transform.localScale * 0.5f;
            float oldBottom = transform.position.y - half.y;
            Vector3 p = transform.position + motion;
            List<Transform> solids = new List<Transform>();
            foreach (Component c in Engine.components)
                if (c is BoxCollider && c.gameObject != gameObject && Engine.Live(c)
                    && Math.Abs(c.transform.position.x - p.x) < half.x + c.transform.localScale.x / 2f
                    && Math.Abs(c.transform.position.z - p.z) < half.z + c.transform.localScale.z / 2f)
                    solids.Add(c.transform);

            isGrounded = false;
            collisionFlags = CollisionFlags.None;
            foreach (Transform s in solids)
            {
                float top = s.position.y + s.localScale.y / 2f;
                if (motion.y < 0f && oldBottom >= top - 0.001f && p.y - half.y < top)
                {
                    p.y = top + half.y;
                    isGrounded = true;
                    collisionFlags = CollisionFlags.CollidedBelow;
                }
            }
            transform.position = p;

            List<GameObject> hits = new List<GameObject>();
            foreach (Transform s in solids)
            {
                float top = s.position.y + s.localScale.y / 2f, bottom = s.position.y - s.localScale.y / 2f;
                if (Math.Abs(p.y - half.y - top) < 0.001f) hits.Add(s.gameObject);
                else if (p.y - half.y < top && p.y + half.y > bottom)
                {
                    hits.Add(s.gameObject);
                    if (!isGrounded) collisionFlags = CollisionFlags.Sides;
                }
            }
            foreach (GameObject hit in hits)
                if (!hit.destroyed && gameObject.activeInHierarchy)
                    gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit { gameObject = hit });
            return collisionFlags;
        }
    }

    public class AnimationState
    {
        public float speed = 1f;
        public float length = 1f;
    }

    public class Animation : Component
    {
        private Dictionary<string, AnimationState> states;
        private string clip;
        private float time;

        public AnimationState this[string name]
        {
            get
            {
                if (states == null) states = new Dictionary<string, AnimationState>();
                if (!states.TryGetValue(name, out AnimationState state)) states[name] = state = new AnimationState();
                return state;
            }
        }

        /// <summary>True until the started clip's length has run at its speed.</summary>
        public bool isPlaying { get { return clip != null && time < this[clip].length; } }

        public void CrossFade(string name)
        {
            clip = name;
            time = 0f;
        }

        public void Stop() { clip = null; }

        internal void Tick(float dt)
        {
            if (clip != null) time += dt * this[clip].speed;
        }
    }

    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f;
        private bool playing;
        private float time;

        /// <summary>True for the clip's length after Play.</summary>
        public bool isPlaying { get { return playing && clip != null && time < clip.length; } }

        public void Play()
        {
            playing = true;
            time = 0f;
        }

        public void Stop() { playing = false; }

        internal void Tick(float dt)
        {
            if (playing) time += dt;
        }
    }

    public class Camera : Component
    {
        public Rect rect = new Rect(0f, 0f, 1f, 1f);
        public float orthographicSize = 1f;

        /// <summary>The live camera whose object is tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (Component c in Engine.components)
                    if (c is Camera cam && cam.gameObject.CompareTag("MainCamera") && Engine.Live(cam)) return cam;
                return null;
            }
        }

        /// <summary>A 60-degree perspective along the camera's forward, onto the screen in pixels.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = transform.rotation.inverse * (position - transform.position);
            float scale = Screen.height / 2f / (local.z * (float)Math.Tan(Math.PI / 6.0));
            return new Vector3(Screen.width / 2f + local.x * scale, Screen.height / 2f + local.y * scale, local.z);
        }
    }
}

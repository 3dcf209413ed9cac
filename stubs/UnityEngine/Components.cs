// Stand-in for Unity's engine: physics bodies and boxes, the camera, and the components that only
// keep state (nothing is drawn or played).
using UnityEngine.Audio;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    // Moved by the engine's physics step (mass 1)
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        /// <summary>
        /// Force is scaled by the fixed step and Impulse is added as is, with mass taken as 1;
        /// Unity's Rigidbody2D divides both by its mass.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force) =>
            velocity = velocity + force * (mode == ForceMode2D.Impulse ? 1 : Engine.step);
    }

    // A trigger box centred on the object
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float aspect => (float)Screen.width / Screen.height;
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * orthographicSize * aspect, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, p.z);
        }
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    // Blank placeholder art: a name and a unit size
    public class Sprite : Object
    {
        public Bounds bounds = new Bounds { size = new Vector3(1, 1, 0) };
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Animator : Behaviour
    {
        public string trigger;
        /// <summary>
        /// Only the last trigger name is kept, and no state machine runs, unlike Unity's Animator.
        /// </summary>
        public void SetTrigger(string name) => trigger = name;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying;
        bool paused;

        public void Play()
        {
            isPlaying = true;
            paused = false;
        }
        public void Stop() => isPlaying = paused = false;
        public void Pause()
        {
            paused = isPlaying;
            isPlaying = false;
        }
        public void UnPause()
        {
            isPlaying |= paused;
            paused = false;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerSnapshot : Object
    {
        public static AudioMixerSnapshot current { get; private set; } // the snapshot the mixer is in
        /// <summary>
        /// Switches at once and ignores timeToReach, where Unity blends over that time.
        /// </summary>
        public void TransitionTo(float timeToReach) => current = this;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

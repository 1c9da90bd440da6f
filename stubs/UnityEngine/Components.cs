// Stand-in for the engine's built-in components (physics, animation, camera, audio, UI rects):
// plain fields the game reads and sets. There is no physics and no renderer: the host delivers
// collisions with SendMessage("OnCollisionEnter", new Collision(bullet)).
using System;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool freezeRotation;
        public Vector3 velocity;
        public Vector3 angularVelocity;
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider { }
    public class SphereCollider : Collider { }

    /// <summary>A contact with another object, such as a bullet.</summary>
    public class Collision
    {
        public Collision(GameObject other) { transform = other.transform; }
        public Transform transform { get; private set; }
        public Component other { get { return transform; } }
    }

    public enum PlayMode { StopAll = 4 }

    /// <summary>Keeps the name of the clip it plays last.</summary>
    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public string playing = "";
        public bool Play() { playing = clip == null ? "" : clip.name; return clip != null; }
        public bool Play(string animation, PlayMode mode = default) { playing = animation; return true; }
    }

    public class Animator : Behaviour { }

    public class Camera : Behaviour
    {
        public float depth;
        public float fieldOfView = 60;
    }

    /// <summary>Plays nothing; a source is playing from Play until Pause or Stop while it has a clip.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true;
        public float volume = 1;
        bool playing;
        public bool isPlaying { get { return playing && clip != null; } }
        public void Play() { playing = true; }
        public void Pause() { playing = false; }
        public void Stop() { playing = false; }
        public void PlayOneShot(AudioClip clip) { }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1;
        public static bool pause { get; set; }
    }

    public class GUITexture : Behaviour { }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    /// <summary>A UI element's rect, measured from its pivot at the transform's position.</summary>
    public class RectTransform : Component
    {
        public Rect rect = new Rect(0, 0, 100, 100);
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 pivot = rect.transform.position;
            localPoint = new Vector2(screenPoint.x - pivot.x, screenPoint.y - pivot.y);
            return true;
        }
    }
}

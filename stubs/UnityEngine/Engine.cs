// Stand-in for the Unity engine: values, time, input, preferences, application and the plain
// components (audio, animation, physics) with only the members the scripts in src/ call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A point or a set of angles in 3D.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    /// <summary>
    /// A rotation; only the identity is used here.
    /// </summary>
    public struct Quaternion
    {
        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }
    }

    /// <summary>
    /// What a ray hit: here only the point.
    /// </summary>
    public struct RaycastHit
    {
        public Vector3 point { get; set; }
    }

    /// <summary>
    /// The keys the scripts ask about.
    /// </summary>
    public enum KeyCode
    {
        Escape
    }

    /// <summary>
    /// Keys pressed by the host.
    /// </summary>
    public static class Input
    {
        /// <summary>
        /// True during the one frame after the key was pressed.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return Host.keysDown.Contains(key);
        }
    }

    /// <summary>
    /// Frame time, scaled by timeScale.
    /// </summary>
    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float timeScale { get; set; } = 1f;

        public static float fixedDeltaTime { get; set; } = 0.02f;
    }

    /// <summary>
    /// The running program.
    /// </summary>
    public static class Application
    {
        public static event Action quitting;

        /// <summary>
        /// Raises quitting; the host decides when the process ends.
        /// </summary>
        public static void Quit()
        {
            quitting?.Invoke();
        }
    }

    /// <summary>
    /// Stored preferences, kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    /// <summary>
    /// A blank sound placeholder.
    /// </summary>
    public class AudioClip : Object
    {
    }

    /// <summary>
    /// A blank picture placeholder.
    /// </summary>
    public class Sprite : Object
    {
    }

    /// <summary>
    /// Plays sounds; with no sound device here it writes a line for each sound it would play.
    /// </summary>
    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Plays the clip once, when the source is enabled and on screen.
        /// </summary>
        public void PlayOneShot(AudioClip clip)
        {
            if (enabled && gameObject.activeInHierarchy)
            {
                Console.WriteLine("sound: " + clip.name);
            }
        }
    }

    /// <summary>
    /// Plays named animations; with no renderer here it writes a line for each.
    /// </summary>
    public class Animation : Behaviour
    {
        public bool Play(string animation)
        {
            Console.WriteLine("animation: " + gameObject.name + " plays " + animation);
            return true;
        }
    }

    /// <summary>
    /// A physics body; nothing moves it here.
    /// </summary>
    public class Rigidbody : Component
    {
        public bool useGravity { get; set; } = true;

        public bool isKinematic { get; set; }
    }

    /// <summary>
    /// A shape that can touch others.
    /// </summary>
    public class Collider : Component
    {
    }

    /// <summary>
    /// A capsule shape.
    /// </summary>
    public class CapsuleCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
    }
}

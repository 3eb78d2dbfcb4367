// Stand-in for the Unity engine's components and services (UnityEngine, UnityEngine.UI,
// UnityEngine.SocialPlatforms) that BoomTap's scripts use: nothing is drawn, played or simulated;
// sounds, URLs and log lines are written to standard output.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    // changes velocities by force / mass and moves nothing by itself
    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        public Vector2 velocity;
        public float angularVelocity, mass = 1;

        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force * ((mode == ForceMode2D.Force ? Time.fixedDeltaTime : 1) / mass);

        public void AddTorque(float torque) => angularVelocity += torque / mass;
    }

    public static class Physics2D
    {
        public static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
        {
            // Pairs are stored in the order given, so ignoring (8, 9) leaves (9, 8) unrecorded,
            // whereas Unity treats both orders as the same layer pair.
            if (ignore)
                ignoredLayers.Add((layer1, layer2));
            else
                ignoredLayers.Remove((layer1, layer2));
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public ContactPoint2D[] contacts;

        public Collision2D(GameObject other, Vector2 point)
        {
            gameObject = other;
            contacts = new[] { new ContactPoint2D { point = point } };
        }
    }

    public class ParticleSystem : Component
    {
        public void Play()
        {
        }
    }

    public class TrailRenderer : Component
    {
        public float time;
    }

    // a named blank placeholder
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720, where Unity reports the actual screen or window size.
        /// </summary>
        public const int width = 1280, height = 720;
    }

    public class Camera : Behaviour
    {
        public Color backgroundColor;
        public float orthographicSize = 5;

        // orthographic: the screen spans orthographicSize above and below the camera's position
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = orthographicSize, halfWidth = orthographicSize * Screen.width / Screen.height;
            Vector3 center = transform.position;
            return new Vector3(center.x + (position.x / Screen.width * 2 - 1) * halfWidth, center.y + (position.y / Screen.height * 2 - 1) * halfHeight, center.z + position.z);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public void Play()
        {
            // At volume 0 nothing is printed, while Unity still plays the clip, only silently.
            if (AudioListener.volume > 0)
                Debug.Log("sound " + gameObject.name);
        }
    }

    public static class Application
    {
        public static bool quitRequested;

        public static void OpenURL(string url) => Debug.Log("open " + url);

        /// <summary>
        /// Only raises a flag that the example's loops check; Unity's Quit closes the player.
        /// </summary>
        public static void Quit() => quitRequested = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class GUI
    {
        public static string lastLabel;

        public static void Label(Rect position, string text, GUIStyle style) => lastLabel = text;
    }

    // kept in memory for the process
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.GetValueOrDefault(key);

        public static void SetInt(string key, int value) => values[key] = value;

        public static void DeleteAll() => values.Clear();
    }

    public static class Social
    {
        public static ISocialPlatform Active = new Local();

        public static ILocalUser localUser => Active.localUser;

        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);

        public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }

        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }

        void ReportScore(long score, string board, Action<bool> callback);

        void ReportProgress(string achievementID, double progress, Action<bool> callback);

        void ShowAchievementsUI();
    }

    // Unity's platform until another is activated: nobody signs in, nothing is kept
    public class Local : ISocialPlatform, ILocalUser
    {
        public bool authenticated => false;

        public ILocalUser localUser => this;

        public void Authenticate(Action<bool> callback) => callback(false);

        public void ReportScore(long score, string board, Action<bool> callback) => callback(false);

        public void ReportProgress(string achievementID, double progress, Action<bool> callback) => callback(false);

        public void ShowAchievementsUI()
        {
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public bool raycastTarget = true;
    }
}

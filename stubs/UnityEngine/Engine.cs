// A plain stand-in for the Unity engine, not Unity: its values, its static services and the
// namespaces that the game uses. Time, Screen and the contacts are set by the host.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);

        public float this[int i] => i == 0 ? x : i == 1 ? y : z;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        /// <summary>
        /// Exact comparison in this stub; Unity's == treats vectors within about 1e-5 of each other
        /// as equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && this == v;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
    }

    // Holding the Euler angles is enough here.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity => new Quaternion();
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct Color
    {
        public float r, g, b, a;

        public static Color red => new Color { r = 1, a = 1 };
        public static Color green => new Color { g = 1, a = 1 };
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f);
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeSinceLevelLoad;
    }

    public static class Screen
    {
        public static int height;
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>
        /// System.Random here, so a seed gives other numbers than the same seed in Unity.
        /// </summary>
        public static void InitState(int seed) { random = new System.Random(seed); }

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Physics
    {
        // True when the ray meets an enabled BoxCollider of the scene within the distance.
        public static bool Raycast(Ray ray, float maxDistance)
        {
            foreach (GameObject o in GameObject.scene)
            {
                BoxCollider box = o.GetComponent<BoxCollider>();
                if (box == null || !box.enabled) continue;
                Vector3 from = ray.origin - (o.transform.position + box.center);
                float near = 0, far = maxDistance;
                for (int i = 0; i < 3; i++)
                {
                    float half = box.size[i] / 2, d = ray.direction[i];
                    if (d == 0)
                    {
                        if (Math.Abs(from[i]) > half) far = -1;
                        continue;
                    }
                    float t1 = (-half - from[i]) / d, t2 = (half - from[i]) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                // A ray starting inside a box counts as a hit here, and rotation and scale are
                // ignored; Unity skips colliders containing the origin.
                if (near <= far) return true;
            }
            return false;
        }

        // No collisions are solved, so there is nothing to ignore.
        public static void IgnoreCollision(Collider collider1, Collider collider2) { }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
    }

    // Keeps and logs the level asked for; there are no scenes.
    public static class Application
    {
        static List<string> levels = new List<string>();
        public static int loadedLevel;
        public static string loadedLevelName;

        /// <summary>
        /// Indexes names in first-load order, not Unity's build list; an index not loaded yet
        /// throws.
        /// </summary>
        public static void LoadLevel(int index) { LoadLevel(levels[index]); }

        public static void LoadLevel(string name)
        {
            if (!levels.Contains(name)) levels.Add(name);
            loadedLevel = levels.IndexOf(name);
            loadedLevelName = name;
            Time.timeSinceLevelLoad = 0;
            Debug.Log("LoadLevel: " + name);
        }
    }

    // An in-memory store.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> store = new Dictionary<string, string>();

        public static void SetString(string key, string value) { store[key] = value; }

        public static string GetString(string key, string defaultValue) => store.GetValueOrDefault(key, defaultValue);

        public static void DeleteAll() { store.Clear(); }
    }

    // Keeps and logs each report; there is no game service.
    public static class Social
    {
        public static List<string> achievements = new List<string>();
        public static List<IScore> scores = new List<IScore>();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            achievements.Add(achievementID);
            Debug.Log("ReportProgress: " + achievementID + " " + progress);
            callback(true);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            scores.Add(new Score { leaderboardID = board, value = score });
            Debug.Log("ReportScore: " + board + " " + score);
            callback(true);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IScore
    {
        string leaderboardID { get; }
        long value { get; }
    }
}

namespace UnityEngine.SocialPlatforms.Impl
{
    public class Score : IScore
    {
        public string leaderboardID { get; set; }
        public long value { get; set; }
    }
}

namespace UnityEngine.Advertisements
{
    // Keeps that it was called; there is no ad service.
    public static class Advertisement
    {
        public static bool isInitialized;

        public static void Initialize(string gameId, bool testMode) { isInitialized = true; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Button : Behaviour { }
}

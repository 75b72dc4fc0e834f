// Stand-in for Unity's value types and services (UnityEngine: Vector3, Quaternion, Color, Random,
// Debug, Application, PlayerPrefs). What a device would show prints one line on standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;
        public static readonly Vector3 one = new Vector3(1, 1, 1);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }
        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    public struct Quaternion
    {
        /// <summary>
        /// This identity is a struct with no components, unlike Unity's, which is the rotation (0,
        /// 0, 0, 1).
        /// </summary>
        public static readonly Quaternion identity = new Quaternion();
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;
        public static readonly Color black = new Color(0, 0, 0);
        public static readonly Color red = new Color(1, 0, 0);
        public static readonly Color green = new Color(0, 1, 0);
        public static readonly Color blue = new Color(0, 0, 1);
        public static readonly Color yellow = new Color(1, 0.92f, 0.016f);
        public static readonly Color white = new Color(1, 1, 1);

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Random
    {
        private static readonly System.Random numbers = new System.Random();
        /// <summary>
        /// The upper bound is excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return numbers.Next(min, max);
        }
        /// <summary>
        /// Both bounds can be returned.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * (numbers.Next(0x1000001) / 16777216f);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("log: " + message);
        }
        public static void LogWarning(object message)
        {
            Console.WriteLine("warning: " + message);
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("url: " + url);
        }
    }

    /// <summary>
    /// Integers kept in the file playerprefs.txt in the working directory, a line "key=value"
    /// each, so they hold across runs as on a device.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string file = "playerprefs.txt";

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return Read().TryGetValue(key, out value) ? value : defaultValue;
        }
        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> prefs = Read();
            prefs[key] = value;
            // Every SetInt rewrites the whole file at once. Unity keeps prefs in memory until
            // PlayerPrefs.Save or quit.
            File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
        }
        public static void DeleteAll()
        {
            File.Delete(file);
        }
        private static Dictionary<string, int> Read()
        {
            Dictionary<string, int> prefs = new Dictionary<string, int>();
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    string[] pair = line.Split('=');
                    if (pair.Length == 2)
                        prefs[pair[0].Trim()] = int.Parse(pair[1]);
                }
            }
            return prefs;
        }
    }
}

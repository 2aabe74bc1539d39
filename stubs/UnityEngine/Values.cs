// Stand-in of the engine for running the game's scripts here, not the engine: values, time, input and levels.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public override string ToString() => $"({x:0.######}, {y:0.######})";
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public static Vector3 operator /(Vector3 a, float f) => a * (1 / f);

        public override string ToString() => $"({x:0.#}, {y:0.#})";
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    // One seed, so a run on the same input plays the same.
    public static class Random
    {
        static readonly System.Random random = new System.Random(1);

        public static float value => (float)random.NextDouble();
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    // The host names the buttons pressed in each frame, so a button held over frames is pressed in each.
    public static class Input
    {
        internal static string[] down = new string[0];

        public static bool GetButtonDown(string buttonName) => Array.IndexOf(down, buttonName) >= 0;

        public static bool GetButton(string buttonName) => GetButtonDown(buttonName);
    }

    public static class Application
    {
        public static string loadedLevelName;

        // Takes effect at the end of the frame.
        public static void LoadLevel(string name)
        {
            Engine.levelToLoad = name;
        }
    }
}

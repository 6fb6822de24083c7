// Stand-in for the Unity engine's math, time and random types (not the engine itself): the members
// the game's scripts use.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

        public override string ToString() { return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public float sqrMagnitude { get { return x * x + y * y + z * z; } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    // Holds the Euler angles it was made from.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        /// <summary>
        /// eulerAngles gives back the arguments as passed, so -90 stays -90, where Unity would
        /// report 270.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public static int Abs(int value) { return System.Math.Abs(value); }
    }

    // One frame is 1/50 s of game time, with one fixed step a frame.
    public static class Time
    {
        /// <summary>
        /// A fixed step each frame; in Unity, deltaTime is the measured time of the last frame.
        /// </summary>
        public static float deltaTime = 0.02f;
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Random
    {
        static System.Random s_random = new System.Random();

        public static int seed { set { s_random = new System.Random(value); } }

        public static int Range(int min, int max) { return s_random.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)s_random.NextDouble() * (max - min); }
    }
}

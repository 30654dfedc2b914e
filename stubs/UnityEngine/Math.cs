// Stand-in for Unity's Vector2, Vector2Int, Vector3, Vector3Int, Color, Color32 and Random: only what the scripts call. Not Unity.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector2Int
    {
        public int x, y;
        public Vector2Int(int x, int y) { this.x = x; this.y = y; }
        public static implicit operator Vector2(Vector2Int v) { return new Vector2(v.x, v.y); }
        public static bool operator ==(Vector2Int a, Vector2Int b) { return a.x == b.x && a.y == b.y; }
        public static bool operator !=(Vector2Int a, Vector2Int b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector2Int && this == (Vector2Int)o; }
        public override int GetHashCode() { return x * 7919 + y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        // A critically damped approach to target: it gets there in about smoothTime.
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
        {
            // Omega is 4 / smoothTime here, where Unity uses 2 / smoothTime, and Unity's maxSpeed
            // cap and overshoot check are absent. So this settles faster than it does in Unity.
            float omega = 4f / Math.Max(0.0001f, smoothTime), dt = Time.deltaTime, decay = (float)Math.Exp(-omega * dt);
            float[] at = { current.x - target.x, current.y - target.y, current.z - target.z };
            float[] v = { currentVelocity.x, currentVelocity.y, currentVelocity.z };
            for (int i = 0; i < 3; i++)
            {
                float push = (v[i] + omega * at[i]) * dt;
                at[i] = (at[i] + push) * decay;
                v[i] = (v[i] - omega * push) * decay;
            }
            currentVelocity = new Vector3(v[0], v[1], v[2]);
            return new Vector3(target.x + at[0], target.y + at[1], target.z + at[2]);
        }
    }

    public struct Vector3Int
    {
        public int x, y, z;
        public Vector3Int(int x, int y, int z) { this.x = x; this.y = y; this.z = z; }
        public static implicit operator Vector3(Vector3Int v) { return new Vector3(v.x, v.y, v.z); }
        public override bool Equals(object o) { return o is Vector3Int && ((Vector3Int)o).x == x && ((Vector3Int)o).y == y && ((Vector3Int)o).z == z; }
        public override int GetHashCode() { return (x * 7919 + y) * 31 + z; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color black { get { return new Color(0, 0, 0, 1); } }
        public static Color green { get { return new Color(0, 1, 0, 1); } }
        public static Color clear { get { return new Color(0, 0, 0, 0); } }

        public static Color Lerp(Color from, Color to, float t)
        {
            t = Math.Max(0, Math.Min(1, t));
            return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
        }
    }

    // Unity's 0-255 colour; it turns into a Color of 0-1 channels.
    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 0, so runs repeat until InitState is called. Unity seeds its generator
        /// differently at each start.
        /// </summary>
        static System.Random generator = new System.Random(0);

        public static void InitState(int seed) { generator = new System.Random(seed); }
        public static float value { get { return (float)generator.NextDouble(); } }
        public static int Range(int min, int max) { return min < max ? generator.Next(min, max) : min; }
    }
}

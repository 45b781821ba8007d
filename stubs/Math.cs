/* Stand-in for the Unity engine: vectors, rotations and random points, with only what src/ uses.
 * Quaternion.Euler turns about z, then x, then y, as the engine does; Random has a fixed seed,
 * so runs repeat.
 */
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 down => new Vector3(0, -1, 0);

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : zero;

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
    }

    public struct Quaternion
    {
        private Vector3 axis;
        private float w;

        public static Quaternion Euler(float x, float y, float z)
        {
            float toHalf = MathF.PI / 360;
            float cx = MathF.Cos(x * toHalf), sx = MathF.Sin(x * toHalf);
            float cy = MathF.Cos(y * toHalf), sy = MathF.Sin(y * toHalf);
            float cz = MathF.Cos(z * toHalf), sz = MathF.Sin(z * toHalf);
            return new Quaternion
            {
                axis = new Vector3(cy * sx * cz + cx * sy * sz, cx * sy * cz - cy * sx * sz, cx * cy * sz - sx * sy * cz),
                w = cx * cy * cz + sx * sy * sz
            };
        }

        // The default value has no axis and so leaves a vector as it is.
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 turn = Vector3.Cross(q.axis, v);
            return v + turn * (2 * q.w) + Vector3.Cross(q.axis, turn) * 2;
        }
    }

    public static class Mathf
    {
        /// <summary>
        /// Math.Clamp throws ArgumentException when min is greater than max. Unity's Mathf.Clamp
        /// does not throw.
        /// </summary>
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public static class Random
    {
        private static readonly System.Random seeded = new System.Random(1);

        public static Vector2 insideUnitCircle
        {
            get
            {
                while (true)
                {
                    Vector2 point = new Vector2((float)seeded.NextDouble() * 2 - 1, (float)seeded.NextDouble() * 2 - 1);
                    if (point.x * point.x + point.y * point.y <= 1)
                    {
                        return point;
                    }
                }
            }
        }
    }
}

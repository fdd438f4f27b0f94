// Stand-in for the Unity engine's vector and rotation types: the members the game's scripts call,
// with the maths they rely on.
using System;

namespace UnityEngine
{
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

        public static Vector3 zero => new Vector3(0f, 0f, 0f);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        static Vector3 Scale(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);

        /// <summary>
        /// A critically damped spring toward target over this frame's Time.deltaTime: it closes in
        /// smoothly, keeps its speed in currentVelocity and never overshoots.
        /// </summary>
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
        {
            float dt = Time.deltaTime;
            if (dt <= 0f)
            {
                return current;
            }
            float omega = 2f / smoothTime;
            float x = omega * dt;
            float decay = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
            Vector3 change = current - target;
            Vector3 temp = Scale(currentVelocity + Scale(change, omega), dt);
            currentVelocity = Scale(currentVelocity - Scale(temp, omega), decay);
            Vector3 output = target + Scale(change + temp, decay);
            Vector3 ahead = target - current;
            Vector3 past = output - target;
            if (ahead.x * past.x + ahead.y * past.y + ahead.z * past.z > 0f)
            {
                currentVelocity = zero;
                return target;
            }
            return output;
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

        /// <summary>
        /// Degrees about Z, then X, then Y, as Unity applies them.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z) => Mul(Mul(Axis(0f, 1f, 0f, y), Axis(1f, 0f, 0f, x)), Axis(0f, 0f, 1f, z));

        static Quaternion Axis(float ax, float ay, float az, float degrees)
        {
            double half = degrees * Math.PI / 360.0;
            float s = (float)Math.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
        }

        /// <summary>
        /// The fraction t (clamped to 0..1) of the way from a to b, the short way round, normalized.
        /// </summary>
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0f ? -1f : 1f;
            var q = new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
            float length = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
        }

        internal static Quaternion Mul(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        internal static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        internal static Vector3 Rotate(Quaternion q, Vector3 v)
        {
            Quaternion r = Mul(Mul(q, new Quaternion(v.x, v.y, v.z, 0f)), Inverse(q));
            return new Vector3(r.x, r.y, r.z);
        }
    }
}

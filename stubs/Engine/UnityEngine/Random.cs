// Stand-in for UnityEngine.Random (Unity engine): Unity's static random API over a deterministic generator
// (System.Random, seeded with a fixed value at start-up; InitState or seed re-seeds it).
namespace UnityEngine
{
    using System;

    public static class Random
    {
        public const int DefaultSeed = 12345;

        private static readonly object _lock = new object();
        private static int _seed = DefaultSeed;
        private static System.Random _generator = new System.Random(DefaultSeed);

        public static void InitState(int seed)
        {
            lock (_lock)
            {
                _seed = seed;
                _generator = new System.Random(seed);
            }
        }

        public static int seed
        {
            get { return _seed; }
            set { InitState(value); }
        }

        // A float from 0 to 1, both ends included (24 bits of resolution, like a float's mantissa).
        private static float NextFloat()
        {
            lock (_lock)
            {
                return _generator.Next(0, (1 << 24) + 1) / (float)(1 << 24);
            }
        }

        public static float value { get { return NextFloat(); } }

        // Both ends included.
        public static float Range(float minInclusive, float maxInclusive)
        {
            float t = NextFloat();
            return minInclusive * t + (1f - t) * maxInclusive;
        }

        // minInclusive up to but excluding maxExclusive; equal bounds give that value, and reversed bounds give
        // a value above maxExclusive up to and including minInclusive, as in Unity.
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (minInclusive == maxExclusive)
            {
                return minInclusive;
            }
            lock (_lock)
            {
                if (minInclusive < maxExclusive)
                {
                    return (int)(minInclusive + (long)(_generator.NextDouble() * ((long)maxExclusive - minInclusive)));
                }
                return (int)(minInclusive - (long)(_generator.NextDouble() * ((long)minInclusive - maxExclusive)));
            }
        }

        public static Vector3 onUnitSphere
        {
            get
            {
                float z = Range(-1f, 1f);
                float angle = Range(0f, Mathf.PI * 2f);
                float radius = (float)Math.Sqrt(Math.Max(0f, 1f - z * z));
                return new Vector3(radius * (float)Math.Cos(angle), radius * (float)Math.Sin(angle), z);
            }
        }

        public static Quaternion rotation
        {
            get { return rotationUniform; }
        }

        public static Quaternion rotationUniform
        {
            get
            {
                // Shoemake's method: a uniformly distributed unit quaternion.
                float u1 = value;
                float u2 = Range(0f, Mathf.PI * 2f);
                float u3 = Range(0f, Mathf.PI * 2f);
                float a = (float)Math.Sqrt(1f - u1);
                float b = (float)Math.Sqrt(u1);
                return new Quaternion(a * (float)Math.Sin(u2), a * (float)Math.Cos(u2), b * (float)Math.Sin(u3), b * (float)Math.Cos(u3));
            }
        }

        public static Color ColorHSV()
        {
            return ColorHSV(0f, 1f, 0f, 1f, 0f, 1f, 1f, 1f);
        }

        public static Color ColorHSV(float hueMin, float hueMax, float saturationMin, float saturationMax, float valueMin, float valueMax, float alphaMin, float alphaMax)
        {
            float h = Mathf.Lerp(hueMin, hueMax, value);
            float s = Mathf.Lerp(saturationMin, saturationMax, value);
            float v = Mathf.Lerp(valueMin, valueMax, value);
            Color result = Color.HSVToRGB(h, s, v);
            result.a = Mathf.Lerp(alphaMin, alphaMax, value);
            return result;
        }
    }
}

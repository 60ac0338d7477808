// Stand-in for UnityEngine.Random (Unity engine): Unity's static random API over a deterministic generator
// (System.Random, seeded with a fixed value at start-up; InitState re-seeds it).
namespace UnityEngine
{
    public static class Random
    {
        public const int DefaultSeed = 12345;

        private static readonly object _lock = new object();
        private static System.Random _generator = new System.Random(DefaultSeed);

        public static void InitState(int seed)
        {
            lock (_lock)
            {
                _generator = new System.Random(seed);
            }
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
    }
}

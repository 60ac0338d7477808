namespace Lorrorio.Core
{
    /// <summary>
    /// Random values drawn from UnityEngine.Random, so a seeded run repeats.
    /// </summary>
    public static class Randomizer
    {
        /// <summary>
        /// A value from 0 to max, both included.
        /// </summary>
        public static float NextFloat(float max)
        {
            return UnityEngine.Random.Range(0f, max);
        }
    }
}

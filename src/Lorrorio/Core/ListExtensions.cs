using System.Collections.Generic;

namespace Lorrorio.Core
{
    public static class ListExtensions
    {
        /// <summary>
        /// Shuffles the list in place (Fisher-Yates), drawing from UnityEngine.Random so a seeded
        /// run repeats. It takes precedence over LINQ's Shuffle, which returns a shuffled copy and
        /// leaves the list as it was.
        /// </summary>
        public static void Shuffle<T>(this IList<T> list)
        {
            for (int i = list.Count - 1; i > 0; i--)
            {
                int j = UnityEngine.Random.Range(0, i + 1);
                T swap = list[i];
                list[i] = list[j];
                list[j] = swap;
            }
        }
    }
}

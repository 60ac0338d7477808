using UnityEngine;

namespace Lorrorio.Core
{
    /// <summary>
    /// Writes its parts, joined, to the log.
    /// </summary>
    public static class LogHelper
    {
        public static void Log(params object[] parts)
        {
            Debug.Log(string.Concat(parts));
        }
    }
}

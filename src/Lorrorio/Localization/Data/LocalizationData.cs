using System.Collections.Generic;

namespace Lorrorio.Localization.Data
{
    /// <summary>
    /// Texts by locale code, then by key, with the version of the localization they belong to.
    /// The transcoders parse their sources into it and export it as the game's localization file;
    /// the game reads its own locale back into one.
    /// </summary>
    public class LocalizationData
    {
        public LocalizationData()
        {
            VersionTag = string.Empty;
            Locales = new Dictionary<string, Dictionary<string, string>>();
        }

        public short Version { get; set; }

        public string VersionTag { get; set; }

        public Dictionary<string, Dictionary<string, string>> Locales { get; private set; }
    }
}

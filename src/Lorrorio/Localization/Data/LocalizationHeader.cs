/*
 * Localization data header: a version number, an eleven-character tag marshalled at a fixed size,
 * and the count of locales.
 */
using System.Runtime.InteropServices;
namespace Lorrorio.Localization.Data
{
    public struct LocalizationHeader
    {
        public short Version;

        [MarshalAs (UnmanagedType.ByValTStr, SizeConst = 11)]
        public string VersionTag;

        public short LocalesCount;
    }
}

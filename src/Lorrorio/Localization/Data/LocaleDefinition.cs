/*
 * Locale entry whose Code is marshalled as a fixed five-character string, with a long offset.
 */
using System.Runtime.InteropServices;
namespace Lorrorio.Localization.Data
{
    public struct LocaleDefinition
    {
        [MarshalAs (UnmanagedType.ByValTStr, SizeConst = 5)]
        public string Code;
        public long Offset;

    }
}

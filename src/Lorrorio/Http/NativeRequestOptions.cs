/*
 * Whether requests must use native networking, use it only for SSL, or never use it.
 */
namespace Lorrorio.Http
{
    public enum NativeRequestOptions
    {
        ForceNative,
        NativeSSLOnly,
        NoNative
    }
}

// Stand-in for Dark Tonic's Master Audio plug-in: its utilities' namespace, which BootstrapBootProcedures
// imports without using any of its members.
namespace MasterAudioUtils
{
    /// <summary>Only gives the namespace a type, so that the scripts' using directive resolves.</summary>
    public static class MasterAudioUtilsNamespace
    {
    }
}

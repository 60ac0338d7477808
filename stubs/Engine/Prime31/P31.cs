// Stand-in for Prime31's plug-in utilities (P31RestKit): their namespaces, which PlayerCrew, PlayerInventory,
// DebugCommands and UIGatchaChestComponent import without using any of their members.
namespace P31
{
    /// <summary>Only gives the namespace a type, so that the scripts' using directive resolves.</summary>
    public static class P31Namespace
    {
    }
}

namespace P31RestKit
{
    /// <summary>Only gives the namespace a type, so that the scripts' using directive resolves.</summary>
    public static class P31RestKitNamespace
    {
    }
}

namespace Com.P31.RestKit.Utilities
{
    /// <summary>Only gives the namespace a type, so that the scripts' using directive resolves.</summary>
    public static class P31UtilitiesNamespace
    {
    }
}

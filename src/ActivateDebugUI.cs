using System.Collections;
using Lorrorio.Boot;
using Lorrorio.SabersEdge.DebugCommands;
using Lorrorio.Unity.BuildTools;

/// <summary>
/// In debug builds, puts the base debug commands (those that need no login) in the console and the
/// command panel. Registering again replaces them, so every scene's boot may run it.
/// </summary>
public class ActivateDebugUI : BaseBootStep
{
    public override IEnumerator Run()
    {
        if (BuildInfo.AppBuildIsDebug)
        {
            DebugCommands.RegisterBaseCommands();
        }

        yield break;
    }
}

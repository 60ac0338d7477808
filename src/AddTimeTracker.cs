using System.Collections;
using Lorrorio.Boot;

/// <summary>
/// Makes the game's clock (TimeTracker), kept across scene loads; later boots find it.
/// </summary>
public class AddTimeTracker : BaseBootStep
{
    public override IEnumerator Run()
    {
        TimeTracker timeTracker = TimeTracker.Instance;

        yield break;
    }
}

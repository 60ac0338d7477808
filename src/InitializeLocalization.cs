using System.Collections;
using Lorrorio.Boot;

/// <summary>
/// Makes NGUI's UILocalize take its texts from the game's localization.
/// </summary>
public class InitializeLocalization : BaseBootStep
{
    public override IEnumerator Run()
    {
        UILocalize.localize = Lorrorio.Localization.Localization.GetString;

        yield break;
    }
}

using System.Collections;
using Lorrorio.Boot;

/// <summary>
/// Hands the world's promotion popup and button to the promotion manager, which loads the player's
/// tracked promotions the first time.
/// </summary>
public class InitPromotionManagerStep : BaseBootStep
{
    public override IEnumerator Run()
    {
        SingletonBehaviour<PromotionManager>.Instance.Initialize();

        yield break;
    }
}

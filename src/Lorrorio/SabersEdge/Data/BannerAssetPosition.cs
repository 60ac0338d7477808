/*
 * Banner asset slots come in Left/Right pairs, so each even value is a left slot and the next odd
 * value is its right slot, from CharacterLeft 0 to ArrowRight 11.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum BannerAssetPosition
    {
        CharacterLeft,
        CharacterRight,
        IconLeft,
        IconRight,
        IconGearLeft,
        IconGearRight,
        IconEncounterLeft,
        IconEncounterRight,
        SaleTagLeft,
        SaleTagRight,
        ArrowLeft,
        ArrowRight
    }

    /// <summary>
    /// BannerTemplate picks Default (0) or Facebook (1).
    /// </summary>
    public enum BannerTemplate
    {
        Default,
        Facebook
    }
}

/*
 * Lists exotic tile kinds: ExtraDoubloons 0 and ExtraStones 1.
 */
namespace Lorrorio.SabersEdge.Data
{
    public enum ExoticTileType
    {
        ExtraDoubloons,
        ExtraStones
    }
}

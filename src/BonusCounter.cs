/*
 * Tallies exotic tiles as they are consumed. ExoticTileConsumed counts each tile by its type and,
 * for the doubloon and stone kinds, also adds the passed value to a running amount. The read-only
 * properties expose these totals.
 */
using Lorrorio.SabersEdge.Data;


public class BonusCounter {
    private int _nbBonusGoldTiles;
    private int _bonusGoldAmount;
    private int _nbBonusStoneTiles;
    private int _bonusStoneAmount;
    private int _bonusActionTiles;
    private int _bonusHealingTiles;

    public int BonusGoldTiles { get { return _nbBonusGoldTiles; } }
    public int BonusGoldAmount { get { return _bonusGoldAmount; } }

    public int BonusStoneTiles { get { return _nbBonusStoneTiles; } }
    public int BonusStoneAmount { get { return _bonusStoneAmount; } }

    public int BonusActionTiles { get { return _bonusActionTiles; } }
    public int BonusHealingTiles { get { return _bonusHealingTiles; } }

    /// <summary>
    /// Tile types other than the four listed change nothing. A negative value still raises the tile
    /// count but lowers the amount.
    /// </summary>
    public void ExoticTileConsumed(ETileTypeId type, int value)
    {
        switch (type)
        {
            case ETileTypeId.EXOTIC_EXTRA_DOUBLOONS:
                _nbBonusGoldTiles++;
                _bonusGoldAmount += value;
                break;
            case ETileTypeId.EXOTIC_EXTRA_STONES:
                _nbBonusStoneTiles++;
                _bonusStoneAmount += value;
                break;
            case ETileTypeId.EXOTIC_EXTRA_ACTION:
                _bonusActionTiles++;
                break;
            case ETileTypeId.EXOTIC_HEALING_POTION:
                _bonusHealingTiles++;
                break;
        }
    }
}

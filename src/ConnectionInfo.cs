using Lorrorio.SabersEdge.Data;

/// <summary>
/// The part of a link made on one character's face: the tile type linked there and how many tiles
/// (Force). The Grid*TilesCount values count that face's tiles of each ability when the link was
/// made, linked ones included; faction tiles count as defense.
/// </summary>
public class ConnectionInfo
{
    public CharacterComponent CharacterComponent { get; set; }

    public TileType Type { get; set; }

    public int Force { get; set; }

    public bool IsCombo { get; set; }

    public float ComboBonus { get; set; }

    public int GridMeleeTilesCount { get; set; }

    public int GridRangedTilesCount { get; set; }

    public int GridSpecialTilesCount { get; set; }

    public int GridDefenseTilesCount { get; set; }
}

/// <summary>
/// Kinds of board cell: front, back, no man's land, bench, or Null.
/// </summary>
public enum EBoardCellType
{
    RegularFront,
    RegularBack,
    NoMansLand,
    Bench,
    Null,
}

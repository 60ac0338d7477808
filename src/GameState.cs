/// <summary>
/// Three enums: the game outcome, with None beside Victory and Defeat; the states a tile goes
/// through; and six popup anchors, three at the top and three at the bottom.
/// </summary>
public enum GameResult
{
    None,
    Victory,
    Defeat
}

public enum TileState
{
    None,
    Idle,
    Disabling,
    Disabled,
    Enabling,
    Dropping,
    Generated,
    EdgeGroupIdle,
    Connecting,
    Connected,
    Consuming,
    Disconnecting,
    EdgeGroupConnected
}

public enum GameCirclePopupLocation
{
    BOTTOM_LEFT,
    BOTTOM_CENTER,
    BOTTOM_RIGHT,
    TOP_LEFT,
    TOP_CENTER,
    TOP_RIGHT
}

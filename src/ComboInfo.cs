using System.Collections.Generic;

/// <summary>
/// A finished link: one connection per face it went through, in link order.
/// </summary>
public class ComboInfo
{
    private readonly List<ConnectionInfo> _connections = new List<ConnectionInfo>();

    public List<ConnectionInfo> Connections
    {
        get { return _connections; }
    }

    /// <summary>
    /// Bonus ratio for linking several faces; 0 for a link on a single face.
    /// </summary>
    public float ComboBonus { get; set; }

    /// <summary>
    /// True when the link went through at least one focused tile.
    /// </summary>
    public bool FocusChain { get; set; }

    /// <summary>
    /// True when at least one linked tile had a target for its ability.
    /// </summary>
    public bool HasTarget { get; set; }
}

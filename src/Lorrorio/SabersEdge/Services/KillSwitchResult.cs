namespace Lorrorio.SabersEdge.Services
{
    /// <summary>
    /// Down means the services are switched off (maintenance).
    /// </summary>
    public enum KillSwitchResult
    {
        Up,
        Down
    }
}

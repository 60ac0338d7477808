namespace Lorrorio.SabersEdge.Services
{
    /// <summary>
    /// Tuning of the game's values; ServiceLocator hands out MockTuningService when none is
    /// registered.
    /// </summary>
    public interface ITuningService
    {
    }
}

namespace Lorrorio.SabersEdge.Services
{
    /// <summary>
    /// Leaves every value as the game data sets it.
    /// </summary>
    public class MockTuningService : ITuningService
    {
    }
}

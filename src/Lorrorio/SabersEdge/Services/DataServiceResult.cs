using Lorrorio.SabersEdge.AI;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Debugging;
using Lorrorio.SabersEdge.Presentations.EncounterPreview;
using Lorrorio.SabersEdge.Scenario;
using Lorrorio.SabersEdge.Sounds;
using Lorrorio.SabersEdge.Splash;
using Lorrorio.Utils;

namespace Lorrorio.SabersEdge.Services
{
    /// <summary>
    /// Outcome of loading the game data.
    /// </summary>
    public enum DataServiceResult
    {
        Success,
        Failure
    }
}

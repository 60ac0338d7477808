using System;

namespace Lorrorio.SabersEdge.Services
{
    /// <summary>
    /// Sends the local player state to the server.
    /// </summary>
    public interface ISaveGameService
    {
        /// <summary>
        /// Raised when an inventory save ends.
        /// </summary>
        event Action<SaveGameResult> OnGameSaved;

        DateTime LastSuccessfulSave { get; }

        void Save();
        void SavePlayer();
        void SavePlayerProgression(Action<SaveGameResult> onComplete = null);
        void SavePlayerTracking(Action<SaveGameResult> onComplete = null);
    }
}

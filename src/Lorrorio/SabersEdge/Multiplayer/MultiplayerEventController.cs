/*
 * Listens on the dispatcher for active event changes and sends two independent requests per change
 * to the service, one for the leaderboard and one for the matches. Both setters must run before an
 * active event change is raised, since the handler calls the service.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using System.Collections.Generic;
using UnityEngine;

namespace Lorrorio.SabersEdge.Multiplayer
{
    /// <summary>
    /// Answers a change of the active multiplayer event by asking the service for that event's
    /// leaderboard and opponents, and passes each answer on through the dispatcher. A failed request
    /// raises nothing, so the views keep what they last showed.
    /// </summary>
    public class MultiplayerEventController : MonoBehaviour, IMultiplayerEventController
    {
        private IMultiplayerEventDispatcher _multiplayerEventDispatcher;
        private IMultiplayerService _multiplayerService;

        IMultiplayerEventDispatcher IMultiplayerEventController.MultiplayerEventDispatcher
        {
            get { return _multiplayerEventDispatcher; }
            // Assigning the dispatcher is also what subscribes the handler; assigning null throws
            // at AddListener.
            set
            {
                _multiplayerEventDispatcher = value;
                _multiplayerEventDispatcher.OnActiveEventChanged.AddListener(this.HandleActiveEventChanged);
            }
        }

        IMultiplayerService IMultiplayerEventController.MultiplayerService
        {
            get { return _multiplayerService; }
            set { _multiplayerService = value; }
        }

        /// <summary>
        /// Only the dispatcher held at destroy time loses the listener.
        /// </summary>
        private void OnDestroy()
        {
            if (_multiplayerEventDispatcher != null)
            {
                _multiplayerEventDispatcher.OnActiveEventChanged.RemoveListener(this.HandleActiveEventChanged);
            }
        }

        private void HandleActiveEventChanged(MultiplayerEvent activeEvent)
        {
            // A null event sends no request, and nothing is raised.
            if (activeEvent == null)
            {
                return;
            }

            // The user id is looked up on each change rather than stored.
            string userId = ServiceLocator.Get<IAuthenticationService>().UserID;

            // The two requests are not chained, so their answers may arrive in either order.
            _multiplayerService.GetEventLeaderboard(userId, activeEvent.EventDefinitionId, (result, leaderboard) =>
            {
                if (result == MultiplayerServiceResult.Success)
                {
                    _multiplayerEventDispatcher.OnLeaderboardReceived.Invoke(leaderboard);
                }
            });

            _multiplayerService.GetMatches(userId, activeEvent.EventDefinitionId, (result, matches) =>
            {
                if (result == MultiplayerServiceResult.Success)
                {
                    _multiplayerEventDispatcher.OnMatchesReceived.Invoke(matches);
                }
            });
        }
    }
}

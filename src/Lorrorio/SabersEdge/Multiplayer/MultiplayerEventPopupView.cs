using UnityEngine;
using Lorrorio.SabersEdge.Data;
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.Multiplayer
{
    /// <summary>
    /// Starts hidden; something else must activate it to show the popup.
    /// </summary>
    public class MultiplayerEventPopupView : MonoBehaviour, IMultiplayerEventPopupView
    {
        private void Start()
        {
            this.gameObject.SetActive(false);
        }
    }
}

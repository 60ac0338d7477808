/*
 * Relays an end-game UI click to the static EHUDEvents.EndGameClicked call.
 */
using UnityEngine;

public class HUDDispatcherComponent : MonoBehaviour
{
    #region Public functions

    public void EndGameClicked()
    {
        EHUDEvents.EndGameClicked();
    }
    #endregion
}

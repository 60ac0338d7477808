/*
 * When enabled, asks the loading screen manager to show the loading screen.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class ShowLoadingScreen : MonoBehaviour
    {
        private void OnEnable()
        {
            LoadingScreenManager.Instance.ShowLoadingScreen();
        }
    }
}

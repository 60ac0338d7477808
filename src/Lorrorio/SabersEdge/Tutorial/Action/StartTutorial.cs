/*
 * When enabled, broadcasts a show-tutorial message through the default messenger.
 */
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class StartTutorial : MonoBehaviour
    {
        private void OnEnable()
        {
            Messenger.Default.Send(new OnShowTutorialEvent());
        }
    }
}

/*
 * Completes a step on the first OnPrefightPanelOpenEvent. Registration lasts from enable to
 * disable, and the handler unregisters before Finish, so later panel openings are ignored.
 */
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionPrefightOpened : SuccessConditionBase
    {
        void OnEnable()
        {
            Messenger.Default.Register<OnPrefightPanelOpenEvent>(this, OnPrefightOpened);
        }

        void OnDisable()
        {
            Messenger.Default.Unregister<OnPrefightPanelOpenEvent>(this, OnPrefightOpened);
        }

        void OnPrefightOpened(OnPrefightPanelOpenEvent evt)
        {
            Messenger.Default.Unregister<OnPrefightPanelOpenEvent>(this, OnPrefightOpened);
            Finish();
        }
    }
}

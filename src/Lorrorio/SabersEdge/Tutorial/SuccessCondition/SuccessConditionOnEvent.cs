/*
 * Generic base that completes a step on the first message of type T after enable. It unregisters
 * inside the handler and again on disable.
 */
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionOnEvent<T> : SuccessConditionBase
    {
        void OnEnable()
        {
            Messenger.Default.Register<T>(this, OnEvent);
        }

        void OnDisable()
        {
            Messenger.Default.Unregister<T>(this, OnEvent);
        }

        void OnEvent(T evt)
        { 
            Messenger.Default.Unregister<T>(this, OnEvent);
            Finish();
        }
    }
}

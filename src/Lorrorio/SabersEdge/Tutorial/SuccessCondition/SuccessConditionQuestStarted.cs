/*
 * Completes a step when a quest of the configured QuestType starts; QuestStartedEvent is
 * registered on enable.
 */
using UnityEngine;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionQuestStarted : SuccessConditionBase
    {

        [SerializeField]
        private QuestType _questType;

        void OnEnable()
        {
            Messenger.Default.Register<QuestStartedEvent>(this, OnQuestStarted);
        }

        void OnQuestStarted(QuestStartedEvent evt)
        {
            // Quests of other types leave the registration in place, so the next quest start is
            // still checked.
            if(evt.QuestType == this._questType)
            {
                Messenger.Default.Unregister<QuestStartedEvent>(this, OnQuestStarted);
                Finish();
            }
        }
    }
}

/*
 * Each time it is enabled, broadcasts a quest-started message for the configured quest type
 * through the default messenger.
 */
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class SendQuestStartedEvent : MonoBehaviour
    {
        [SerializeField]
        private QuestType _questType;

        private void OnEnable()
        {
            Messenger.Default.Send(new QuestStartedEvent(_questType));
        }
    }
}

/*
 * Unity event carrying a notifier type and whether its badge shows.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Lorrorio.SabersEdge.Notifier
{
    public class ChangeNotifierStatusEvent : UnityEvent<NotifierType, bool>
    {
    }
}

using UnityEngine;
using UnityEngine.Events;
using Lorrorio.AssetBundles;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Multiplayer
{
    /// <summary>
    /// Empty implementation of the selector view interface.
    /// </summary>
    public class MultiplayerEventSelectorView : MonoBehaviour, IMultiplayerEventSelectorView
    {
    }
}

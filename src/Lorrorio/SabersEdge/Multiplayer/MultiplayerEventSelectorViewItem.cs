using UnityEngine;

namespace Lorrorio.SabersEdge.Multiplayer
{
	/// <summary>
	/// Empty component; it carries no behaviour.
	/// </summary>
	public class MultiplayerEventSelectorViewItem : MonoBehaviour
	{

	}
}

/*
 * When enabled, finds the scene's world map controller and raises its menu-open event for the
 * configured menu type with an empty completion callback.
 */
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class OpenWorldMapMenu : MonoBehaviour
    {
        [SerializeField]
        private MenuType _menu;

        private void OnEnable()
        {
            IWorldMapController controller = FindObjectOfType<WorldMapController>();
            controller.WorldMapEventDispatcher.OnMenuOpen.Invoke(_menu, () =>
            {
            });
        }
    }
}

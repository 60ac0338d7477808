/*
 * When enabled, triggers the right-arrow click handler of the registered world overview menu.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class WorldOverviewPressRight : MonoBehaviour
    {
        private void OnEnable()
        {
            RegisterComponent.GetComponent<UIWorldOverviewMenuComponent>("WorldOverviewMenu").OnRightArrowClicked();
        }
    }
}

/*
 * When enabled, scans the world entities for the first one whose quest navigation data has the
 * configured quest type, and points the world view at that navigator.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class LookAtQuestNavigator : MonoBehaviour
    {
        [SerializeField]
        private QuestType _questType;

        private void OnEnable()
        {
            var dataComponent = RegisterComponent.GetComponent<WorldDataComponent>("WorldData");

            foreach (var worldEntity in dataComponent.Entities)
            {
                if (worldEntity.QuestNavigationInfo.Data.QuestType == _questType)
                {
                    WorldUtils.LookAtQuestNavigator(worldEntity.QuestNavigationInfo);
                    // Only the first match is used; later entities of the same type are ignored.
                    break;
                }
            }
        }
    }
}

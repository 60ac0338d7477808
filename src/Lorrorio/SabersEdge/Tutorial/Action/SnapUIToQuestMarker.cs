/*
 * When enabled, places a UI object over the map node of the first world entity whose quest has the
 * configured type, then shifts it by _offset in local space.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class SnapUIToQuestMarker : MonoBehaviour
    {
        [SerializeField]
        private QuestType _questType;

        [SerializeField]
        private Vector3 _offset;

        [SerializeField]
        private GameObject _uiObject;

        void OnEnable()
        {
            Camera cam = GameObject.FindGameObjectWithTag("MainCamera").camera;
            Camera backgroundCamera = GameObject.FindGameObjectWithTag("UI_Camera").camera;

            WorldDataComponent dataComponent = RegisterComponent.GetComponent<WorldDataComponent>("WorldData");
            foreach (WorldEntity worldEntity in dataComponent.Entities)
            {
                if (worldEntity.QuestNavigationInfo.Data.QuestType == _questType)
                {
                    LocationNodeComponent nodeComponent = LocationNodeComponent.GetLocationNodeById(worldEntity.QuestNavigationInfo.Location.Name);

                    // The main camera projects the node to screen space and the UI camera maps it
                    // back to world space, so the UI object lands over the marker as drawn; z is
                    // zeroed to keep it on the UI plane.
                    Vector3 nodePosition = cam.WorldToScreenPoint(nodeComponent.transform.position);
                    nodePosition = backgroundCamera.ScreenToWorldPoint(nodePosition);
                    nodePosition.z = 0;

                    _uiObject.transform.position = nodePosition;
                    _uiObject.transform.localPosition += _offset;

                    break;
                }
            }
        }
    }
}

/*
 * Completes a step when the first touch lands inside this object's 2D collider, mapping the touch
 * position through the camera tagged UI_Camera.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionTapZone : SuccessConditionBase
    {
        private Camera cam;

        void OnEnable()
        {
            cam = GameObject.FindGameObjectWithTag("UI_Camera").camera;
        }

        void Update()
        {
            if(Input.touchCount > 0)
            {
                // Only touch index 0 is tested.
                Vector3 point = cam.ScreenToWorldPoint(Input.GetTouch(0).position);
                if(collider2D.OverlapPoint(point))
                {
                    Finish();
                }
            }
        }
    }
}

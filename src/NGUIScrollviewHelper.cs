/*
 * Snaps a scroll view, with no animation, so a target transform sits at the panel's center, moving
 * only along the axes the view can scroll.
 */
using UnityEngine;

public class NGUIScrollviewHelper
{
    public static void CenterOnTargetInstantly(UIScrollView scrollView, Transform target)
    {
        Vector3[] corners = scrollView.panel.worldCorners;
        // Corners 0 and 2 are opposite corners, so their midpoint is the panel's world center.
        Vector3 scrollViewCenter = (corners[2] + corners[0]) * 0.5f;
        Transform scrollViewCachedTransform = scrollView.panel.cachedTransform;
        Vector3 localTargetPos = scrollViewCachedTransform.InverseTransformPoint(target.position);
        Vector3 localCenterPos = scrollViewCachedTransform.InverseTransformPoint(scrollViewCenter);
        Vector3 localDiffPos = localTargetPos - localCenterPos;

        if (!scrollView.canMoveHorizontally)
        {
            localDiffPos.x = 0;
        }
        if (!scrollView.canMoveVertically)
        {
            localDiffPos.y = 0;
        }
        localDiffPos.z = 0;

        scrollView.panel.cachedGameObject.transform.localPosition = scrollView.panel.transform.localPosition - localDiffPos;

        Vector3 constrainMovement = -localDiffPos;
        // The clip offset moves opposite to the panel, so the clipped area stays put on screen
        // while the content shifts. A target 120 right of center moves the panel -120 and the clip
        // offset +120 in x.
        scrollView.panel.clipOffset = scrollView.panel.clipOffset - new Vector2(constrainMovement.x, constrainMovement.y);
        scrollView.UpdatePosition();
    }
}

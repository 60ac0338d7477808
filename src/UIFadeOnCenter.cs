/*
 * Every frame, sets the alpha of each child panel from its horizontal distance to the scroll
 * view's centre, never below _minAlpha.
 */
using UnityEngine;

public class UIFadeOnCenter : MonoBehaviour
{
    public UIScrollView scrollView;

    [SerializeField]
    private float _centerAlpha = 1;

    [SerializeField]
    private float _minAlpha = 0.7f;

    [SerializeField]
    private float _fadeDistance = 150;

    void Update()
    {
        foreach (Transform child in transform)
        {
            UIPanel panel = child.GetComponent<UIPanel>();
            if(panel == null)
                continue;

            // Child x plus the scroll view's x gives the child's offset from the centre.
            float distance = Mathf.Abs(child.localPosition.x + scrollView.transform.localPosition.x);
            if(distance <= _fadeDistance) {
                // With the default fade of 150, a distance of 75 gives 0.5, which is clamped up to
                // 0.7, so alpha rises above 0.7 only within 45 units.
                panel.alpha = Mathf.Clamp(1 - (distance / _fadeDistance), _minAlpha , 1);
            }
            else
            {
                panel.alpha = _minAlpha;
            }
        }       
    }
}

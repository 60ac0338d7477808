/*
 * Each frame, scales every child of this object by its horizontal distance from the scroll view's
 * center, so the centered item is the largest.
 */
using UnityEngine;

public class UIScaleOnCenter : MonoBehaviour {

    public UIScrollView scrollView;

    public float MinScaleFactor = 0.9f;
    public float MaxScaleFactor = 1f;
    public float ScaleDistance = 150f;

    Vector3 _scale = Vector3.one;
    Vector3 _minScale = Vector3.one;

    // Use this for initialization
    void Start()
    {
        _minScale = new Vector3(MinScaleFactor, MinScaleFactor, 1);
        _scale = _minScale;
    }
	
	// Update is called once per frame
	void Update ()
	{
	    foreach (Transform child in transform)
	    {
            var distance = Mathf.Abs(child.localPosition.x + scrollView.transform.localPosition.x);
            if (distance <= ScaleDistance)
            {
                // Scale drops from MaxScaleFactor by distance/ScaleDistance and is clamped: with
                // the defaults it is 1 at distance 0 and 0.9 from distance 15 on.
                _scale.x = Mathf.Clamp(MaxScaleFactor - distance / ScaleDistance, MinScaleFactor, MaxScaleFactor);
                _scale.y = _scale.x;
                child.localScale = _scale;
            }
            else if(child.localScale != _minScale)
            {
                child.localScale = _minScale; 
            }
	    }
	}
}

// Stand-in for NGUI's TweenAlpha (NGUI plug-in): tweens the alpha of the widget or panel on its object from
// `from` to `to`.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    private UIRect mRect;

    /// <summary>The alpha of the widget or panel on this object; 1 when it has neither.</summary>
    public float value
    {
        get
        {
            UIRect rect = Target();
            return rect != null ? rect.alpha : 1f;
        }
        set
        {
            UIRect rect = Target();
            if (rect != null) rect.alpha = value;
        }
    }

    private UIRect Target()
    {
        if (mRect == null) mRect = GetComponent<UIRect>();
        return mRect;
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Mathf.Lerp(from, to, factor);
    }
}

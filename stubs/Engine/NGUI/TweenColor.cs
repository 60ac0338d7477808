// Stand-in for NGUI's TweenColor (NGUI plug-in): tweens the colour of the widget on its object from `from` to
// `to`.
using UnityEngine;

public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    private UIWidget mWidget;

    /// <summary>The colour of the widget on this object; white when it has none.</summary>
    public Color value
    {
        get
        {
            UIWidget widget = Target();
            return widget != null ? widget.color : Color.white;
        }
        set
        {
            UIWidget widget = Target();
            if (widget != null) widget.color = value;
        }
    }

    private UIWidget Target()
    {
        if (mWidget == null) mWidget = GetComponent<UIWidget>();
        return mWidget;
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Color.Lerp(from, to, factor);
    }
}

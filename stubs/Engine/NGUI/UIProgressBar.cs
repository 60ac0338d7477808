// Stand-in for NGUI's UIProgressBar (NGUI plug-in): a value clamped to 0..1 (snapped to numberOfSteps when set),
// whose changes run ForceUpdate and the onChange list; the foreground widget is held, not drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    /// <summary>The bar whose onChange list is running, null otherwise.</summary>
    private static UIProgressBar current;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    /// <summary>How many values the bar can take (0 or 1: any value); 5 steps allow 0, .25, .5, .75, 1.</summary>
    public int numberOfSteps = 0;

    [SerializeField]
    protected UIWidget mFG;

    [SerializeField]
    protected float mValue = 1f;

    public float value
    {
        get
        {
            if (numberOfSteps > 1) return Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
            return mValue;
        }
        set
        {
            float before = this.value;
            mValue = Mathf.Clamp01(value);
            float after = this.value;
            if (before == after) return;
            ForceUpdate();
            if (current != null) return;
            current = this;
            try
            {
                EventDelegate.Execute(onChange);
            }
            finally
            {
                current = null;
            }
        }
    }

    /// <summary>Brings the bar's look up to date with the value; nothing is drawn, so the value is all there is.</summary>
    public virtual void ForceUpdate()
    {
    }
}

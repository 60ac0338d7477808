/*
 * A progress bar that disables its foreground widget when the value is exactly zero, before the
 * base update runs.
 */
using UnityEngine;

public class UIProgressBarFading : UIProgressBar
{
    public override void ForceUpdate()
    {
        if (mFG != null)
        {
            mFG.enabled = mValue != 0;
        }

        base.ForceUpdate();
    }
}

/*
 * Locks the screen to portrait by allowing autorotation only to portrait and setting the
 * orientation, then yields one frame.
 */
using System.Collections;
using Lorrorio.Boot;
using UnityEngine;

public class ScreenInitializationBootStep : BaseBootStep
{
    public override IEnumerator Run()
    {
        Screen.autorotateToPortrait = true;
        Screen.autorotateToLandscapeLeft = false;
        Screen.autorotateToLandscapeRight = false;
        Screen.orientation = ScreenOrientation.Portrait;

        yield return null;
    }
}

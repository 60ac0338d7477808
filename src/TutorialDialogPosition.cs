/*
 * Tutorial dialog positions with explicit values: TOP 450, MID 200, BOTTOM -450.
 */
using UnityEngine;

public enum TutorialDialogPosition
{
    TOP = 450,
    MID = 200,
    BOTTOM = -450
}

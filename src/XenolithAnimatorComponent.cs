/*
 * Relays move calls to assignable handlers that default to doing nothing, so a call with no
 * handler assigned has no effect.
 */
using System;

using UnityEngine;

public class XenolithAnimatorComponent : MonoBehaviour 
{
    public Action MoveToTargetHandler = () => {};
    public Action MoveToInitialPositionHandler = () => {};


    public void MoveToTarget()
    {
        MoveToTargetHandler();
    }

    public void MoveToInitialPosition()
    {
        MoveToInitialPositionHandler();
    }
}

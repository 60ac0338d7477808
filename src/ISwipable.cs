/*
 * Contract for objects that receive a swipe and are told only whether it went left.
 */
using UnityEngine;

public interface ISwipable
{
    void OnSwipe(bool toLeft);
}

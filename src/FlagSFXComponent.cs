/*
 * Holds a victory flag and a flag sound hook whose body runs no code.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Events;

public class FlagSFXComponent : MonoBehaviour
{
    public bool IsVictory;

    public void PlayFlagSFX()
    {
    }
}

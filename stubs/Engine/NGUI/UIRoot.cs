// Stand-in for NGUI's UIRoot (NGUI plug-in): the top of the interface, with the fixed virtual height that the
// screens are laid out for.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public int manualHeight = 720;

    /// <summary>The virtual height the interface uses; the stand-in scales as NGUI's fixed-size root does, so it is manualHeight.</summary>
    public int activeHeight
    {
        get { return manualHeight; }
    }
}

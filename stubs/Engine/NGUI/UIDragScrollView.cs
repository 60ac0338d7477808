// Stand-in for NGUI's UIDragScrollView (NGUI plug-in): names the scroll view that drags on this object would
// move; nothing is dragged in the stand-in.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}

// Stand-in for NGUI's SpringPanel (NGUI plug-in): the component NGUI adds to spring a scroll view back into
// place; the stand-in's scroll views move at once, so it does nothing. Scripts look it up and destroy it.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
}

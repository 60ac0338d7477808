// Stand-in for NGUI's UICamera (NGUI plug-in): the component on the interface camera. No input is read.
using UnityEngine;

public class UICamera : MonoBehaviour
{
}

// Stand-in for NGUI's UIAtlas (NGUI plug-in): the sprite atlas asset that sprites point at; the scripts only
// load it and hand it to sprites, so it holds nothing.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}

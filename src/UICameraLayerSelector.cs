/*
 * Switches this camera's culling mask between presets chosen by MaskType; when no Default preset
 * is configured, Awake adds one holding the camera's starting mask.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class UICameraLayerSelector : MonoBehaviour
{
	public enum MaskType
	{
		Default,
		UnlockScreen,
		Chest
	}

	[System.Serializable]
	public struct MaskInfo
	{
		public MaskType Type;

		public LayerMask Mask;
	}

	[SerializeField]
	private List<MaskInfo> _masks;

	private Camera _camera;

	private void Awake()
	{
		_camera = GetComponent<Camera>();
		if (!System.Linq.Enumerable.Any(_masks, (MaskInfo m) => m.Type == MaskType.Default))
		{
			_masks.Add(new MaskInfo
			{
				Mask = _camera.cullingMask
			});
		}
	}

	public void SetLayerMask(MaskType type)
	{
		// A type with no entry yields a default MaskInfo whose mask is zero, so the camera would
		// then cull every layer.
		_camera.cullingMask = System.Linq.Enumerable.FirstOrDefault(_masks, (MaskInfo m) => m.Type == type).Mask;
	}
}

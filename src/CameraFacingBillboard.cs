/*
 * Once initialized, turns this object each frame to face the same way as the camera; with
 * _autoInit it takes Camera.main in Awake.
 */
using UnityEngine;

public class CameraFacingBillboard : MonoBehaviour
{

	public Camera _mainCamera;
	public bool _isInit;
	public bool _autoInit;


	void Awake()
	{
		if (_autoInit)
		{
			_mainCamera = Camera.main;
			_isInit = true;
		}
	}
	
	void Update()
	{
		if (_isInit)
		{
			transform.LookAt(transform.position + _mainCamera.transform.rotation * Vector3.forward, _mainCamera.transform.rotation * Vector3.up);
		}
	}
}

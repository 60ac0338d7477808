/*
 * Detects horizontal swipes from a single touch. When the touch begins, it records the position
 * and time, raycasts from this camera against the 2DUI layer to find the touched object and any
 * ISwipable on it, and suspends camera dragging. When the touch ends, it compares the horizontal
 * travel with sensibility, notifies the swipable target and restores dragging.
 */
using System;
using UnityEngine;

public class SwipeGestureRecognizerComponent : MonoBehaviour
{
	public float sensibility;

	private TouchInfo _touchInfo;

	private Camera _camera;

	private int _layerMask;

	private GameObject _uiTarget;

	private ISwipable _swipableTarget;

	public void Awake()
	{
		_camera = GetComponent<Camera>();
		_layerMask = (1 << LayerMask.NameToLayer("2DUI"));
	}

	private void Update()
	{
		if (Input.touchCount == 1)
		{
			Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Began)
			{
				// This must run before the raycast because the raycast reads
				// _touchInfo.startPosition.
				StartSwipeDetection(touch.position);
				DetectSwipableComponent();
				ToggleCameraDrag(false);
			}
			else if (touch.phase == TouchPhase.Ended)
			{
				EndSwipeDetection(touch.position);
				ToggleCameraDrag(true);
			}
		}
	}

	private void ToggleCameraDrag(bool enabled)
	{
		CameraDrag cameraDrag = UnityEngine.Object.FindObjectOfType<CameraDrag>();
		if (cameraDrag != null)
		{
			// Dragging stays on only while the map is enabled and either the touch has ended or it
			// began away from any 2DUI object.
			cameraDrag.enabled = ((_uiTarget == null || enabled) && Lorrorio.SabersEdge.WorldMap.WorldUtils.MapEnabled);
		}
	}

	private void StartSwipeDetection(Vector3 position)
	{
		_touchInfo = new TouchInfo
		{
			startTime = Time.time,
			startPosition = position
		};
	}

	private void EndSwipeDetection(Vector3 position)
	{
		// With sensibility 50, a touch from x 300 to x 200 travels -100, which is below -50, so it
		// counts as a left swipe; any travel within plus or minus 50 is ignored.
		if (position.x - _touchInfo.startPosition.x < 0f - sensibility)
		{
			if (_swipableTarget != null)
			{
				_swipableTarget.OnSwipe(toLeft: true);
			}
		}
		else if (position.x - _touchInfo.startPosition.x > sensibility && _swipableTarget != null)
		{
			_swipableTarget.OnSwipe(toLeft: false);
		}
	}

	private void DetectSwipableComponent()
	{
		RaycastHit hitInfo;
		Ray ray = _camera.ScreenPointToRay(_touchInfo.startPosition);
		if (Physics.Raycast(ray, out hitInfo, float.PositiveInfinity, _layerMask))
		{
			_uiTarget = hitInfo.collider.gameObject;
			ISwipable swipable = hitInfo.collider.GetComponent(typeof(ISwipable)) as ISwipable;
			if (swipable != null)
			{
				_swipableTarget = swipable;
			}
		}
		else
		{
			_uiTarget = null;
			_swipableTarget = null;
		}
	}
}

using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;

/// <summary>
/// Scrolls the world map camera with a one-finger (or mouse) drag, within bounds on the ground
/// plane, and pans it to a point on request. It holds still while a full-screen menu or the
/// prefight panel covers the map; disabling the component stops both.
/// </summary>
public class CameraDrag : MonoBehaviour
{
	/// <summary>
	/// World units the camera moves per pixel dragged.
	/// </summary>
	[SerializeField]
	private float _dragSpeed = 0.5f;

	/// <summary>
	/// World units per second of a pan started by LookAtPosition.
	/// </summary>
	[SerializeField]
	private float _panSpeed = 400f;

	[SerializeField]
	private Vector2 _minPosition = new Vector2(-1000f, -1000f);

	[SerializeField]
	private Vector2 _maxPosition = new Vector2(1000f, 1000f);

	private IWorldMapEventDispatcher _worldMapEventDispatcher;

	private bool _screenOpen;
	private bool _prefightOpen;
	private bool _dragging;
	private Vector2 _lastPointerPosition;
	private Vector3? _panTarget;

	/// <summary>
	/// Setting this subscribes to the screens and the prefight opening and closing; set it once.
	/// </summary>
	public IWorldMapEventDispatcher WorldMapEventDispatcher
	{
		get { return _worldMapEventDispatcher; }
		set
		{
			_worldMapEventDispatcher = value;
			_worldMapEventDispatcher.OnScreenOpened.AddListener(OnScreenOpened);
			_worldMapEventDispatcher.OnScreenClosed.AddListener(OnScreenClosed);
			_worldMapEventDispatcher.OnPrefightOpened.AddListener(OnPrefightOpened);
			_worldMapEventDispatcher.OnPrefightClosed.AddListener(OnPrefightClosed);
		}
	}

	private void OnDestroy()
	{
		if (_worldMapEventDispatcher != null)
		{
			_worldMapEventDispatcher.OnScreenOpened.RemoveListener(OnScreenOpened);
			_worldMapEventDispatcher.OnScreenClosed.RemoveListener(OnScreenClosed);
			_worldMapEventDispatcher.OnPrefightOpened.RemoveListener(OnPrefightOpened);
			_worldMapEventDispatcher.OnPrefightClosed.RemoveListener(OnPrefightClosed);
		}
	}

	private void OnDisable()
	{
		_dragging = false;
		_panTarget = null;
	}

	/// <summary>
	/// Pans the camera so that it looks at the point, keeping its height and angle. A drag
	/// cancels the pan.
	/// </summary>
	public void LookAtPosition(Vector3 position)
	{
		Vector3 forward = transform.forward;
		Vector3 target = position;
		// Back along the view direction to the camera's height, so the point ends up in the
		// middle of the view.
		if (forward.y < -0.01f)
		{
			float distance = (transform.position.y - position.y) / -forward.y;
			target = position - forward * distance;
		}

		_panTarget = Clamp(new Vector3(target.x, transform.position.y, target.z));
	}

	private void Update()
	{
		if (_screenOpen || _prefightOpen)
		{
			_dragging = false;
			return;
		}

		Vector2 pointer;
		bool pressed = ReadPointer(out pointer);
		if (!pressed)
		{
			_dragging = false;
		}
		else if (!_dragging)
		{
			_dragging = true;
			_lastPointerPosition = pointer;
		}
		else
		{
			Vector2 delta = pointer - _lastPointerPosition;
			_lastPointerPosition = pointer;
			if (delta.sqrMagnitude > 0f)
			{
				_panTarget = null;
				Drag(delta);
			}
		}

		if (_panTarget.HasValue)
		{
			transform.position = Vector3.MoveTowards(transform.position, _panTarget.Value, _panSpeed * Time.deltaTime);
			if (transform.position == _panTarget.Value)
			{
				_panTarget = null;
			}
		}
	}

	/// <summary>
	/// The map follows the finger: dragging right moves the camera left, over the ground plane.
	/// </summary>
	private void Drag(Vector2 screenDelta)
	{
		Vector3 right = transform.right;
		Vector3 forward = Vector3.Cross(right, Vector3.up);
		right.y = 0f;
		forward.y = 0f;

		Vector3 move = (right.normalized * -screenDelta.x + forward.normalized * -screenDelta.y) * _dragSpeed;
		transform.position = Clamp(transform.position + move);
	}

	/// <summary>
	/// One finger, or the left mouse button; two fingers or more are not a drag.
	/// </summary>
	private static bool ReadPointer(out Vector2 position)
	{
		if (Input.touchCount == 1)
		{
			Touch touch = Input.GetTouch(0);
			position = touch.position;
			return touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled;
		}

		position = Input.mousePosition;
		return Input.touchCount == 0 && Input.GetMouseButton(0);
	}

	private Vector3 Clamp(Vector3 position)
	{
		return new Vector3(Mathf.Clamp(position.x, _minPosition.x, _maxPosition.x), position.y, Mathf.Clamp(position.z, _minPosition.y, _maxPosition.y));
	}

	private void OnScreenOpened(MenuType menuType)
	{
		_screenOpen = true;
	}

	private void OnScreenClosed(MenuType menuType)
	{
		_screenOpen = false;
	}

	private void OnPrefightOpened()
	{
		_prefightOpen = true;
	}

	private void OnPrefightClosed()
	{
		_prefightOpen = false;
	}
}

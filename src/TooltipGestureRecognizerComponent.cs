/*
 * Recognizes long presses on Tooltipable-layer objects seen from this camera, using touches on iOS
 * and Android and the left mouse button elsewhere. Nothing runs until the boot-complete event sets
 * the movement tolerance. Once a press is held past TooltipPressDelay, a single raycast picks an
 * ITooltipable, opens its tooltip and raises TooltipEvent(true); later frames only pass force
 * updates. EndTooltipGesture closes the tooltip and raises TooltipEvent(false), except that a
 * sticky tooltip released in place stays open, with the full-screen blocker active, until the next
 * gesture.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;
using System;
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class TooltipGestureRecognizerComponent : MonoBehaviour
{
	/// <summary>
	/// The empty default delegate lets TooltipEvent be invoked without first checking for
	/// subscribers.
	/// </summary>
	public Action<bool> TooltipEvent = delegate
	{
	};

	private Camera _camera;

	private TouchInfo _touchInfo;

	private bool _isInLongPressGesture;

	private bool _isBeingPressed;

	private ITooltipable _tooltipableComponent;

	private ITooltipable _stickyTooltip;

	private TooltipInfo _tooltipInfo = default(TooltipInfo);

	private int _layerMask;

	[SerializeField]
	private GameObject _fullScreenInputBlocker;

	private float _maxOffsetDeltaSqr;

	private Vector2 _startPosition;

	private bool _initialized;

	private void Awake()
	{
		_camera = GetComponent<Camera>();
		_layerMask = (1 << LayerMask.NameToLayer("Tooltipable"));
		_startPosition = Vector2.zero;
		if (_fullScreenInputBlocker != null)
		{
			// The blocker is put on the same layer the raycast uses, so it takes part in the same
			// hit tests as the tooltip targets while it is active.
			_fullScreenInputBlocker.layer = LayerMask.NameToLayer("Tooltipable");
			_fullScreenInputBlocker.SetActive(false);
		}
		Messenger.Default.Register<BootEvent>(this, OnBootComplete);
	}

	private void OnDestroy()
	{
		Messenger.Default.Unregister<BootEvent>(this);
	}

	private void OnBootComplete(BootEvent bootEvent)
	{
		if (bootEvent.Type == BootEvent.BootEventType.Complete)
		{
			// For example, a ratio of 0.05 on a 1000-pixel-wide screen gives 50 pixels, which is
			// stored squared as 2500 so it can be compared with squared distances directly.
			_maxOffsetDeltaSqr = (float)DataManager.Instance.GameConfiguration.UIConfiguration.TooltipPressScreenWidthRatioSensibility * (float)Screen.width;
			_maxOffsetDeltaSqr *= _maxOffsetDeltaSqr;
			// Unregistering here makes this setup run only for the first complete boot event.
			Messenger.Default.Unregister<BootEvent>(this);
			_initialized = true;
		}
	}

	public void Update()
	{
		if (_initialized)
		{
			if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
			{
				if (Input.touchCount == 1)
				{
					Touch touch = Input.GetTouch(0);
					if (touch.phase == TouchPhase.Began)
					{
						BeginTooltipGestureRecognition(touch.position);
						_startPosition = touch.position;
					}
					else if (touch.phase == TouchPhase.Ended)
					{
						EndTooltipGesture(fromTouchReleased: false);
					}
					else if (touch.phase == TouchPhase.Stationary || (_startPosition - touch.position).sqrMagnitude < _maxOffsetDeltaSqr)
					{
						if (_isBeingPressed)
						{
							DetectTooltipTriggerComponent(touch.position, touch.GetForce(), touch.GetMaxForce());
						}
					}
					else
					{
						EndTooltipGesture(fromTouchReleased: true);
					}
				}
			}
			else if (Input.GetMouseButtonDown(0))
			{
				BeginTooltipGestureRecognition(Input.mousePosition);
			}
			else if (Input.GetMouseButton(0))
			{
				if (_isBeingPressed)
				{
					Vector3 mousePosition = Input.mousePosition;
					if ((_touchInfo.startPosition - mousePosition).sqrMagnitude > _maxOffsetDeltaSqr)
					{
						EndTooltipGesture(fromTouchReleased: true);
					}
					else
					{
						// The mouse has no pressure, so it reports force 1 and max force -1, the
						// same values EndTooltipGesture resets to.
						DetectTooltipTriggerComponent(mousePosition, 1f, -1f);
					}
				}
			}
			else if (Input.GetMouseButtonUp(0))
			{
				EndTooltipGesture(fromTouchReleased: false);
			}
		}
	}

	private void BeginTooltipGestureRecognition(Vector3 initialPosition)
	{
		_isInLongPressGesture = false;
		_isBeingPressed = true;
		_touchInfo = new TouchInfo
		{
			startTime = Time.time,
			startPosition = initialPosition
		};
	}

	private void DetectTooltipTriggerComponent(Vector3 position, float force, float maxForce)
	{
		// The raycast runs only on the first frame past the delay. _isInLongPressGesture is set
		// even when nothing is hit, so a missed press does not retry until the next press.
		if (Time.time - _touchInfo.startTime > DataManager.Instance.GameConfiguration.UIConfiguration.TooltipPressDelay)
		{
			if (!_isInLongPressGesture)
			{
				RaycastHit hitInfo;
				Ray ray = _camera.ScreenPointToRay(position);
				if (Physics.Raycast(ray, out hitInfo, float.PositiveInfinity, _layerMask))
				{
					ITooltipable tooltipable = hitInfo.collider.GetComponent(typeof(ITooltipable)) as ITooltipable;
					if (tooltipable != null)
					{
						// Only touch input gets a viewport position; with the mouse the position
						// stays zero.
						Vector2 zero = Vector2.zero;
						if (Input.touchCount == 1)
						{
							Touch touch = Input.GetTouch(0);
							zero = _camera.ScreenToViewportPoint(touch.position);
						}
						_tooltipableComponent = tooltipable;
						_tooltipInfo.Pressed = true;
						_tooltipInfo.Position = zero;
						_tooltipInfo.Force = force;
						_tooltipInfo.MaxForce = maxForce;
						_tooltipableComponent.OnTooltipGesture(_tooltipInfo);
						TooltipEvent(obj: true);
					}
				}
				_isInLongPressGesture = true;
			}
			else if (_tooltipableComponent != null)
			{
				_tooltipInfo.Force = force;
				_tooltipInfo.MaxForce = maxForce;
				_tooltipableComponent.OnTooltipUpdate(_tooltipInfo);
			}
		}
	}

	private void EndTooltipGesture(bool fromTouchReleased)
	{
		_tooltipInfo.Pressed = false;
		_tooltipInfo.Position = Vector2.zero;
		_tooltipInfo.Force = 1f;
		_tooltipInfo.MaxForce = -1f;
		// Callers pass false for a real release and true when the press moved beyond the
		// tolerance. With no sticky tooltip open, a sticky target released in place is kept open
		// and any other target is closed. With a sticky tooltip open, a new non-sticky target is
		// closed, and a gesture that found no target closes the sticky tooltip.
		if (_stickyTooltip == null)
		{
			if (_tooltipableComponent != null)
			{
				if (_tooltipableComponent.IsSticky && !fromTouchReleased)
				{
					_stickyTooltip = _tooltipableComponent;
				}
				else
				{
					_tooltipableComponent.OnTooltipGesture(_tooltipInfo);
					TooltipEvent(obj: false);
				}
			}
		}
		else if (_tooltipableComponent != null)
		{
			if (!_tooltipableComponent.IsSticky)
			{
				_tooltipableComponent.OnTooltipGesture(_tooltipInfo);
				TooltipEvent(obj: false);
			}
		}
		else
		{
			_stickyTooltip.OnTooltipGesture(_tooltipInfo);
			_stickyTooltip = null;
			TooltipEvent(obj: false);
		}
		if (_fullScreenInputBlocker != null)
		{
			// The blocker is active exactly while a sticky tooltip remains open.
			_fullScreenInputBlocker.SetActive(_stickyTooltip != null);
		}
		// Clearing the press state lets the next gesture start fresh.
		_tooltipableComponent = null;
		_isInLongPressGesture = false;
		_isBeingPressed = false;
		_startPosition = Vector2.zero;
	}
}

using UnityEngine;

/// <summary>
/// The touches on the fight's screen, on the "Grid" object. On the grid they become tile drags
/// (started on a tile, moved over tiles, released on a tile or elsewhere); in the top view they
/// move the fighters on the board. Disabled while the player may not play, blocked while a popup
/// covers the screen.
/// </summary>
public class InGameInputs : MonoBehaviour
{
	private bool _blocked;
	private bool _dragging;
	private bool _movementDragging;
	private SlotComponent _lastSlot;

	/// <summary>
	/// A block cuts the drag under way short, as if released away from the tiles.
	/// </summary>
	public void BlockInputs(bool block)
	{
		_blocked = block;
		if (block)
		{
			CancelDrags();
		}
	}

	private void OnDisable()
	{
		CancelDrags();
	}

	private void Update()
	{
		if (_blocked)
		{
			return;
		}

		GameplayManager gameplayManager = RegisterComponent.GetComponent<GameplayManager>("GameplayManager");
		if (gameplayManager == null || gameplayManager.StageManager == null)
		{
			return;
		}

		bool pressed;
		bool held;
		bool released;
		Vector3 position;
		if (!ReadPointer(out pressed, out held, out released, out position))
		{
			return;
		}

		if (gameplayManager.StageManager.InTopView || _movementDragging)
		{
			UpdateMovementDrag(gameplayManager.StageManager, pressed, held, released, position);
		}
		else
		{
			UpdateTileDrag(gameplayManager.GridManager, pressed, held, released, position);
		}
	}

	private void UpdateMovementDrag(StageManager stageManager, bool pressed, bool held, bool released, Vector3 position)
	{
		if (pressed)
		{
			_movementDragging = true;
			stageManager.StartMovementDrag(position);
		}
		else if (released && _movementDragging)
		{
			_movementDragging = false;
			stageManager.EndMovementDrag(position);
		}
		else if (held && _movementDragging)
		{
			stageManager.UpdateMovementDrag(position);
		}
	}

	private void UpdateTileDrag(GridManager gridManager, bool pressed, bool held, bool released, Vector3 position)
	{
		SlotComponent slot = GetSlotAt(gridManager, position);

		if (pressed)
		{
			if (slot != null)
			{
				_dragging = true;
				_lastSlot = slot;
				EConnectivityEvents.TileDragStarted(slot);
			}
		}
		else if (released && _dragging)
		{
			_dragging = false;
			_lastSlot = null;
			if (slot != null)
			{
				EConnectivityEvents.TileDragStopped(slot);
			}
			else
			{
				EConnectivityEvents.DragStopped();
			}
		}
		else if (held && _dragging && slot != null && slot != _lastSlot)
		{
			_lastSlot = slot;
			EConnectivityEvents.TileDragUpdated(slot);
		}
	}

	private void CancelDrags()
	{
		if (_dragging)
		{
			_dragging = false;
			_lastSlot = null;
			EConnectivityEvents.DragStopped();
		}
		_movementDragging = false;
	}

	/// <summary>
	/// The first touch, else the mouse's left button.
	/// </summary>
	private static bool ReadPointer(out bool pressed, out bool held, out bool released, out Vector3 position)
	{
		if (Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			pressed = touch.phase == TouchPhase.Began;
			released = touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled;
			held = !pressed && !released;
			position = touch.position;
			return true;
		}

		pressed = Input.GetMouseButtonDown(0);
		released = Input.GetMouseButtonUp(0);
		held = Input.GetMouseButton(0);
		position = Input.mousePosition;
		return pressed || released || held;
	}

	private static SlotComponent GetSlotAt(GridManager gridManager, Vector3 position)
	{
		Camera camera = gridManager != null && gridManager.CameraComponent != null ? gridManager.CameraComponent.Camera : Camera.main;
		if (camera == null)
		{
			return null;
		}

		RaycastHit hit;
		if (!Physics.Raycast(camera.ScreenPointToRay(position), out hit))
		{
			return null;
		}

		return hit.collider.GetComponentInParent<SlotComponent>();
	}
}

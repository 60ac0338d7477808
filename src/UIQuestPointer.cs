using UnityEngine;

/// <summary>
/// Points at the main quest's location node from the edge of the screen while its marker is off
/// screen; tapping it moves the world map camera to the node.
/// </summary>
public class UIQuestPointer : MonoBehaviour
{
	[SerializeField]
	private GameObject _pointerRoot;

	[SerializeField]
	private Transform _arrow;

	/// <summary>
	/// Distance in pixels kept between the pointer and the screen's edges.
	/// </summary>
	[SerializeField]
	private float _screenMargin = 60f;

	private Camera _uiCamera;

	public LocationNodeComponent Node { get; set; }

	private void Start()
	{
		_uiCamera = RegisterComponent.GetComponent<Camera>("UICamera");
	}

	private void LateUpdate()
	{
		if (Node == null || Camera.main == null)
		{
			_pointerRoot.SetActive(false);
			return;
		}

		bool offScreen = !Node.MarkerVisible;
		_pointerRoot.SetActive(offScreen);
		if (offScreen)
		{
			PlaceOnScreenEdge();
		}
	}

	/// <summary>
	/// Puts the pointer where the line from the screen's centre to the node leaves the screen
	/// (less the margin), the arrow turned along that line.
	/// </summary>
	private void PlaceOnScreenEdge()
	{
		Vector3 nodeOnScreen = Camera.main.WorldToScreenPoint(Node.transform.position);
		Vector2 center = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
		Vector2 direction = new Vector2(nodeOnScreen.x, nodeOnScreen.y) - center;
		// A node behind the camera projects mirrored through the centre.
		if (nodeOnScreen.z < 0f)
		{
			direction = -direction;
		}
		if (direction.sqrMagnitude < 0.0001f)
		{
			return;
		}

		float halfWidth = Mathf.Max(center.x - _screenMargin, 0f);
		float halfHeight = Mathf.Max(center.y - _screenMargin, 0f);
		float scaleX = direction.x != 0f ? halfWidth / Mathf.Abs(direction.x) : float.PositiveInfinity;
		float scaleY = direction.y != 0f ? halfHeight / Mathf.Abs(direction.y) : float.PositiveInfinity;
		Vector2 onEdge = center + direction * Mathf.Min(scaleX, scaleY);

		if (_uiCamera != null)
		{
			Vector3 position = _uiCamera.ScreenToWorldPoint(new Vector3(onEdge.x, onEdge.y, 0f));
			transform.position = new Vector3(position.x, position.y, transform.position.z);
		}
		if (_arrow != null)
		{
			_arrow.localRotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg);
		}
	}

	/// <summary>
	/// NGUI's click message on the pointer's collider.
	/// </summary>
	private void OnClick()
	{
		if (Node == null || Camera.main == null)
		{
			return;
		}

		CameraDrag cameraDrag = Camera.main.GetComponent<CameraDrag>();
		if (cameraDrag != null && cameraDrag.enabled)
		{
			cameraDrag.LookAtPosition(Node.transform.position);
		}
	}
}

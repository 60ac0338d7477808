/*
 * Places a world-map location on the map. Awake instantiates a marker under the node at zero scale
 * and registers the node in a static lookup keyed by LocationNodeId; GetLocationNodeById reads
 * that lookup and OnDestroy clears the entry. Assigning Entity spawns a one-time sparkwood prop
 * for main quests or a boat prop for multiplayer quests. It then calls RefreshIcon, which shows
 * the marker, tweens it back to its saved prefab scale and, for main quests only, shows a pooled
 * quest pointer. A null entity hides both the pointer and the marker.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.WorldMap;
using PathologicalGames;
using UnityEngine;

public class LocationNodeComponent : MonoBehaviour {
	private const float kCutoffFar = 550f;
	private const float kCutoffClose = 100f;

	[SerializeField]
	private Transform _markerPrefab = null;

	[SerializeField]
	private Transform _sparkwoodPrefab = null;

	[SerializeField]
	private Transform _multiplayerBoatPrefab = null;

	[SerializeField]
	private GameObject _sparkwoodAnchor = null;

	[SerializeField]
	private GameObject _multiplayerBoatAnchor = null;

	private LocationMarkerComponent _marker;

	public string LocationNodeId;

	private WorldEntity _entity;

	private UIQuestPointer _questPointer;

	private Vector3 _baseMarkerScale;

	private bool _closeEnoughMarker;

	/// <summary>
	/// Shared by all nodes; a later node with the same id replaces the earlier entry in Awake.
	/// </summary>
	private static System.Collections.Generic.Dictionary<string, LocationNodeComponent> _idToComponent = new System.Collections.Generic.Dictionary<string, LocationNodeComponent>();

	private Transform _sparkwood;

	private Transform _multiplayerBoats;

	/// <summary>
	/// An empty node accepts any entity. An occupied node accepts a replacement only when its
	/// current entity has navigation info that is not a main quest, so this check never lets a main
	/// quest be displaced.
	/// </summary>
	public bool CanAddEntity {
		get {
			return _entity == null || (_entity.QuestNavigationInfo != null && _entity.QuestNavigationInfo.Data.QuestType != QuestType.Main);
		}
	}

	public WorldEntity Entity {
		set {
			_entity = value;
			// The null checks on _sparkwood and _multiplayerBoats mean each prop is instantiated
			// at most once per node, however often Entity is reassigned.
			if (_entity != null && _sparkwood == null && _entity.QuestNavigationInfo.Data.QuestType == QuestType.Main) {
				this.SetSparkwoodAnchor();
			}
			else if (_entity != null && _multiplayerBoats == null && _entity.QuestNavigationInfo.Data.QuestType == QuestType.Multiplayer) {
				this.SetMultiplayerBoat();
			}
			RefreshIcon();
		}
	}

	public bool MarkerVisible {
		get {
			Vector3 vector = UnityEngine.Camera.main.WorldToScreenPoint(_marker.transform.position);
			// The marker counts as visible only when its screen projection falls inside the screen
			// rectangle on both x and y.
			if (vector.x < 0f || vector.x > (float)Screen.width || vector.y < 0f || vector.y > (float)Screen.height) {
				return false;
			}
			return true;
		}
	}

	private void Awake() {
		Transform transform = UnityEngine.Object.Instantiate(_markerPrefab) as Transform;
		transform.parent = base.gameObject.transform;
		// The prefab's scale is saved before it is zeroed so RefreshIcon can tween from zero up to
		// it; with a prefab scale of (1,1,1) the marker grows from 0 to 1 over 0.5 seconds.
		_baseMarkerScale = transform.transform.localScale;
		transform.localScale = Vector3.zero;
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.identity;
		_marker = transform.gameObject.GetComponent<LocationMarkerComponent>();
		_idToComponent[LocationNodeId] = this;
	}

	private void Start() {
		HidePointer();
	}

	private void OnDestroy() {
		if (_idToComponent != null && _idToComponent.ContainsKey(LocationNodeId)) {
			_idToComponent.Remove(LocationNodeId);
		}
	}

	public static LocationNodeComponent GetLocationNodeById(string id) {
		if (!string.IsNullOrEmpty(id) && _idToComponent.ContainsKey(id)) {
			return _idToComponent[id];
		}
		return null;
	}

	/// <summary>
	/// Places a new sparkwood instance under its anchor and optionally plays its appear effect. It
	/// then activates this node's object so a hidden node becomes visible.
	/// </summary>
	public void SetSparkwoodAnchor(bool withEffect = false) {
		_sparkwood = (Object.Instantiate(_sparkwoodPrefab) as Transform);
		_sparkwood.ReParent(_sparkwoodAnchor);
		_sparkwood.gameObject.SetActive(true);
		if (withEffect) {
			SparkwoodFXComponent component = _sparkwood.GetComponent<SparkwoodFXComponent>();
			if (component != null) {
				component.ShowAppearEffect();
			}
		}
		base.gameObject.SetActive(true);
	}

	public void SetMultiplayerBoat() {
		_multiplayerBoats = (Object.Instantiate(_multiplayerBoatPrefab) as Transform);
		_multiplayerBoats.ReParent(_multiplayerBoatAnchor);
		_multiplayerBoats.gameObject.SetActive(true);
		base.gameObject.SetActive(true);
	}

	public void RefreshIcon() {
		if (_entity != null) {
			_marker.gameObject.SetActive(true);
			_marker.SetEntity(_entity);
			_marker.SetQuestType(_entity.QuestNavigationInfo.Data.QuestType);
			ScaleMarker(_marker, _baseMarkerScale);
			AddOrActivatePointer();
		}
		else {
			HidePointer();
		}
	}

	private void AddOrActivatePointer() {
		if (!(_entity == null)) {
			if (_entity.QuestNavigationInfo.Data.QuestType == QuestType.Main) {
				if (_questPointer == null) {
					// The pointer is spawned from the WorldUI pool only once per node and linked
					// back through Node; later calls just reactivate it.
					Transform transform = PoolManager.Pools[Pools.WorldUI].Spawn("Prefab_QuestPointer");
					transform.ReParent(RegisterComponent.GetGameObject("QuestPointer_Root").transform);
					_questPointer = transform.GetComponent<UIQuestPointer>();
					_questPointer.Node = this;
				}
				_questPointer.gameObject.SetActive(true);
			}
		}
	}

	public void HidePointer() {
		if (_questPointer != null) {
			_questPointer.gameObject.SetActive(false);
		}
		_marker.gameObject.SetActive(false);
	}

	private bool IsCloseEnough() {
		Vector3 cameraPosition = UnityEngine.Camera.main.transform.position;
		Vector3 nodePosition = base.transform.position;
		float distance = Vector3.Distance(cameraPosition, nodePosition);
		// True only strictly between kCutoffClose and kCutoffFar units from the main camera.
		return distance < kCutoffFar && distance > kCutoffClose;
	}

	private void ScaleMarker(LocationMarkerComponent scaleTarget, Vector3 finalScale) {
		LeanTween.cancel(scaleTarget.gameObject);
		// Shrinking to zero eases out smoothly, while growing uses easeOutBack, which overshoots
		// slightly before settling.
		LeanTweenType easeType = (finalScale == Vector3.zero) ? LeanTweenType.easeOutQuad : LeanTweenType.easeOutBack;
		// The tween drives UpdateMarkerScale rather than the transform, so each interpolated value
		// reaches the marker through UpdateBaseScale.
		LeanTween.value(base.gameObject, UpdateMarkerScale, scaleTarget.transform.localScale, finalScale, 0.5f).setEase(easeType);
	}

	private void UpdateMarkerScale(Vector3 scale) {
		_marker.UpdateBaseScale(scale);
	}
}

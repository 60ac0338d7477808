/*
 * Lays out one island per region along a horizontal ring, moves the islands by drag deltas and
 * eases the selected one back to the center. Initialize spawns the islands in region order, and
 * MoveIslands shifts them all by a shared pending delta, wraps those past either end and lifts or
 * fades those near the center. While not dragging, Update steers the selected island toward x = 0,
 * and if it sits too far off it changes the selection to a neighbour. Each selection change raises
 * IndexChangedEvent and can start the first pending region-unlock animation. Initialize must run
 * before the object is shown, because Update reads the island list without a null check.
 */
using System.Collections.Generic;
using Lorrorio.AssetBundles;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;
using UnityEngine;

public class UIWorldCarouselComponent : MonoBehaviour
{
	public event System.Action<int> IndexChangedEvent;
	public event System.Action UnlockAnimStarted;
	public event System.Action UnlockAnimEnded;

	/// <summary>
	/// These set the spacing between islands, the depth of a fully selected island and the easing
	/// rate used while snapping.
	/// </summary>
	private const float kDistanceX = 1.5f;
	private const float kSelectedItemZ = -1.0f;
	private const float kRepositioningSpeed = 5.0f;

	[SerializeField] private Transform _carouselRoot;
	[SerializeField] private Transform _activeRegionBoat;

	/// <summary>
	/// Kept in the same order as RegionDatabase.Regions, so index i is region i; Refresh,
	/// MoveToRegion and ShowActiveRegionBoat depend on this.
	/// </summary>
	private List<UIRegionOverviewComponent> _regionIslands;
	private bool _isDragging = false;
	private float _deltaPositionX = 0.0f;
	private int _currentItemIndex = 0;
	private bool _repositioning = false;

	public int CurrentIndex
	{
		get { return _currentItemIndex; }
	}

	public bool IsDragging
	{
		get {return _isDragging;}
		set {_isDragging = value;}
	}

	private void Start()
	{
		Hide();
	}

	private void Awake()
	{
		// Registered in Awake and unregistered in OnDestroy, so the handler lives as long as the
		// object.
		Messenger.Default.Register<OnRegionUnlockedAnimEndedEvent>(this, OnUnlockAnimEnded);
	}

	private void OnDestroy()
	{
		IndexChangedEvent = null;
		if (_regionIslands != null)
		{
			_regionIslands.Clear();
		}
		Messenger.Default.Unregister<OnRegionUnlockedAnimEndedEvent>(this, OnUnlockAnimEnded);
	}

	public void Initialize()
	{
		List<Region> regions = DataManager.Instance.RegionDatabase.Regions;

		_activeRegionBoat.gameObject.SetActive(false);

		_regionIslands = new List<UIRegionOverviewComponent>();
		for (int index = 0; index < regions.Count; index++)
		{
			GameObject regionObject = Instantiate(ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, regions[index].WorldOverviewPrefab)) as GameObject;
			regionObject.ReParent(_carouselRoot);
			bool isLocked = !DataManager.Instance.CurrentPlayer.Progression.IsRegionUnlocked(regions[index].Type);
			UIRegionOverviewComponent island = regionObject.GetComponent<UIRegionOverviewComponent>();
			island.Initialize(isLocked);
			// Island i starts at x = i * 1.5, and the last one starts at -1.5, left of the first.
			// With 4 regions this gives 0, 1.5, 3 and -1.5.
			Vector3 positionToMoveTo = new Vector3(index * kDistanceX, 0.0f, 0.0f);
			if (index == regions.Count-1)
			{
				positionToMoveTo.x = -kDistanceX; 
			}

			regionObject.transform.localPosition = positionToMoveTo;
			_regionIslands.Add(island);
		}

		// The pending delta is zero here, so this call only sets depth and opacity for the island
		// at the center.
		MoveIslands();
	}

	public void Refresh()
	{
		List<Region> regions = DataManager.Instance.RegionDatabase.Regions;
		for (int index = 0; index < regions.Count; index++)
		{
			bool isLocked = !DataManager.Instance.CurrentPlayer.Progression.IsRegionUnlocked(regions[index].Type);
			_regionIslands[index].Initialize(isLocked);
		}
	}

	public void ApplyDelta(float delta)
	{
		// The delta is a fraction of screen width, so a full-width drag moves one island spacing;
		// 0.2 becomes 0.3 units. Clearing _repositioning makes snapping restart from the new
		// position.
		_deltaPositionX = delta * kDistanceX;
		_repositioning = false;
	}

	private void MoveIslands()
	{
		// The wrap range runs from offset to sectionLength and spans 1.5 * n, so islands keep
		// their spacing. With 4 islands, offset is -2.25, sectionLength is 3.75 and the span is 6.
		float fadeZone = 0.75f;
		float offset = -kDistanceX-fadeZone;
		float sectionLength = (kDistanceX * (_regionIslands.Count - 2)) + fadeZone;
		for (int index = 0; index < _regionIslands.Count; index++)
		{
			Vector3 currentRegionPosition = _regionIslands[index].transform.localPosition;
			currentRegionPosition.x += _deltaPositionX;
			currentRegionPosition.z = 0.0f;

			// Within one spacing of the center, closeness goes from 1 at x = 0 to 0 at ±1.5. For
			// example, x = 0.75 gives z = -0.5 and opacity 0.5.
			if (currentRegionPosition.x > -kDistanceX && currentRegionPosition.x < kDistanceX)
			{
				float normalized = Mathf.Clamp(1.0f - (Mathf.Abs(currentRegionPosition.x)/kDistanceX), 0.0f, 1.0f);
				currentRegionPosition.z = normalized * kSelectedItemZ;
				_regionIslands[index].SetOpacity(normalized);
			}
			else if (currentRegionPosition.x > sectionLength)
			{
				// An island past the right edge reappears on the left. For example, x = 4.0 leaves
				// 0.25 and moves to -2.0, which is 6 units back.
				float remains = currentRegionPosition.x % sectionLength;
				currentRegionPosition.x = offset + remains;
			}
			else if (currentRegionPosition.x < offset)
			{
				// C# remainders take the sign of the dividend. So x = -2.5 leaves -0.25 and moves
				// to 3.5, which is 6 units forward.
				float remains = currentRegionPosition.x % offset;
				currentRegionPosition.x = sectionLength + remains;
			}
			_regionIslands[index].transform.localPosition = currentRegionPosition;
		}
	}

	// Update is called once per frame
	private void Update()
	{
		// The drag delta is applied once and then zeroed, so a frame without a new OnDrag call
		// does not move the islands again.
		if(_isDragging)
		{
			_repositioning = false;
			MoveIslands();
			_deltaPositionX = 0.0f;
		}
		else
		{
			float currentCenterPos = _regionIslands[_currentItemIndex].transform.localPosition.x;
			// An island within 0.005 of the center counts as settled, which stops the snapping.
			if(Mathf.Abs(currentCenterPos) <= 0.005f)
			{
				_repositioning = false;
				return;
			}
			if (_repositioning)
			{
				// This step is about -c * (1 - dt) * dt * 5. With c = 0.6 and dt = 0.02 that is
				// about -0.059, roughly a tenth of the distance per frame.
				_deltaPositionX = Mathf.Lerp(-currentCenterPos, 0.0f, Time.deltaTime) * Time.deltaTime * kRepositioningSpeed;
				MoveIslands();
			}
			else
			{
				// An island more than 0.3 to the right hands the selection to its left neighbour,
				// which then gets snapped in. One more than 0.3 to the left hands it to the right
				// neighbour.
				if (currentCenterPos > 0.3f)
				{
					MoveLeft();
				}
				else if (currentCenterPos < -0.3f)
				{
					MoveRight();
				}
				_repositioning = true;
			}
		}
	}

	public void MoveLeft()
	{
		// Adding Count before subtracting keeps the value non-negative, so with 4 islands, index 0
		// wraps to 3.
		_currentItemIndex = (_currentItemIndex + _regionIslands.Count - 1) % _regionIslands.Count;
		OnIndexChanged();
	}

	public void MoveRight()
	{
		_currentItemIndex = (_currentItemIndex + 1) % _regionIslands.Count;
		OnIndexChanged();
	}

	public void MoveToRegion(Region region)
	{
		// The region must be in the database list, because its position there is used directly as
		// the island index.
		_currentItemIndex = DataManager.Instance.RegionDatabase.Regions.IndexOf(region);
		OnIndexChanged();
	}

	public void ShowActiveRegionBoat(Region region)
	{
		int regionIndex = DataManager.Instance.RegionDatabase.Regions.IndexOf (region);
		// The local position is saved and restored, so the boat keeps the same offset on its new
		// parent island.
		Vector3 pos = _activeRegionBoat.localPosition;
		_activeRegionBoat.parent = _regionIslands [regionIndex].transform;
		_activeRegionBoat.localPosition = pos;
		_activeRegionBoat.gameObject.SetActive (true);
	}

	private void OnIndexChanged()
	{
		PlayerProgression progression = DataManager.Instance.CurrentPlayer.Progression;
		// Only the first pending entry is checked. When it matches the selected region, the
		// animation plays, subscribers are told, and the entry is removed so it plays only once.
		if (progression.UnlockedRegionsToShow.Count > 0 && progression.UnlockedRegionsToShow[0] == DataManager.Instance.RegionDatabase.Regions[_currentItemIndex].Type)
		{
			_regionIslands[_currentItemIndex].StartUnlockAnimation();
			if (UnlockAnimStarted != null)
			{
				UnlockAnimStarted();
			}
			progression.UnlockedRegionsToShow.RemoveAt(0);
		}

		if (IndexChangedEvent != null)
		{
			IndexChangedEvent(_currentItemIndex);
		}

		// Tells Update to start easing the newly selected island toward the center.
		_repositioning = true;
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Forwards the messenger's broadcast to this component's own event subscribers.
	/// </summary>
	private void OnUnlockAnimEnded(OnRegionUnlockedAnimEndedEvent animEvent)
	{
		if (UnlockAnimEnded != null)
		{
			UnlockAnimEnded();
		}
	}
}

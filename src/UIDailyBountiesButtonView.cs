using System.Linq;
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;

/// <summary>
/// The world map button of the daily bounties (registered as "DailyBountiesButton"): shown once
/// the player's rank unlocks them and no full-screen menu or prefight covers the map, with a
/// badge while a completed bounty waits to be claimed. Tapping it opens the bounties.
/// </summary>
public class UIDailyBountiesButtonView : MonoBehaviour
{
	[SerializeField]
	private GameObject _buttonRoot;

	[SerializeField]
	private UIButton _button;

	[SerializeField]
	private GameObject _notifier;

	private IWorldMapEventDispatcher _worldMapEventDispatcher;

	private bool _screenOpen;
	private bool _prefightOpen;

	private bool _notifierForced;
	private bool _forcedNotifierValue;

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

	private void Update()
	{
		Lorrorio.SabersEdge.Player player = DataManager.Instance.CurrentPlayer;
		bool unlocked = player != null && DataManager.Instance.GameConfiguration != null && player.Progression.DailyBountiesUnlocked;

		_buttonRoot.SetActive(unlocked && !_screenOpen && !_prefightOpen);
		if (!unlocked)
		{
			return;
		}

		bool claimable = DailyBountiesManager.Instance.CurrentDailyBounties.Any(b => b.Completed && !b.Claimed);
		_notifier.SetActive(_notifierForced ? _forcedNotifierValue : claimable);
	}

	public void EnableButton(bool enable)
	{
		_button.isEnabled = enable;
	}

	/// <summary>
	/// Keeps the badge shown or hidden whatever the bounties' state, as a tutorial needs; it is
	/// not released afterwards.
	/// </summary>
	public void ForceNotifier(bool active)
	{
		_notifierForced = true;
		_forcedNotifierValue = active;
		_notifier.SetActive(active);
	}

	/// <summary>
	/// The button's onClick.
	/// </summary>
	public void OnButtonClicked()
	{
		UIDailyBountiesView view = RegisterComponent.GetComponent<UIDailyBountiesView>("DailyBountiesView");
		if (view != null)
		{
			view.Open();
		}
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

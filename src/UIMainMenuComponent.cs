using System.Linq;
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;

/// <summary>
/// The world map's menu buttons (registered as "UI_MapButtons"). It keeps track of the full-screen
/// menu that is open, and hides the buttons while one is.
/// </summary>
public class UIMainMenuComponent : MonoBehaviour
{
	[SerializeField]
	private GameObject _buttonsRoot;

	private IWorldMapEventDispatcher _worldMapEventDispatcher;

	/// <summary>
	/// The full-screen menu open on the world map; None while the map itself shows.
	/// </summary>
	public static MenuType ActiveMenu { get; private set; } = MenuType.None;

	/// <summary>
	/// Setting this subscribes to the screens opening and closing; set it once.
	/// </summary>
	public IWorldMapEventDispatcher WorldMapEventDispatcher
	{
		get { return _worldMapEventDispatcher; }
		set
		{
			_worldMapEventDispatcher = value;
			_worldMapEventDispatcher.OnScreenOpened.AddListener(OnScreenOpened);
			_worldMapEventDispatcher.OnScreenClosed.AddListener(OnScreenClosed);
		}
	}

	/// <summary>
	/// Loot and crew are always reachable; the forge, world travel and the inbox only once the
	/// player's progression has unlocked them. A tutorial may lock them again afterwards.
	/// </summary>
	private void Start()
	{
		ActiveMenu = MenuType.None;
		ShowButtons(true);

		Lorrorio.SabersEdge.Player player = DataManager.Instance.CurrentPlayer;
		if (player == null)
		{
			return;
		}

		SetButtonEnabled(MenuType.Loot, true);
		SetButtonEnabled(MenuType.Crew, true);
		SetButtonEnabled(MenuType.Fusion, player.Progression.ForgeUnlocked);
		SetButtonEnabled(MenuType.WorldOverview, player.Progression.WorldTravelUnlocked);
		SetButtonEnabled(MenuType.Inbox, player.Progression.MessageBoxUnlocked);
	}

	/// <summary>
	/// Leaving the world map leaves no menu open.
	/// </summary>
	private void OnDestroy()
	{
		ActiveMenu = MenuType.None;
		if (_worldMapEventDispatcher != null)
		{
			_worldMapEventDispatcher.OnScreenOpened.RemoveListener(OnScreenOpened);
			_worldMapEventDispatcher.OnScreenClosed.RemoveListener(OnScreenClosed);
		}
	}

	/// <summary>
	/// Null when no button opens that menu.
	/// </summary>
	public UIMainMenuButtonComponent GetButtonByMenuType(MenuType menuType)
	{
		return GetComponentsInChildren<UIMainMenuButtonComponent>(true).FirstOrDefault(b => b.MenuType == menuType);
	}

	/// <summary>
	/// Called by the buttons. The controller closes the menu that is open and opens the one asked
	/// for, or only closes it when it is the same one.
	/// </summary>
	public void OnMenuButtonClicked(MenuType menuType)
	{
		if (_worldMapEventDispatcher != null)
		{
			_worldMapEventDispatcher.OnMenuButtonClicked.Invoke(menuType);
		}
	}

	private void SetButtonEnabled(MenuType menuType, bool enabled)
	{
		UIMainMenuButtonComponent button = GetButtonByMenuType(menuType);
		if (button != null)
		{
			button.SetEnabled(enabled);
		}
	}

	private void OnScreenOpened(MenuType menuType)
	{
		ActiveMenu = menuType;
		ShowButtons(false);
	}

	/// <summary>
	/// A screen that closes after another one opened leaves the newer one active.
	/// </summary>
	private void OnScreenClosed(MenuType menuType)
	{
		if (ActiveMenu == menuType)
		{
			ActiveMenu = MenuType.None;
			ShowButtons(true);
		}
	}

	private void ShowButtons(bool show)
	{
		if (_buttonsRoot != null)
		{
			_buttonsRoot.SetActive(show);
		}
	}
}

/*
 * The base behaviour for full-screen world-map menus. Open and Close toggle the serialized root,
 * hide or restore the region and quest-pointer objects, register with the back-button handler and
 * report the screen to the world-map dispatcher; OpenInternal and CloseInternal are hooks for
 * subclasses. Once a dispatcher is assigned, each panel also reacts to its menu, prefight and
 * overview signals. A static field records which menu is open across all panels.
 */
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;
using UnityEngine.Events;

public abstract class UIBaseFullscreenPanelComponent : MonoBehaviour, IBackButtonListener
{
	public abstract MenuType MenuType { get; }

	public bool IsActive
	{
		get { return _isActive; }
	}
	
	/// <summary>
	/// Assigning a dispatcher adds five listeners, and OnDestroy removes the same five. The value
	/// must not be null, because it is dereferenced at once.
	/// </summary>
	public virtual Lorrorio.SabersEdge.WorldMap.IWorldMapEventDispatcher WorldMapEventDispatcher
	{
		get { return _worldMapEventDispatcher; }
		set
		{
			_worldMapEventDispatcher = value;
			_worldMapEventDispatcher.OnMenuClose.AddListener(OnMenuClose);
			_worldMapEventDispatcher.OnMenuOpen.AddListener(OnMenuOpen);
			_worldMapEventDispatcher.OnPrefightOpened.AddListener(OnPrefightOpened);
			_worldMapEventDispatcher.OnPrefightClosed.AddListener(OnPrefightClosed);
			_worldMapEventDispatcher.OnWorldOverviewClicked.AddListener(OnOverviewClicked);
		}
	}

	protected virtual void Start()
	{
		_root.SetActive(false);
		InitRoots();
		_regionRoot = RegisterComponent.GetGameObject("Region");
		_pointerRoot = RegisterComponent.GetGameObject("QuestPointer_Root");
	}
	
	protected	void InitRoots()
	{
		_regionRoot = RegisterComponent.GetGameObject("Region");
		_pointerRoot = RegisterComponent.GetGameObject("QuestPointer_Root");
	}

	protected virtual void OnDestroy()
	{
		if(_worldMapEventDispatcher != null){
			_worldMapEventDispatcher.OnMenuClose.RemoveListener(OnMenuClose);
			_worldMapEventDispatcher.OnMenuOpen.RemoveListener(OnMenuOpen);
			_worldMapEventDispatcher.OnPrefightOpened.RemoveListener(OnPrefightOpened);
			_worldMapEventDispatcher.OnPrefightClosed.RemoveListener(OnPrefightClosed);
			_worldMapEventDispatcher.OnWorldOverviewClicked.RemoveListener(OnOverviewClicked);
		}
	}

	public void Open()
	{
		// Returning early keeps a second Open from registering the back-button listener twice or
		// sending OnScreenOpened again.
		if(_isActive)
		{
			return;
		}

		// _activeMenu is static, so opening any panel makes its type the active menu that every
		// other panel sees.
		_activeMenu = MenuType;
		_isActive = true;
		_root.SetActive(true);
		SingletonBehaviour<BackButtonHandlerComponent>.Instance.AddListener(this);
		OpenInternal();
		OpenToggles();
	}
	
	protected virtual void OpenInternal()
	{
	}

	public void Close()
	{
		if(!_isActive)
		{
			return;
		}

		_activeMenu = MenuType.None;
		_isActive = false;
		_root.SetActive(false);
		CloseInternal();
		if(_regionRoot != null)
		{
			_regionRoot.SetActive(true);
		}
		if(_pointerRoot != null)
		{
			_pointerRoot.SetActive(true);
		}
		if(_worldMapEventDispatcher != null)
		{
			_worldMapEventDispatcher.OnScreenClosed.Invoke(MenuType);
		}
		SingletonBehaviour<BackButtonHandlerComponent>.Instance.RemoveListener(this);
	}

	protected virtual void CloseInternal()
	{
	}

	private void OnMenuClose(MenuType menu)
	{
		// Records whether this panel was open before the close; OnMenuOpen reads this to tell a
		// reopen request from a toggle-off.
		_wasActive = IsActive;
		InitRoots();
		if(IsActive)
		{
			Close();
		}
	}

	private void OnMenuOpen(MenuType menu, System.Action triggerIfOpened = null)
	{
		if(menu == MenuType)
		{
			// If the panel was open when the preceding close arrived, a request for the same menu
			// acts as a toggle: the panel stays closed and the world map is entered instead.
			if(!_wasActive)
			{
				Open();
				if(triggerIfOpened != null)
					triggerIfOpened();
			}
			else
				_worldMapEventDispatcher.OnEnterWorldMap.Invoke();
		}
	}

	private void OnOverviewClicked()
	{
		// When any panel is open or prefight is showing, each panel closes itself (a no-op when
		// inactive) and the overview panel also enters the world map. Otherwise, this opens the
		// overview.
		if(_activeMenu != MenuType.None || _prefightActive)
		{
			Close();
			if(MenuType == MenuType.WorldOverview)
			{
				_worldMapEventDispatcher.OnEnterWorldMap.Invoke();			
			}
		}		
		else
		{
			OnMenuOpen(MenuType.WorldOverview, null);
		}
	}

	private void OnPrefightOpened()
	{
		_prefightActive = true;
	}

	private void OnPrefightClosed()
	{
		_prefightActive = false;
	}

	private void OpenToggles()
	{
		if(_regionRoot != null)
		{
			_regionRoot.SetActive(false);
		}
		if(_pointerRoot != null)
		{
			_pointerRoot.SetActive(false);
		}
		if(_worldMapEventDispatcher != null)
		{
			_worldMapEventDispatcher.OnScreenOpened.Invoke(MenuType);
		}
	}

	public void OnBackButton()
	{
		Close();
		SingletonBehaviour<AudioManager>.Instance.PlayCurrentWorldMusic();
	}

	private GameObject _regionRoot;
	private GameObject _pointerRoot;
	
	protected bool _isActive;
	protected IWorldMapEventDispatcher _worldMapEventDispatcher;
	[SerializeField] private GameObject _root;

	private bool _wasActive;
	private bool _prefightActive;
	private static MenuType _activeMenu = MenuType.None;
}

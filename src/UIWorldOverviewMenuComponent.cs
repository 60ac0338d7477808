/*
 * Runs the full-screen world map panel on top of the region carousel: it turns input into carousel
 * moves and carousel events into panel state. Initialize finds the carousel by name and builds it,
 * and it must run before the panel opens. OpenInternal subscribes to the carousel, marks the
 * player's current region with the boat and focuses either that region or the first pending
 * unlock. CloseInternal removes the same subscriptions. Each selection change updates the title,
 * the locked view and the quest markers, and a click travels to the selected region if it is
 * unlocked.
 */
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;
using UnityEngine;
using Lorrorio.Core;

public class UIWorldOverviewMenuComponent : UIBaseFullscreenPanelComponent
{
	public override MenuType MenuType
	{
		get { return MenuType.WorldOverview; }
	}

	[SerializeField] private UILocalize _titleLabel;
	[SerializeField] private GameObject _encountersRoot;
	[SerializeField] private GameObject _mainQuestMarker;
	[SerializeField] private GameObject _sideQuestMarker;
	[SerializeField] private GameObject _bothQuestMarker;
	[SerializeField] private GameObject _noQuestMarker;
	[SerializeField] private GameObject _lockedRoot;
	[SerializeField] private GameObject _leftArrowGo;
	[SerializeField] private GameObject _rightArrowGo;
	[SerializeField] private GameObject _fullScreenInput;

	private UIWorldCarouselComponent _carousel;
	private Region _currentRegion;
	private bool _canDrag = true;

	// Use this for initialization
	public void Initialize()
	{
		// The carousel is found by its registered name, not through a serialized field.
		_carousel = RegisterComponent.GetComponent<UIWorldCarouselComponent>("WorldOverviewCarousel");
		_carousel.Initialize();
		_currentRegion = DataManager.Instance.RegionDatabase.Regions.FirstOrDefault(reg => reg.Type == DataManager.Instance.CurrentPlayer.Progression.CurrentRegion);
		// The panel's collider is off while closed; OpenInternal turns it on and CloseInternal
		// turns it off again.
		gameObject.collider.enabled = false;
	}

	public void Refresh()
	{
		_carousel.Refresh();
	}

	protected override void OpenInternal()
	{
		_carousel.Show();
		// The three handlers added here are removed in CloseInternal, so repeated opening does not
		// stack subscriptions.
		_carousel.IndexChangedEvent += HandleIndexChangedEvent;
		_carousel.UnlockAnimStarted += UnlockAnimStarted;
		_carousel.UnlockAnimEnded += UnlockAnimEnded;
		_currentRegion = DataManager.Instance.RegionDatabase.Regions.FirstOrDefault(reg => reg.Type == DataManager.Instance.CurrentPlayer.Progression.CurrentRegion);
		// The boat stays on the player's current region even if the focus moves to a newly
		// unlocked one below.
		_carousel.ShowActiveRegionBoat(_currentRegion);
		gameObject.collider.enabled = true;

		// When unlocks are pending and tutorial 9 is in the completed list, the focus moves to the
		// first pending region. MoveToRegion then starts that region's unlock animation through
		// the carousel's index check.
		if (DataManager.Instance.CurrentPlayer.Progression.UnlockedRegionsToShow.Count > 0 && DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Contains(9))
        {
            _currentRegion = DataManager.Instance.RegionDatabase.Regions.Find(region => region.Type == DataManager.Instance.CurrentPlayer.Progression.UnlockedRegionsToShow[0]);
		}
		_carousel.MoveToRegion(_currentRegion);
		Messenger.Default.Send(new OnWorldNavigationOpenEvent());
	}

	protected override void CloseInternal()
	{
		Close();

		_carousel.IndexChangedEvent -= HandleIndexChangedEvent;
		_carousel.UnlockAnimStarted -= UnlockAnimStarted;
		_carousel.UnlockAnimEnded -= UnlockAnimEnded;
		_carousel.Hide();
		gameObject.collider.enabled = false;
	}

	private void OnDrag(Vector2 delta)
	{
		if (_canDrag && _carousel != null)
		{
			// Drag pixels become a fraction of screen width. For example, 270 px on a 1080 px
			// screen gives 0.25, which the carousel turns into 0.375 units.
			_carousel.ApplyDelta(delta.x / Screen.width);
		}
	}

	private void OnPress(bool pressed)
	{
		if (_canDrag && _carousel != null)
		{
			// Pressing starts drag mode, and releasing ends it so the carousel's Update can snap.
			_carousel.IsDragging = pressed;
		}
	}

	private void RefreshRegionEntities()
	{
		bool isUnlocked = DataManager.Instance.CurrentPlayer.Progression.IsRegionUnlocked(_currentRegion.Type);
        
		// Locked regions show a generic uncharted title instead of their name.
		_titleLabel.key = isUnlocked ? _currentRegion.Localization.Name : "UI_WorldMap_Uncharted_Label";
		_titleLabel.Localize();

		_lockedRoot.SetActive(!isUnlocked);
		_encountersRoot.SetActive(isUnlocked);


		if (isUnlocked)
		{
			// Counts 1 only when a current main quest entity exists and the region of its first
			// location is this one. Side and both markers are always hidden here.
			int mainQuestEntitiesInRegion = DataManager.Instance.QuestDatabase.GetCurrentMainQuestEntity() != null && DataManager.Instance.QuestDatabase.GetCurrentMainQuestEntity().Locations[0].Region == _currentRegion.Type ? 1 : 0;

			_mainQuestMarker.SetActive(mainQuestEntitiesInRegion > 0);
			_sideQuestMarker.SetActive(false);
			_bothQuestMarker.SetActive(false);
			_noQuestMarker.SetActive(mainQuestEntitiesInRegion == 0);
		}
	}

	private void HandleIndexChangedEvent(int index)
	{
		_currentRegion = DataManager.Instance.RegionDatabase.Regions[index];

		RefreshRegionEntities();
	}

	private void UnlockAnimStarted()
	{
		// While an unlock animation plays, the back button is disabled and a full-screen input
		// object is shown; UnlockAnimEnded undoes both.
		BackButtonHandlerComponent.Instance.Enable(false);
		_fullScreenInput.SetActive(true);
	}

	private void UnlockAnimEnded()
	{
		BackButtonHandlerComponent.Instance.Enable(true);
		_fullScreenInput.SetActive(false);
	}

	public void OnClick()
	{
		// Clicking a missing or locked region does nothing and leaves the panel open.
		if (_currentRegion == null)
		{
			return;
		}
		if(!DataManager.Instance.CurrentPlayer.Progression.IsRegionUnlocked(_currentRegion.Type))
		{
			return;
		}
		//travel
		if (DataManager.Instance.CurrentPlayer.Progression.CurrentRegion != _currentRegion.Type)
		{
			DataManager.Instance.CurrentPlayer.Progression.CurrentRegion = _currentRegion.Type;
			LoadingScreenManager.Instance.ShowLoadingScreen();
			AudioManager.Instance.PlayCurrentWorldMusic();
			new Task(SceneLoader.LoadAdditive(Scene.WorldLoaderScene), true);
		}

		Close();
	}

	/// <summary>
	/// The arrows step the carousel directly, regardless of _canDrag.
	/// </summary>
	public void OnLeftArrowClicked()
	{
		_carousel.MoveLeft();
	}

	public void OnRightArrowClicked()
	{
		_carousel.MoveRight();
	}

	public void EnableDrag(bool enable)
	{
		_canDrag = enable;
	}

	public void EnableArrows(bool enable)
	{
		_leftArrowGo.SetActive(enable);
		_rightArrowGo.SetActive(enable);
	}
}

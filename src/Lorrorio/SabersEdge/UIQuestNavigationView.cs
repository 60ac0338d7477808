/*
 * Shows the quest navigation panel for one QuestNavigationInfo: a header title and portrait, tier
 * tabs when there is more than one quest, and a scrolling grid of pooled cell views. The grid
 * holds one cell per encounter in the selected tier, plus a go-to-region cell when the data names
 * a region. InitializeView clears the old state, reads the last completed encounter from player
 * tracking, and builds the tabs and cells. It then arms the cell that follows the last completed
 * one for an unlock animation behind an input blocker. SelectTier starts DelayReposition, which
 * waits out frames, scrolls a relevant cell into view and then runs UnlockAnim if a cell is armed.
 * The world map dispatcher opens and closes the panel, and Update keeps the reset countdown
 * current.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PathologicalGames;
using UnityEngine;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.WorldMap;
using Lorrorio.Core;
using Lorrorio.AssetBundles;

namespace Lorrorio.SabersEdge
{
    public class UIQuestNavigationView : MonoBehaviour, IBackButtonListener
    {
        [SerializeField] GameObject _root;
        /// <summary>
        /// Kept active while the unlock animation runs, so the player can't interact until it
        /// finishes.
        /// </summary>
        [SerializeField] UIFullScreenInputComponent _inputBlocker;

        [Header("Header")]
        [SerializeField] UILabel _titleLabel;
        [SerializeField] UILabel _descriptionLabel;
        [SerializeField] UITexture _portrait;
        [SerializeField] UIButton _closeButton;

        [Header("Tabs and ScrollView"), SerializeField]
        UITabController _tabController;

        [SerializeField] UIScrollView _scrollView;
        [SerializeField] UIGrid _grid;
        [SerializeField] Transform _cellPrefab;

        public UIGrid Grid
        {
            get { return _grid; }
        }

        IWorldMapEventDispatcher _worldMapEventDispatcher;

        public IWorldMapEventDispatcher WorldMapEventDispatcher
        {
            get { return _worldMapEventDispatcher; }
            // Each assignment adds all four listeners. OnDestroy dereferences this dispatcher to
            // remove them, so it expects the setter to have run.
            set
            {
                _worldMapEventDispatcher = value;
                _worldMapEventDispatcher.OnWorldOverviewClicked.AddListener(Close);
                _worldMapEventDispatcher.OnPrefightOpened.AddListener(Close);
                _worldMapEventDispatcher.OnPrefightClosed.AddListener(Open);
                _worldMapEventDispatcher.OnMenuOpen.AddListener(OnMenuOpen);
            }
        }

        void OnDestroy()
        {
            _worldMapEventDispatcher.OnWorldOverviewClicked.RemoveListener(Close);
            _worldMapEventDispatcher.OnPrefightOpened.RemoveListener(Close);
            _worldMapEventDispatcher.OnPrefightClosed.RemoveListener(Open);
            _worldMapEventDispatcher.OnMenuOpen.RemoveListener(OnMenuOpen);
        }

        /// <summary>
        /// Both arguments are ignored; any menu opening closes this panel.
        /// </summary>
        void OnMenuOpen(MenuType menuType, Action onOpened)
        {
            Close();
        }

        QuestNavigationInfo _questNavigationInfo;
        int _selectedTierIndex;
        readonly List<UIQuestNavigationCellView> _cells = new List<UIQuestNavigationCellView>();

        /// <summary>
        /// The cell that plays the unlock animation after repositioning. It is null when there is
        /// nothing to unlock.
        /// </summary>
        UIQuestNavigationCellView _cellToUnlock;
        string _lastCompletedEncounterId;
        /// <summary>
        /// While true, the back button is ignored so the unlock sequence can finish.
        /// </summary>
        bool _inUnlockAnim;

        public void InitializeView(QuestNavigationInfo questNavigationInfo)
        {
            ClearView();

            _questNavigationInfo = questNavigationInfo;
            _titleLabel.text = Localization.Localization.GetString(_questNavigationInfo.Data.TitleId);
            _portrait.mainTexture = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, _questNavigationInfo.Data.CharacterPortraitName) as Texture;
            _cellToUnlock = null;
            _lastCompletedEncounterId = null;

            // Random quests don't track the last completed encounter, so they never arm an unlock.
            if (_questNavigationInfo.Data.QuestType != QuestType.Random)
            {
                _lastCompletedEncounterId = DataManager.Instance.CurrentPlayer.Tracking.GetLastEncounterCompleted(_questNavigationInfo.Data.Id);
            }

            // Building the tabs selects a tier. SelectTier sets _cellToUnlock to null and starts
            // DelayReposition, which reads it only after waiting frames, so the cell chosen
            // further down is still picked up.
            InitializeTierTabs();

            if (!string.IsNullOrEmpty(_lastCompletedEncounterId) && _questNavigationInfo.Data.QuestType != QuestType.Random)
            {
                // clear the last completed, so the next time we open it, it doesn't do all these showndowns
                DataManager.Instance.CurrentPlayer.Tracking.ClearLastEncounterCompleted(_questNavigationInfo.Data.Id);
                ServiceLocator.Get<ISaveGameService>().SavePlayerTracking();

                // If the last completed encounter is at index 2 of five cells, cell 3 is armed.
                // When the last encounter is completed and a region cell was appended, that region
                // cell is the one armed. When the match is the final cell, nothing is armed.
                int lastIndex = _cells.FindIndex(c => c.Encounter != null && c.Encounter.Id == _lastCompletedEncounterId);

                if (lastIndex < _cells.Count - 1)
                {
                    _cellToUnlock = _cells[lastIndex + 1];

                    // set the input blocker on and lock the next cell
                    _cellToUnlock.SetLockedState(true, true);
                    _inputBlocker.gameObject.SetActive(true);
                }
            }
        }

        void Update()
        {
            // Does nothing until InitializeView has supplied data.
            if (_questNavigationInfo == null)
            {
                return;
            }

            DateTime serverTime = TimeTracker.Instance.ServerTime;

            // Once server time passes the daily reset, new dailies are checked for and the whole
            // view is rebuilt from the same info.
            if (serverTime > DailyBountiesManager.Instance.NextReset)
            {
                DailyBountiesManager.Instance.CheckForNewDaily();
                InitializeView(_questNavigationInfo);
            }

            TimeSpan timeDifference = DailyBountiesManager.Instance.NextReset - serverTime;
            // The description receives whole total hours and the minutes component. For example,
            // 2:05:30 remaining gives 2 and 5.
            _descriptionLabel.text = String.Format(Localization.Localization.GetString(_questNavigationInfo.Data.DescriptionId),
                    (int) timeDifference.TotalHours, (int) timeDifference.Minutes);
        }

        void ClearView()
        {
            // Removing the listeners before clearing keeps a re-initialized view from holding two
            // SelectTier handlers.
            _tabController.TabSelected.RemoveAllListeners();
            _tabController.Clear();
            ClearCells();
        }

        /// <summary>
        /// Each cell is unsubscribed, moved under the pool's transform, deactivated and then
        /// despawned, so a later spawn starts from a detached, inactive instance.
        /// </summary>
        void ClearCells()
        {
            for (int i = 0; i < _cells.Count; i++)
            {
                _cells[i].OnButtonClicked -= OnCellButtonClicked;
                _cells[i].transform.parent = PoolManager.Pools[Pools.WorldUI].transform;
                _cells[i].gameObject.SetActive(false);
                PoolManager.Pools[Pools.WorldUI].Despawn(_cells[i].transform);
            }
            _cells.Clear();
        }

        /// <summary>
        /// The region cell always goes last in _cells. It is available once the quest of the
        /// selected tier has been completed.
        /// </summary>
        void AddGotoRegionCell()
        {
            if (_questNavigationInfo.Data.GoToWorldRegion != null)
            {
                Data.Quest currentQuest = _questNavigationInfo.Quests[_selectedTierIndex];
                bool isQuestComplete = DataManager.Instance.QuestDatabase.HasCompleted(currentQuest);

                Transform cellInstance = PoolManager.Pools[Pools.WorldUI].Spawn(_cellPrefab);
                cellInstance.ReParent(_grid.transform);

                var cell = cellInstance.GetComponent<UIQuestNavigationCellView>();
                cell.Initialize(_questNavigationInfo.Data.GoToWorldRegion, isQuestComplete);
                cell.OnButtonClicked += OnCellButtonClicked;

                _cells.Add(cell);
            }
        }

        void InitializeTierTabs()
        {
            // With one quest, the tabs are hidden and the scroll panel's top anchor moves up, from
            // -60 to 4.
            bool showTabs = _questNavigationInfo.Quests.Count > 1;

            _tabController.gameObject.SetActive(showTabs);

            if (!showTabs)
            {
                _scrollView.GetComponent<UIPanel>().topAnchor.absolute = 4;
                SelectTier(0);
            }
            else
            {
                _scrollView.GetComponent<UIPanel>().topAnchor.absolute = -60;
                string lastEncounterId = DataManager.Instance.GetLastEncounterPlayed(_questNavigationInfo.Data.Id);
                int initialTab = 0;

                string[] tabTitles = new string[_questNavigationInfo.Quests.Count];
                bool[] tabStates = new bool[_questNavigationInfo.Quests.Count];

                for (int i = 0; i < _questNavigationInfo.Quests.Count; i++)
                {
                    Data.Quest quest = _questNavigationInfo.Quests[i];

                    // Tabs whose rank requirement is above the player's rank are disabled and
                    // labelled with that requirement.
                    if (DataManager.Instance.CurrentPlayer.Progression.Rank < quest.RankRequirement)
                    {
                        tabTitles[i] = String.Format(Localization.Localization.GetString("UI_RankRequired"), quest.RankRequirement);
                        tabStates[i] = false;
                    }
                    else
                    {
                        tabTitles[i] = Localization.Localization.GetString(String.Format("UI_side_tier_{0}", i + 1));
                        tabStates[i] = true;
                    }

                    // The tier holding the last completed encounter wins; otherwise the tier
                    // holding the last played one does. When several tiers contain the id, the
                    // later one overrides.
                    if (!string.IsNullOrEmpty(_lastCompletedEncounterId))
                    {
                        if (quest.EncounterIds.Contains(_lastCompletedEncounterId))
                        {
                            initialTab = i;
                        }
                    }
                    else if (lastEncounterId != null && quest.EncounterIds.Contains(lastEncounterId))
                    {
                        initialTab = i;
                    }
                }

                _tabController.Initialize(tabTitles, tabStates, true);
                _tabController.TabSelected.AddListener(SelectTier);
                _tabController.OnTabClicked(initialTab);
            }
        }

        void SelectTier(int tierIndex)
        {
            _selectedTierIndex = tierIndex;
            ClearCells();
            _cellToUnlock = null;

            // Each encounter is initialized before its cell reads its state.
            for (int i = 0; i < _questNavigationInfo.Quests[tierIndex].Encounters.Count; i++)
            {
                Encounter encounter = _questNavigationInfo.Quests[tierIndex].Encounters[i];

                encounter.Initialize();

                Transform cellInstance = PoolManager.Pools[Pools.WorldUI].Spawn(_cellPrefab);
                cellInstance.ReParent(_grid.transform);

                var cell = cellInstance.GetComponent<UIQuestNavigationCellView>();
                cell.Initialize(encounter, i);
                cell.OnButtonClicked += OnCellButtonClicked;

                _cells.Add(cell);
            }

            // Added after the encounter cells, so it sits at the end of the grid.
            AddGotoRegionCell();
            new Task(DelayReposition());
        }

        /// <summary>
        /// Registering with the back button handler lets OnBackButton close the panel; Close
        /// unregisters it.
        /// </summary>
        public void Open()
        {
            _root.SetActive(true);
            BackButtonHandlerComponent.Instance.AddListener(this);
        }

        public void Close()
        {
            _root.SetActive(false);
            BackButtonHandlerComponent.Instance.RemoveListener(this);
        }

        public void OnGotoRegion()
        {
            Close();
            _worldMapEventDispatcher.OnMenuOpen.Invoke(MenuType.WorldOverview, null);
            // The carousel only moves to the region when the player's completed tutorials include
            // 9.
            if (DataManager.Instance.CurrentPlayer.Progression.TutorialsCompleted.Contains(9))
            {
                var carousel = RegisterComponent.GetComponent<UIWorldCarouselComponent>("WorldOverviewCarousel");
                carousel.MoveToRegion(_questNavigationInfo.Data.GoToWorldRegion);
            }
        }

        void OnCellButtonClicked(Encounter encounter)
        {
            // A null encounter comes from the region cell.
            if (encounter != null)
            {
                _worldMapEventDispatcher.OnEncounterFightClicked.Invoke(encounter);
            }
            else
            {
                OnGotoRegion();
            }
        }

        /// <summary>
        /// Waits one frame after requesting a grid reposition, then resets the scroll view and
        /// toggles it off for one more frame to cancel momentum.
        /// </summary>
        IEnumerator DelayReposition()
        {
            _grid.repositionNow = true;

            //NOTE: this annoys me to no end, but we need it to stick out the whole frame because
            //of ngui update after tabs and hope it means the scroll view has enough time to be correct
            yield return null;

            // NOTE: resetting the position cancels some momentum scrolling, so we need disable it for a frame
            _scrollView.ResetPosition();
            _scrollView.gameObject.SetActive(false);
            yield return null;
            _scrollView.gameObject.SetActive(true);

            if (_scrollView.shouldMoveVertically)
            {
                // The scroll target is picked in order: the last completed encounter, then the
                // last played one, then the first current cell.
                UIQuestNavigationCellView cell = null;
                string lastEncounterId = DataManager.Instance.GetLastEncounterPlayed(_questNavigationInfo.Data.Id);

                if (!string.IsNullOrEmpty(_lastCompletedEncounterId))
                {
                    cell = _cells.FirstOrDefault(c => c.Encounter != null && c.Encounter.Id == _lastCompletedEncounterId);
                }

                if (cell == null && lastEncounterId != null)
                {
                    cell = _cells.FirstOrDefault(c => c.Encounter != null && c.Encounter.Id == lastEncounterId);
                }

                if (cell == null)
                {
                    cell = _cells.FirstOrDefault(c => c.IsCurrent);
                }

                if (cell != null)
                {
                    // Corners 0 and 2 are opposite corners of the panel, so their midpoint is its
                    // centre. The cell's offset from that centre is measured in the scroll view's
                    // local space and used for the move, then RestrictWithinBounds pulls the
                    // content back inside the panel.
                    Vector3[] corners = _scrollView.panel.worldCorners;
                    Vector3 panelCenter = (corners[2] + corners[0]) * 0.5f;
                    Vector3 cp = _scrollView.transform.InverseTransformPoint(cell.transform.position);
                    Vector3 cc = _scrollView.transform.InverseTransformPoint(panelCenter);
                    Vector3 localOffset = cp - cc;

                    _scrollView.MoveRelative(_scrollView.transform.localPosition - localOffset);
                    _scrollView.RestrictWithinBounds(true, false, true);
                }
            }

            if (_cellToUnlock != null)
            {
                new Task(UnlockAnim());
            }
        }

        /// <summary>
        /// The sequence waits 0.25 s, triggers the cell animation and waits 1 s more. Only then
        /// does it drop the input blocker and mark the cell unlocked.
        /// </summary>
        IEnumerator UnlockAnim()
        {
            _inUnlockAnim = true;
            yield return new WaitForSeconds(0.25f);
            _cellToUnlock.PlayUnlockAnim();
            yield return new WaitForSeconds(1f);
            _inputBlocker.gameObject.SetActive(false);
            _cellToUnlock.SetLockedState(false);
            _inUnlockAnim = false;
        }

        public void EnableTierTabs(bool enable)
        {
            _tabController.EnableTabs(enable, new List<int>());
        }

        public void EnableScrollView(bool enable)
        {
            _scrollView.enabled = enable;
        }

        /// <summary>
        /// With exceptCurrent set, current cells get the opposite value. For example, enable false
        /// with exceptCurrent true disables every button except the current one, which is enabled.
        /// </summary>
        public void EnableEncounters(bool enable, bool exceptCurrent)
        {
            foreach (UIQuestNavigationCellView cell in _cells)
            {
                if (!exceptCurrent || !cell.IsCurrent)
                {
                    cell.EnableButton(enable);
                }
                else if (exceptCurrent && cell.IsCurrent)
                {
                    cell.EnableButton(!enable);
                }
            }
        }

        public void EnableCloseButton(bool enable)
        {
            _closeButton.isEnabled = enable;
        }

        public void OnBackButton()
        {
            if (!_inUnlockAnim)
            {
                Close();
            }
        }
    }
}

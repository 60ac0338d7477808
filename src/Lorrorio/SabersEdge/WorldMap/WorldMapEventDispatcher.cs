/*
 * Holds one instance of each world-map event and hands it out through IWorldMapEventDispatcher, so
 * the code that adds listeners and the code that invokes an event reach the same object. Each
 * event is created along with the dispatcher and returned unchanged by every get, so listeners
 * persist for the dispatcher's lifetime. The members are explicit interface implementations,
 * reachable only through an IWorldMapEventDispatcher reference and not through the concrete class.
 */
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.WorldMap
{
    public class WorldMapEventDispatcher : IWorldMapEventDispatcher
    {
        /// <summary>
        /// These fields are never reassigned here; replacing one would leave listeners attached to
        /// the old instance, where invocations no longer reach them.
        /// </summary>
        private ScreenOpenedEvent _onScreenOpened = new ScreenOpenedEvent();
        private ScreenClosedEvent _onScreenClosed = new ScreenClosedEvent();
        private EnterWorldMapEvent _onEnterWorldMap = new EnterWorldMapEvent();
        private MenuButtonClickedEvent _onMenuButtonClicked = new MenuButtonClickedEvent();
        private MenuCloseEvent _onMenuClose = new MenuCloseEvent();
        private MenuOpenEvent _onMenuOpen = new MenuOpenEvent();
        private WorldOverviewClickedEvent _onOverviewClicked = new WorldOverviewClickedEvent();
        private OnEncounterFightClickedEvent _onEncounterFightClicked = new OnEncounterFightClickedEvent();
        private PrefightClosedEvent _onPrefightClosed = new PrefightClosedEvent();
        private PrefightOpenedEvent _onPrefightOpened = new PrefightOpenedEvent();
        private SideQuestBannerClickedEvent _onSideQuestBannerClicked = new SideQuestBannerClickedEvent();
        private RecruitCharacterEvent _onRecruitCharacter = new RecruitCharacterEvent();

        #region IWorldMapEventDispatcher implementation
        /// <summary>
        /// Each getter returns the stored instance rather than creating a new event, which is what
        /// lets subscribers and invokers meet.
        /// </summary>
        ScreenOpenedEvent IWorldMapEventDispatcher.OnScreenOpened {
            get { return this._onScreenOpened; }
        }
        ScreenClosedEvent IWorldMapEventDispatcher.OnScreenClosed {
            get { return this._onScreenClosed; }
        }
        EnterWorldMapEvent IWorldMapEventDispatcher.OnEnterWorldMap {
            get { return this._onEnterWorldMap; }
        }
        MenuButtonClickedEvent IWorldMapEventDispatcher.OnMenuButtonClicked{
            get { return this._onMenuButtonClicked; }
        }
        MenuCloseEvent IWorldMapEventDispatcher.OnMenuClose{
            get { return this._onMenuClose; }
        }
        MenuOpenEvent IWorldMapEventDispatcher.OnMenuOpen{
            get { return this._onMenuOpen; }
        }
        WorldOverviewClickedEvent IWorldMapEventDispatcher.OnWorldOverviewClicked {
            get{ return this._onOverviewClicked; }
        }
        OnEncounterFightClickedEvent IWorldMapEventDispatcher.OnEncounterFightClicked {
            get{ return this._onEncounterFightClicked; }
        }
        PrefightClosedEvent IWorldMapEventDispatcher.OnPrefightClosed {
            get{ return this._onPrefightClosed; }
        }
        PrefightOpenedEvent IWorldMapEventDispatcher.OnPrefightOpened {
            get{ return this._onPrefightOpened; }
        }
        SideQuestBannerClickedEvent IWorldMapEventDispatcher.OnSideQuestBannerClicked{
            get{ return this._onSideQuestBannerClicked; }
        }
		RecruitCharacterEvent IWorldMapEventDispatcher.OnRecruitCharacter {
			get{ return this._onRecruitCharacter; }
		}
        #endregion
    }
}

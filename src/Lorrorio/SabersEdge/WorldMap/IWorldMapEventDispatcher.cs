namespace Lorrorio.SabersEdge.WorldMap
{
    /// <summary>
    /// The world map's events, shared by its views, the camera drag and the controller: screens
    /// opening and closing, menu buttons, the prefight panel, banners and encounter fights.
    /// </summary>
    public interface IWorldMapEventDispatcher
    {
        ScreenOpenedEvent OnScreenOpened { get; }
        ScreenClosedEvent OnScreenClosed { get; }
        EnterWorldMapEvent OnEnterWorldMap { get; }
        MenuButtonClickedEvent OnMenuButtonClicked { get; }
        MenuCloseEvent OnMenuClose { get; }
        MenuOpenEvent OnMenuOpen { get; }
        WorldOverviewClickedEvent OnWorldOverviewClicked { get; }
        OnEncounterFightClickedEvent OnEncounterFightClicked { get; }
        PrefightClosedEvent OnPrefightClosed { get; }
        PrefightOpenedEvent OnPrefightOpened { get; }
        SideQuestBannerClickedEvent OnSideQuestBannerClicked { get; }
        RecruitCharacterEvent OnRecruitCharacter { get; }
    }
}

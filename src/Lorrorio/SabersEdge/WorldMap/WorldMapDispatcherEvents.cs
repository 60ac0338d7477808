/*
 * Concrete UnityEvent types for world-map signals, each fixing its payload: MenuType for screen
 * and menu events, MenuType plus an Action for menu open, an Encounter for fight clicks, and no
 * argument for the rest.
 */
using UnityEngine;
using UnityEngine.Events;

using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.WorldMap
{
	public class ScreenOpenedEvent : UnityEvent<MenuType>
	{
	}

	public class ScreenClosedEvent : UnityEvent<MenuType>
	{
	}

	public class EnterWorldMapEvent : UnityEvent
	{
	}

	public class MenuButtonClickedEvent : UnityEvent<MenuType>
    {
    }

	public class MenuCloseEvent : UnityEvent<MenuType>
    {
    }

    public class MenuOpenEvent : UnityEvent<MenuType, System.Action>
    {
    }

    public class WorldOverviewClickedEvent : UnityEvent 
    {
    }

	public class OnEncounterFightClickedEvent : UnityEvent<Encounter>
    {
    }

	public class PrefightClosedEvent : UnityEvent {}

    public class PrefightOpenedEvent : UnityEvent {}
}

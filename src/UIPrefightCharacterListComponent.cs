/*
 * Fills a scrolling grid with pooled list items for characters, marks those in the current
 * player's active crew as selected, and re-raises any item click through
 * CharacterCardClickedEvent. After Populate, the other public methods walk the same item list to
 * change availability, selection and enabled state, matching characters by Id. ClearPanel
 * unsubscribes every item and returns it to the WorldUI pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.WorldMap;
using PathologicalGames;
using UnityEngine;

public class UIPrefightCharacterListComponent : MonoBehaviour
{
	#region Serialized Variables
	[SerializeField] private UIGrid _grid;
	[SerializeField] private UIScrollView _scrollView;
	[SerializeField] private UIPrefightCharacterListItemComponent _listItemPrefab;
	#endregion

	#region Fields
	private List<UIPrefightCharacterListItemComponent> _listItems = new List<UIPrefightCharacterListItemComponent>();
	private PrefightCharacterCardClickedEvent _characterCardClickedEvent = new PrefightCharacterCardClickedEvent();
	#endregion

	#region Properties
	public PrefightCharacterCardClickedEvent CharacterCardClickedEvent
	{
		get
		{
			return _characterCardClickedEvent;
		}
	}
	#endregion

	#region Unity methods
	private void OnDestroy()
	{
		if(_listItems != null)
		{
			_listItems.Clear();
		}
	}
	#endregion

	#region Public Methods
	public void ClearPanel()
	{
		if(_listItems != null)
		{
			foreach (UIPrefightCharacterListItemComponent item in _listItems)
			{
				item.ClickedEvent.RemoveListener(HandlePrefightCharacterCardSelected);
				// Removing the listener first keeps a respawned item from holding a second
				// subscription after the next Populate.
				PoolManager.Pools[Pools.WorldUI].Despawn(item.transform);
			}
			_listItems.Clear();
		}
	}

	public void Populate(IEnumerable<Character> characters)
	{
		// Sorted by TotalPOW from highest to lowest, with ties broken by Name. Items are appended
		// to the existing list, so earlier ones stay until ClearPanel removes them.
		List<Character> sortedCharacters = characters.OrderByDescending(c => c.TotalPOW).ThenBy(c => c.Name).ToList();
		_scrollView.gameObject.SetActive(true);

		List<Character> selectedCharacters = new List<Character>(DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters);

		foreach (Character character in sortedCharacters)
		{
			UIPrefightCharacterListItemComponent listItem = CreateCharacterItem(character);
			bool selected = selectedCharacters.Contains(character);
			listItem.SetSelected(selected);
		}

		// Because widgetContainers need to be have some size, we add simple prefabs to have empty space
		int containerWidgetOffset = Mathf.CeilToInt(_scrollView.panel.width / _grid.cellWidth) * 2;
		for (int i = 0; i < containerWidgetOffset - sortedCharacters.Count; ++i)
		{
			UIPrefightCharacterListItemComponent listItem = CreateCharacterItem(null);
			listItem.SetSelected(false);
		}

		_grid.Reposition();
		_grid.gameObject.SetActive(false);
		_grid.gameObject.SetActive(true);
	}

	public UIPrefightCharacterListItemComponent CreateCharacterItem(Character character)
	{
		Transform item = PoolManager.Pools[Pools.WorldUI].Spawn(_listItemPrefab.transform);
		item.ReParent(_grid.transform);
		// The item is named after the character's localization name key, or left empty for padding
		// items.
		item.gameObject.name = character == null ? string.Empty : character.Localization.Name;

		UIPrefightCharacterListItemComponent charItem = item.GetComponent<UIPrefightCharacterListItemComponent>();
		charItem.ClickedEvent.AddListener(HandlePrefightCharacterCardSelected);
		charItem.Init(character);

		_listItems.Add(charItem);


		return charItem;
	}

	public void ToggleAvailable(bool available)
	{
		List<Character> selectedCharacters = new List<Character>(DataManager.Instance.CurrentPlayer.Crew.ActiveCharacters);
		foreach(UIPrefightCharacterListItemComponent listItem in _listItems)
		{
			bool avail = available;
			// When turning availability off, characters in the active crew stay available. Empty
			// padding items are always available.
			if (listItem.Character != null && !available)
			{
				if(selectedCharacters.Any(c => c.Id == listItem.Character.Id))
				{
					avail = true;
				}
			}

			listItem.SetAvailable(listItem.Character == null || avail);
		}
	}

	///<summary>
	///Just bubbles up to listeners
	///</summary>
	private void HandlePrefightCharacterCardSelected(Character character)
	{
		_characterCardClickedEvent.Invoke(character);
	}

	public void SetCharacterSelected(Character character, bool selected)
	{
		foreach(UIPrefightCharacterListItemComponent listItem in _listItems)
		{
			if(listItem.Character == null)
			{
				continue;
			}

			if(listItem.Character.Id == character.Id)
			{
				listItem.SetSelected(selected);
			}
		}
	}

	public void SetScrollingEnabled(bool enabled)
	{
		_scrollView.enabled = enabled;
	}

	public void EnableCharacters(bool enable, List<string> characterIdExceptions)
	{
		foreach(UIPrefightCharacterListItemComponent listItem in _listItems)
		{
			if(listItem.Character != null)
			{
				if(characterIdExceptions.Contains(listItem.Character.Id))
				{
					// Characters whose Id is listed get the opposite of the requested state; empty
					// items are left unchanged.
					listItem.SetEnabled(!enable);
				}
				else
				{
					listItem.SetEnabled(enable);
				}
			}
		}
	}

	public GameObject GetCharacterGameObject(string characterId)
	{
		UIPrefightCharacterListItemComponent charItem = _listItems.FirstOrDefault(c=> c.Character != null && c.Character.Id == characterId);
		// Returns null when no item holds a character with that Id.
		if(charItem == null)
			return null;
		return charItem.gameObject;
	}
	#endregion
}
